/*
 * Shows an activation prompt whose icon, button layout and trial-button visibility follow the
 * "custom" setting read through Helper.GetValue, and reveals GlobalParams.KeFu_QQ in a hidden
 * label when it is non-empty. The activation button either opens a web page through
 * Helper.Open_Moren_url or hides this form and hands off to Fm_TiShi with state "0"; outside
 * custom "0" it only shows the contact text. The trial button posts a request through
 * HttpHelper.HttpPost, reads a JSON reply, shows its outcome and then calls Helper.KillProcess, or
 * hands off to Fm_TiShi with state "1". Closing the form makes the same Helper.KillProcess call,
 * with the process name picked from "custom" and, for "0", from "malai".
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;

using LannoVik.common;

namespace LannoVik
{
    public partial class Fm_KaiTong : Form
    {
        public Fm_KaiTong()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For "0" the trial button stays visible and both buttons are spread apart; for "1" and
        /// "2" it is hidden, the activation button is centred and the contact label sits under it.
        /// Any other value keeps the designer icon and layout with both buttons showing.
        /// </summary>
        private void Fm_KaiTong_Load(object sender, EventArgs e)
        {
            if (Helper.GetValue("custom") == "0")
            {
                this.Icon = Properties.Resources.bitbug_favicon;
                btn_SY.Visible = true;
                btn_KT.Location = new Point(152, 69);
                btn_SY.Location = new Point(376, 69);
            }
            else if (Helper.GetValue("custom") == "1")
            {
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
                btn_SY.Visible = false;
                btn_KT.Location = new Point(270, 69);
                lbl_kf.Location = new Point(265, 120);
            }
            else if (Helper.GetValue("custom") == "2")
            {
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
                btn_SY.Visible = false;
                btn_KT.Location = new Point(270, 69);
                lbl_kf.Location = new Point(265, 120);
            }
            
            //客服QQ
            if (!string.IsNullOrEmpty(GlobalParams.KeFu_QQ))
            {
                lbl_kf.Visible = true;
                this.lbl_kf.Text = GlobalParams.KeFu_QQ;
            }

        }

        private void btn_KT_Click(object sender, EventArgs e)
        {
          
            try
            {
                // Only custom "0" offers self-service; zizhu_kaitong "1" opens the item page with
                // element 1 of banben_Array as itemid, and any other value falls back to the
                // contact prompt.
                if (Helper.GetValue("custom") == "0")
                {
                    if (GlobalParams.zizhu_kaitong == "1")
                    {
                        Helper.Open_Moren_url("http://www.shop-helper.example/show.html?itemid=" + GlobalParams.banben_Array[1]);
                    }
                    else
                    {
                      
                        // Hide rather than Close, so FormClosed is not raised and its
                        // Helper.KillProcess call does not run while Fm_TiShi is taking over.
                        this.Hide();
                        Fm_TiShi fm3 = new Fm_TiShi();
                        // "0" selects the activation wording in Fm_TiShi_Load.
                        fm3.state = "0";
                        fm3.StartPosition = FormStartPosition.CenterScreen;
                        fm3.Show();
                    }
                }
                else
                {
                    // For custom "1", "2" or any other value, the button only shows the contact
                    // text; an empty KeFu_QQ gives a blank box.
                    MessageBox.Show(GlobalParams.KeFu_QQ);
                }
            }
            catch (Exception ex)
            {
            }
            
        }

        private void btn_SY_Click(object sender, EventArgs e)
        {
            if (GlobalParams.zizhu_shiyong == "1")
            {
                #region 试用接口调用
                // The address is elements 2 and 3 of banben_Array joined with a fixed script name;
                // postData joins its values unencoded, so they must hold no '&' or '='.
                string url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "gengxin2utf8.php";
                string postData = "gxtype=4&shichang=" + GlobalParams.banben_Array[10] + "&usertoken=" + GlobalParams.usertoken + "&appid=" + GlobalParams.banben_Array[1] + "&submit=1";
                // "gbk" is passed to HttpPost as the encoding; the reply is then parsed into
                // shiyongmodel, where state 1 means success and any other value shows msg.
                string content_ = HttpHelper.HttpPost(url, postData, "gbk");
                Tjj.Model.shiyongmodel Json = Newtonsoft.Json.JsonConvert.DeserializeObject<Tjj.Model.shiyongmodel>(content_);
                if (Json.state == 1)
                {
                    MessageBox.Show("开通成功！请重新打开软件，赶紧试用吧~");
                    // Success and failure both end with the same Helper.KillProcess call: custom
                    // "0" picks between two names by malai ("0" or anything else), "1" and "2"
                    // each have their own name, and other values make no call.
                    if (Helper.GetValue("custom") == "0")
                    {
                        if(Helper.GetValue("malai")=="0")
                    Helper.KillProcess("norlabex");
                        else
                        Helper.KillProcess("norlabexMaLai");
                    }
                    else if (Helper.GetValue("custom") == "1")
                        Helper.KillProcess("星火商品助手");
                    else if (Helper.GetValue("custom") == "2")
                        Helper.KillProcess("淘金宝跨境电商助手");
                }
                else
                {
                    MessageBox.Show(Json.msg);
                    if (Helper.GetValue("custom") == "0")
                    {
                        if (Helper.GetValue("malai") == "0")
                            Helper.KillProcess("norlabex");
                        else
                            Helper.KillProcess("norlabexMaLai");
                    }
                    else if (Helper.GetValue("custom") == "1")
                        Helper.KillProcess("星火商品助手");
                    else if (Helper.GetValue("custom") == "2")
                        Helper.KillProcess("淘金宝跨境电商助手");
                }
                #endregion
            }
            else
            {
                // Same handoff as the activation path, with state "1" selecting the trial wording.
                this.Hide();
                Fm_TiShi fm3 = new Fm_TiShi();
                fm3.state = "1";
                fm3.StartPosition = FormStartPosition.CenterScreen;
                fm3.Show();
            }
           
            
        }

        /// <summary>
        /// Runs on every close of this form, but not after the Hide calls above, since hiding does
        /// not close it.
        /// </summary>
        private void Fm_KaiTong_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Helper.GetValue("custom") == "0")
            {
                if (Helper.GetValue("malai") == "0")
                    Helper.KillProcess("norlabex");
                else
                    Helper.KillProcess("norlabexMaLai");
            }
            else if (Helper.GetValue("custom") == "1")
                Helper.KillProcess("星火商品助手");
            else if (Helper.GetValue("custom") == "2")
                Helper.KillProcess("淘金宝跨境电商助手");
        }
    }
}
