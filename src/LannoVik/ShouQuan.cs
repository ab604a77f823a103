using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using LannoVik.common;

namespace LannoVik
{
    /// <summary>
    /// 店铺授权：打开授权页，授权完成后保存店铺
    /// </summary>
    public partial class ShouQuan : Form
    {
        /// <summary>"dp_info"：店铺管理打开；"1"：绑定窗口打开</summary>
        public string Bing_str = "";
        public delegate void BingList();
        public BingList binglv;
        public delegate void Change_lbl(string id, string name);
        public Change_lbl ch_lbl;
        private bool shouquan_end = false;

        public ShouQuan()
        {
            InitializeComponent();
        }

        private void ShouQuan_Load(object sender, EventArgs e)
        {
            if (Helper.GetValue("custom") == "0")
                this.Icon = Properties.Resources.bitbug_favicon;
            else if (Helper.GetValue("custom") == "1")
                this.Icon = Properties.Resources.bitbug_favicon_xiaolongxia;
            else if (Helper.GetValue("custom") == "2")
                this.Icon = Properties.Resources.bitbug_favicon_tjb;
            webBrowser1 = new ChromiumWebBrowser(HttpHelper.ShopeeUrl(Helper.GetValue("GetCode_Url")));
            webBrowser1.Dock = DockStyle.Fill;
            webBrowser1.AddressChanged += WebBrowser1_AddressChanged;
            this.panel1.Controls.Add(webBrowser1);
        }

        /// <summary>
        /// 授权页跳转回来带有 shop_id 时保存店铺
        /// </summary>
        private void WebBrowser1_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            Match m = Regex.Match(e.Address, "[?&]shop_id=(\\d+)");
            if (!m.Success || shouquan_end)
                return;
            shouquan_end = true;
            string shop_id = m.Groups[1].Value;
            // GetAccess_token answers "success" and saves the shop as Dp_id only when it is
            // NORMAL; Dp_id is cleared first and tells the outcome too.
            string active = Helper.GetValue("Dp_id");
            Helper.SaveValue("shop_id", shop_id);
            Helper.SaveValue("Dp_id", "");
            string result = authorize.authorize.GetAccess_token(shop_id);
            if (result != "success" || Helper.GetValue("Dp_id") != shop_id)
            {
                Helper.SaveValue("Dp_id", active);
                Helper.SaveValue("shop_id", active);
                MessageBox.Show("店铺授权失败：" + result);
                shouquan_end = false;
                return;
            }
            if (Bing_str == "dp_info" && binglv != null)
                binglv();
            else if (Bing_str == "1" && ch_lbl != null)
                ch_lbl(Helper.GetValue("Dp_id"), Helper.GetValue("Dp_Name"));
            this.Close();
        }
    }
}
