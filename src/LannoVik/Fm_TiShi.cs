/*
 * Shows a contact message once Fm_KaiTong hands off, taking the icon from the "custom" setting and
 * the wording from the public state field that the caller sets before Show. State "0" gives the
 * activation wording, and any other value gives the trial wording, each followed by
 * GlobalParams.KeFu_QQ. The button closes the form and calls Helper.KillProcess with a name chosen
 * from "custom" and "malai".
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LannoVik.common;

namespace LannoVik
{
    public partial class Fm_TiShi : Form
    {
        /// <summary>
        /// Read once in Load, so it must be set before Show; the empty default gives the trial
        /// wording.
        /// </summary>
        public string state = "";
        public Fm_TiShi()
        {
            InitializeComponent();
        }

        private void Fm_TiShi_Load(object sender, EventArgs e)
        {
            if (Helper.GetValue("custom") == "0")
            {
                this.Icon = Properties.Resources.bitbug_favicon;
            }
            else if (Helper.GetValue("custom") == "1")
            {
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (Helper.GetValue("custom") == "2")
            {
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
            }
             string text_tishi = "";
            if (state == "0")
            {
                 // The two line breaks leave a blank line between the prompt and the contact text.
                 text_tishi = "请联系客服开通\r\n\r\n" + GlobalParams.KeFu_QQ;
            }
            else
            {
                text_tishi = "开通试用请联系\r\n\r\n" + GlobalParams.KeFu_QQ;
            }
            // The label starts hidden in the designer and is shown only once its text is filled
            // in.
            lbl_tishi.Visible = true;
            lbl_tishi.Text = text_tishi;
        }

        private void btn_queding_Click(object sender, EventArgs e)
        {
             Close();
              base.Dispose();
              // Same name selection as in Fm_KaiTong; custom values other than "0", "1" and "2"
              // make no call.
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
