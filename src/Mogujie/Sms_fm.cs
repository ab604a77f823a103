using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Http;
using Aliyun.Acs.Core.Profile;
using Aliyun.Acs.Dysmsapi.Model.V20170525;
using LannoVik;
using LannoVik.common;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using WeiDian.Model;
using Newtonsoft;

namespace Mogujie
{
    public partial class Sms_fm : Form
    {
        // 产品名称:云通信短信API产品,开发者无需替换
        const String product = "Dysmsapi";
        // 产品域名,开发者无需替换
        const String domain = "dysmsapi.aliyuncs.com";
        // 此处需要替换成开发者自己的AK (在阿里云访问控制台寻找)
        const String accessKeyId = "YOUR_ACCESS_KEY_ID";
        const String accessKeySecret = "YOUR_ACCESS_KEY_SECRET";

        int count = 60;

        string yzm = "";
        string sjh = "";


        public Sms_fm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 发送短信验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_send_Click(object sender, EventArgs e)
        {
            string phoneno = txt_phoneno.Text.Trim(' ');
            string yanzhengma = "";
            string shoujihao = "";

            count = 60;
            if (!string.IsNullOrEmpty(phoneno))
            {
                timer1.Start();
                SendSmsResponse response = sendSms(phoneno, ref yanzhengma, ref shoujihao);

                if (response != null && response.Code == "OK")
                {
                    yzm = yanzhengma;
                    sjh = shoujihao;
                    string getcodeurl = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "getcode.php";
                    string postdata_getcode = "usertoken=" + GlobalParams.usertoken + "&mobile=" + sjh + "&code=" + yanzhengma + "&submit=1";
                    string postresult_getcode = LannoVik.common.HttpHelper.HttpPost(getcodeurl, postdata_getcode, "utf-8");

                    Post_numModel post_NumModel_returnmode = JsonConvert.DeserializeObject<Post_numModel>(postresult_getcode);
                }
                else if (response != null)
                {
                    if (response.Message == "invalid mobile number")
                    {
                        MessageBox.Show("手机号格式错误");
                    }
                    if (response.Message == "触发小时级流控Permits:5")
                    {
                        MessageBox.Show("短信请求次数过多，请稍后再试");
                    }
                }
            }
            else
            {
                MessageBox.Show("手机号不能为空");
            }
        }

        public static SendSmsResponse sendSms(string phoneno, ref string yanzhengma, ref string shoujihao)
        {
            IClientProfile profile = DefaultProfile.GetProfile("cn-hangzhou", accessKeyId, accessKeySecret);
            DefaultProfile.AddEndpoint("cn-hangzhou", "cn-hangzhou", product, domain);
            IAcsClient acsClient = new DefaultAcsClient(profile);
            SendSmsRequest request = new SendSmsRequest();
            SendSmsResponse sendSmsResponse = null;
            try
            {
                byte[] randBytes = new byte[4];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(randBytes);
                }
                int RandKey = 100000 + (int)(BitConverter.ToUInt32(randBytes, 0) % 900000);
                string yanzhengma_rand = RandKey.ToString();
                yanzhengma = yanzhengma_rand;
                shoujihao = phoneno;
                //必填-短信接收号码
                request.PhoneNumbers = phoneno;
                //必填-短信签名
                request.SignName = "solvadex";
                //必填-短信模板Code
                request.TemplateCode = "SMS_150180924";
                //选填-假如模板中存在变量需要替换则为必填(JSON格式)
                request.TemplateParam = "{\"code\":\"" + yanzhengma_rand + "\"}";
                //选填-上行短信扩展码(无特殊需求用户请忽略此字段)
                request.OutId = "yourOutId";

                //发起访问请求
                sendSmsResponse = acsClient.GetAcsResponse(request);
            }
            catch (ServerException e)
            {
                 Console.WriteLine(e.ErrorCode);
            }
            catch (ClientException e)
            {
                 Console.WriteLine(e.ErrorCode);
            }
            return sendSmsResponse;
        }

        private void Sms_fm_Load(object sender, EventArgs e)
        {
            if (LannoVik.common.Helper.GetValue("custom") == "0")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon;
            }
            else if (LannoVik.common.Helper.GetValue("custom") == "1")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (LannoVik.common.Helper.GetValue("custom") == "2")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_tjb;
            }
        }

        private void btn_tijiao_Click(object sender, EventArgs e)
        {
            string yanzhengma = txt_message_duanxin.Text.Trim(' ');
            string qq = txt_qqno.Text.Trim(' ');

            if (string.IsNullOrEmpty(yanzhengma))
            {
                MessageBox.Show("请填写验证码");
            }
            else if (string.IsNullOrEmpty(qq))
            {
                MessageBox.Show("请填写QQ号");
            }
            else if (string.IsNullOrEmpty(sjh))
            {
                MessageBox.Show("请绑定手机号");
            }
            else
            {
                if (yanzhengma == yzm)
                {
                    string bindingurl = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "binding.php";
                    string postdata_getcode = "usertoken=" + GlobalParams.usertoken + "&mobile=" + sjh + "&qq=" + qq + "&submit=1";
                    string postresult_getcode = LannoVik.common.HttpHelper.HttpPost(bindingurl, postdata_getcode, "utf-8");

                    Post_numModel post_NumModel_returnmode = JsonConvert.DeserializeObject<Post_numModel>(postresult_getcode);
                    if (post_NumModel_returnmode.state == 1)
                    {
                        MessageBox.Show("验证成功，请重新打开软件");

                        LannoVik.common.Helper.KillProcess("TbTmCaiji");
                        LannoVik.common.Helper.KillProcess("PddCaiji");
                        LannoVik.common.Helper.KillProcess("Jslb");
                        if (LannoVik.common.Helper.GetValue("custom") == "0")
                        {
                            if (LannoVik.common.Helper.GetValue("malai") == "0")
                                LannoVik.common.Helper.KillProcess("norlabex");
                            else
                                LannoVik.common.Helper.KillProcess("norlabexMaLai");
                        }
                        else if (LannoVik.common.Helper.GetValue("custom") == "1")
                            LannoVik.common.Helper.KillProcess("sellano");
                        else if (LannoVik.common.Helper.GetValue("custom") == "2")
                            LannoVik.common.Helper.KillProcess("淘金宝跨境电商助手");
                    }
                    else
                    {
                        MessageBox.Show(post_NumModel_returnmode.msg);
                    }

                }
                else
                {
                    MessageBox.Show("验证码验证失败，请重新获取手机验证码");
                }
            }
        }

        private void Sms_fm_FormClosed(object sender, FormClosedEventArgs e)
        {
            LannoVik.common.Helper.KillProcess("TbTmCaiji");
            LannoVik.common.Helper.KillProcess("PddCaiji");
            LannoVik.common.Helper.KillProcess("Jslb");
            if (LannoVik.common.Helper.GetValue("custom") == "0")
            {
                if (LannoVik.common.Helper.GetValue("malai") == "0")
                    LannoVik.common.Helper.KillProcess("norlabex");
                else
                    LannoVik.common.Helper.KillProcess("norlabexMaLai");
            }
            else if (LannoVik.common.Helper.GetValue("custom") == "1")
                LannoVik.common.Helper.KillProcess("sellano");
            else if (LannoVik.common.Helper.GetValue("custom") == "2")
                LannoVik.common.Helper.KillProcess("淘金宝跨境电商助手");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.btn_send.Enabled = false;
            this.btn_send.Text = "请等待" + count.ToString() + "秒";
            count--;
            if (count == 0)
            {
                timer1.Enabled = false;
                timer1.Dispose();
                this.btn_send.Text = "获取手机短信验证码";
                this.btn_send.Enabled = true;
            }
        }
    }
}
