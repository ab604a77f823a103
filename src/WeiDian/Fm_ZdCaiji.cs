/*
 * Starts an external collector program for the platform chosen by the radio buttons, or shows a
 * notice for the third option. The program gets one space-separated argument string built from
 * global session, version and expiry values. The collector's path is under the current directory,
 * and the argument order differs between the two collectors. When the form loads, it sets the
 * window icon from the "custom" setting.
 */
using LannoVik;
using LannoVik.common;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WeiDian
{
    public partial class Fm_ZdCaiji : Form
    {
        public Fm_ZdCaiji()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The branches are checked in order and each returns, so only the first checked option
        /// runs; if none is checked, nothing happens.
        /// </summary>
        private void btn_opencj_Click(object sender, EventArgs e)
        {
            if (this.rb_taobaoTm.Checked)
            {
                string str2;
                // The path is resolved against the process's working directory, not the
                // executable's folder, so a changed working directory makes the existence check
                // below fail.
                string str4 = Directory.GetCurrentDirectory() + "\\TmTbZdcj\\TbTmCaiji.exe";
                string str = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "gengxin2.php";
                string str3 = "gxtype=5&usertoken=" + GlobalParams.usertoken + "&appid=" + GlobalParams.banben_Array[1] + "&submit=1";
                // When the "qunkong" setting is "1", the built endpoint and query string are
                // replaced wholesale by the two values from LannoVik.Program.
                if (Helper.GetValue("qunkong") == "1")
                {
                    str = LannoVik.Program.s1;
                    str3 = LannoVik.Program.s2;
                }
                if (Helper.GetValue("custom") == "0")
                {
                    // Values are joined with single spaces and no quoting, so a value containing a
                    // space would shift every later position the collector reads.
                    str2 = string.Concat(new object[] { GlobalParams.banben_Array[4], " ", GlobalParams.banben_Array[1], " ", GlobalParams.softtype, " ", GlobalParams.kaitong_shichang, " ", GlobalParams.usertoken, " ", str, " ", str3, " ", Form1.Expiration, " ", Form1.Servertime, " ", GlobalParams.yearVip, " 0" });
                }
                else
                {
                    // Any "custom" value other than "0", including a missing one, takes this
                    // branch and appends an extra " 1" token after the trailing "0".
                    str2 = string.Concat(new object[] { GlobalParams.banben_Array[4], " ", GlobalParams.banben_Array[1], " ", GlobalParams.softtype, " ", GlobalParams.kaitong_shichang, " ", GlobalParams.usertoken, " ", str, " ", str3, " ", Form1.Expiration, " ", Form1.Servertime, " ", GlobalParams.yearVip, " 0 1" });
                }
                try
                {
                    if (File.Exists(str4))
                    {
                        Helper.StartProc(str4, str2);
                        return;
                    }
                    MessageBox.Show("整店采集组件不存在，请重新安装软件");
                    return;
                }
                catch (Exception)
                {
                    return;
                }
            }
            if (this.rb_pdd.Checked)
            {
                string str6;
                string str7 = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "gengxin2.php";
                string str8 = "gxtype=5&usertoken=" + GlobalParams.usertoken + "&appid=" + GlobalParams.banben_Array[1] + "&submit=1";
                if (Helper.GetValue("qunkong") == "1")
                {
                    str7 = LannoVik.Program.s1;
                    str8 = LannoVik.Program.s2;
                }
                string str9 = Directory.GetCurrentDirectory() + "\\PddZdcj\\PddCaiji.exe";
                if (Helper.GetValue("custom") == "0")
                {
                    // Unlike the Taobao/Tmall arguments, element 0x24 follows the token, and
                    // Expiration and Servertime come before the endpoint and query string.
                    str6 = string.Concat(new object[] { GlobalParams.banben_Array[4], " ", GlobalParams.banben_Array[1], " ", GlobalParams.softtype, " ", GlobalParams.kaitong_shichang, " ", GlobalParams.usertoken, " ", GlobalParams.banben_Array[0x24], " ", Form1.Expiration, " ", Form1.Servertime, " ", str7, " ", str8, " ", GlobalParams.yearVip, " 0" });
                }
                else
                {
                    str6 = string.Concat(new object[] { GlobalParams.banben_Array[4], " ", GlobalParams.banben_Array[1], " ", GlobalParams.softtype, " ", GlobalParams.kaitong_shichang, " ", GlobalParams.usertoken, " ", GlobalParams.banben_Array[0x24], " ", Form1.Expiration, " ", Form1.Servertime, " ", str7, " ", str8, " ", GlobalParams.yearVip, " 0 1" });
                }
                try
                {
                    if (File.Exists(str9))
                    {
                        Helper.StartProc(str9, str6);
                        return;
                    }
                    MessageBox.Show("整店采集组件不存在，请重新安装软件");
                    return;
                }
                catch (Exception)
                {
                    return;
                }
            }
            if (this.rb_other.Checked)
            {
                if (Helper.GetValue("custom") == "0")
                {
                    MessageBox.Show("提示：此功能非本软件功能！请使用面兜兜整店采集器采集，支持29大平台的整店采集。");
                    Helper.Open_Moren_url("http://www.norradex.com/show.html?itemid=" + GlobalParams.banben_Array[1]);
                }
                else
                {
                    MessageBox.Show("提示：此功能非本软件功能！请使用整店采集器采集，支持29大平台的整店采集。");
                }
            }
        }

        private void Fm_ZdCaiji_Load(object sender, EventArgs e)
        {
            // The setting is read again for each comparison; values other than "0", "1" or "2"
            // keep the icon that InitializeComponent loaded from resources.
            if (Helper.GetValue("custom") == "0")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon;
            }
            else if (Helper.GetValue("custom") == "1")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_xiaolongxia;
            }
            else if (Helper.GetValue("custom") == "2")
            {
                this.Icon = LannoVik.Properties.Resources.bitbug_favicon_tjb;
            }
        }
    }
}
