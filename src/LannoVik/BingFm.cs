/*
 * Lets the user bind the licence either to this computer or to a shop and posts that choice to a
 * server. Load and the two radio handlers only toggle the shop controls and move the submit
 * button. btn_Bing_Click builds a form-encoded body from the selected mode, hardware values,
 * stored shop values and the public fields the caller fills in. On a response with state "1" it
 * copies the results into GlobalParams and Form1, then opens Form1. The "custom" setting picks the
 * icon and text on load and which process to kill on close.
 */
using LannoVik.common;
using LannoVik.Model;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LannoVik
{
    public partial class BingFm : Form
    {
        /// <summary>
        /// Target of the bind POST. Nothing in this class assigns it, so it must be set before the
        /// submit button is clicked.
        /// </summary>
        public string bing_url = "";

        /// <summary>
        /// Sent to the server under the key appid, not medalid.
        /// </summary>
        public string medalid = "";

        public string Usertoken = "";
        public string zhanghao = "";
        public string Expiration = "";
        public string Servertime = "";


        public BingFm()
        {
            
            InitializeComponent();
        }

        private void BingFm_Load(object sender, EventArgs e)
        {
            label6.Text = GlobalParams.KeFu_QQ;
            // Centres label6 horizontally against the whole form width, which includes the border,
            // after its text is replaced and it autosizes.
            int liangeBTweiYi = this.Size.Width;
            int label_goal_width = label6.Width;
            label6.Location = new System.Drawing.Point(Helper.GetlblX(label_goal_width, liangeBTweiYi), label6.Location.Y);
            label1.Visible = false;
            label3.Visible = false;
            label5.Visible = false;
            lbl_DpId.Visible = false;
            lbl_DpName.Visible = false;
            btn_login.Visible = false;

           

            // 249 is the submit button's position when the login button is hidden; shop mode moves
            // it to 321.
            this.btn_Bing.Location = new System.Drawing.Point(249, 145);
            // "custom" values "0", "1" and "2" each set their own icon. Only "0" keeps the shop
            // option; the other two hide rb_DianPu, so only computer binding is possible. Any
            // other value leaves the designer defaults.
            if (Helper.GetValue("custom") == "0")
            {
                this.Icon = Properties.Resources.bitbug_favicon;
               
                btn_login.Visible = false;
                rb_DianPu.Visible = true;
                rb_Diannao.Text = "绑定电脑：不限店铺，可为任何店铺上新，适用于想为多个店铺上新的客户。";
            }
            else if (Helper.GetValue("custom") == "1")
            {
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
               
                btn_login.Visible = false;
                rb_DianPu.Visible = false;
                rb_Diannao.Text = "绑定电脑";
            }
            else if (Helper.GetValue("custom") == "2")
            {
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
              
                btn_login.Visible = false;
                rb_DianPu.Visible = false;
                rb_Diannao.Text = "绑定电脑";
            }
        }

        /// <summary>
        /// Neither radio handler reads Checked; each forces its own layout whenever its button's
        /// state changes.
        /// </summary>
        private void rb_Diannao_CheckedChanged(object sender, EventArgs e)
        {
            label1.Visible = false;
            label3.Visible = false;
            label5.Visible = false;
            lbl_DpId.Visible = false;
            lbl_DpName.Visible = false;
            btn_login.Visible = false;
            this.btn_Bing.Location = new System.Drawing.Point(249, 145);
        }

        private void rb_DianPu_CheckedChanged(object sender, EventArgs e)
        {
            label1.Visible = true;
            label3.Visible = true;
            label5.Visible = true;
            lbl_DpId.Visible = true;
            lbl_DpName.Visible = true;
            btn_login.Visible = true;

            this.btn_Bing.Location = new System.Drawing.Point(321, 145);
        }
        /// <summary>
        /// Shop mode takes the ID and name from Helper.GetValue, not from the labels that
        /// change_lbl fills. Any exception ends the handler with no message.
        /// </summary>
        private void btn_Bing_Click(object sender, EventArgs e)
        {
            try
            {

                string Dp_id = Helper.GetValue("Dp_id");//店铺ID
                string Dp_Name = Helper.GetValue("Dp_Name");//店铺名称
                string url = this.bing_url;//访问地址

                string bdtype = "";//绑定方式

                //1、gxtype：0

                //2、bdtype：0，电脑绑定 1，店铺绑定

                //3、当bdtype绑定方式为0时，bddata值为cpuid+硬盘系列号+硬盘空间；当bdtype绑定方式为1时，bddata值为shopid值

                //4、shopname：当bdtype绑定方式为1时必填，绑定方式为0时，无需传输其值

                //5、usertoken

                // 6.medalid 勋章ID

                //7、写入是否成功：submit：1

                string strValuePost = "";
                //绑定电脑
                if (rb_Diannao.Checked == true)
                {
                    bdtype = "0";
                    GlobalParams.bdtype = "0";
                } else {

                    bdtype = "1";
                    GlobalParams.bdtype = "1";
                }

                string cpuid = LannoVik.common.Helper.Get_CPUID();
                string serialNumber = LannoVik.common.Helper.GetHardDiskID();
                string hardSpace = LannoVik.common.Helper.GetHardDiskSpace("C").ToString();
                // bddata for computer binding joins CPU ID, disk serial and C: space with no
                // separators. For example, "AB", "12" and "500" become "AB12500".
                string mac = cpuid + serialNumber + hardSpace;


                if (rb_Diannao.Checked == true)
                {
                    // shopname is sent empty in computer mode.
                    strValuePost = "gxtype=0&bdtype=" + bdtype + "&bddata=" + mac + "&shopname=" + "" + "&usertoken=" + this.Usertoken + "&appid=" + this.medalid + "&submit=1";
                  
                }
                else
                {
                    
                    // Shop binding needs both stored shop values; if either is null or empty, the
                    // user is told to log in first.
                    if (string.IsNullOrEmpty(Dp_id) || string.IsNullOrEmpty(Dp_Name))
                    {
                        MessageBox.Show("请先登录店铺！");
                        return;
                    }
                        

                    // Choosing No returns before any request is sent.
                    if (MessageBox.Show("请再次核对！是否绑定店铺："+Dp_Name +"   店铺ID："+Dp_id, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        strValuePost = "gxtype=0&bdtype=" + bdtype + "&bddata=" + Dp_id + "&shopname=" + Dp_Name + "&usertoken=" + this.Usertoken + "&appid=" + this.medalid + "&submit=1";
                       
                    }
                    else
                    {
                        return;
                    }

                   
                }




                string strData = HttpHelper.HttpPost(url, strValuePost, "utf-8");

                // If the response is not JSON matching Bind_back, the deserialization throws and
                // the catch ends the handler.
                Bind_back job = JsonConvert.DeserializeObject<Bind_back>(strData);

                if (job.state == "1")
                {
                    // mac is stored even after a shop binding, and shopid and shopname even after
                    // a computer binding.
                    GlobalParams.mac = mac;
                    GlobalParams.shopid = Dp_id;
                    GlobalParams.shopname = Dp_Name;
                    this.Hide();
                    Form1 fm1 = new Form1();
                    fm1.StartPosition = FormStartPosition.CenterScreen;
                    fm1.zhanghao = this.zhanghao;
                    if (!String.IsNullOrEmpty(this.Expiration))
                        Form1.Expiration = Convert.ToDouble(this.Expiration);
                    if (!String.IsNullOrEmpty(this.Servertime))
                        Form1.Servertime = Convert.ToDouble(this.Servertime);

                    if (!String.IsNullOrEmpty(this.Expiration))
                    { 
                        double timestamp =Convert.ToDouble( this.Expiration);
                        // The Expiration timestamp is formatted by ShiJianChuoZhuanHuan, and every
                        // "/" becomes "-". Without Expiration, youxiaoqi is empty.
                        fm1.youxiaoqi = Helper.ShiJianChuoZhuanHuan(timestamp).Replace("/", "-");
                    }
                    else
                    {
                        fm1.youxiaoqi = "";
                    }
                       

                    // The form is hidden, not closed, so FormClosed and its process kill do not
                    // run here.
                    fm1.Show();


                }
                else
                {
                    MessageBox.Show(job.msg);
                    return;
                }
            }
            catch (Exception)
            {} 
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            try
            {
                // Bing_str "1" is set on the dialog, and the callback lets it write the shop ID
                // and name back into the labels via change_lbl.
                ShouQuan fm = new ShouQuan();
                fm.StartPosition = FormStartPosition.CenterScreen;
                fm.Bing_str = "1";
                fm.ch_lbl = new ShouQuan.Change_lbl(change_lbl);
                fm.ShowDialog();
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Updates only the label text; it does not store the values that btn_Bing_Click reads.
        /// </summary>
        public void change_lbl(string id, string name)
        {

            this.lbl_DpId.Text = id;
            this.lbl_DpName.Text = name;
        }

        /// <summary>
        /// Kills a process chosen from "custom"; under "0" the "malai" setting picks between two
        /// names. Other values kill nothing.
        /// </summary>
        private void BingFm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Helper.GetValue("custom") == "0")
            {
                if (Helper.GetValue("malai") == "0")
                    Helper.KillProcess("norlabex");
                else
                    Helper.KillProcess("norlabexMaLai");

            }
            else if (Helper.GetValue("custom") == "1")
                Helper.KillProcess("sellano");
            else if (Helper.GetValue("custom") == "2")
                Helper.KillProcess("淘金宝跨境电商助手");

        }
    }
}
