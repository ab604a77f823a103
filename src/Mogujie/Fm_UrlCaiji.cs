/*
 * Collects product links from a shop category page into a grid, using an embedded Chromium browser
 * for navigation. Each address change updates the URL box and rebuilds cookieStr from the
 * browser's cookies for that host. When the user starts a crawl, zhuaqu runs on a background
 * thread: it fetches the typed page, reads the shop and seller ids from it, then requests search
 * result pages one after another until one comes back empty. Each page's rows are handed to
 * Bing_dv on the UI thread through Invoke. The grid's selection buttons then let the user export
 * the checked links to a text file or pass them to the caller through adt and jj.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using LannoVik;
using LannoVik.common;
using PTTools;
using Mogujie.Model.Pdd;
using Newtonsoft.Json;

namespace Mogujie
{
    public partial class Fm_UrlCaiji : Form
    {
        private Thread th;
        /// <summary>
        /// Callback for the caller: btn_Enter_Click passes it the checked product URLs, one per
        /// line, each ending in CRLF.
        /// </summary>
        public delegate void addtext(string str);
        public addtext adt;
        /// <summary>
        /// Called right after adt, just before the form closes.
        /// </summary>
        public delegate void jujiao();
        public jujiao jj;
        /// <summary>
        /// Created in Fm_UrlCaiji_Load, so it is null until the form has loaded; every navigation
        /// button uses it with no null check.
        /// </summary>
        public ChromiumWebBrowser webBrowser1;

        /// <summary>
        /// Bound to the HttpQq_Y export of http_Y.dll, taking a url and returning a string.
        /// </summary>
        [DllImport("http_Y.dll", EntryPoint = "HttpQq_Y")]
        public static extern string HttpQq_Y(string url);

        public Fm_UrlCaiji()
        {
            InitializeComponent();
        }
        #region
        /// <summary>
        /// Closes and disposes the form. The button is disabled while a crawl runs, so it cannot be
        /// used during one.
        /// </summary>
        private void btn_cancle_Click(object sender, EventArgs e)
        {
            Close();
            this.Dispose();
        }

        /// <summary>
        /// Picks the icon from the "custom" setting ("0", "1" or "2"); any other value keeps the
        /// designer icon. Then it builds the browser inside panel1 and wires its handlers.
        /// </summary>
        private void Fm_UrlCaiji_Load(object sender, EventArgs e)
        {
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
            // The progress label stays hidden until Th_zhuaqu shows it, and timer1_Tick hides it
            // again.
            lbl_jindu.Visible = false;
            string url = "https://www.taobao.com/";
            webBrowser1 = new ChromiumWebBrowser(url);
            this.panel1.Controls.Add(webBrowser1);
            CefSharp.BrowserSettings brow = new BrowserSettings();
            brow.FileAccessFromFileUrls = CefState.Enabled;
            brow.UniversalAccessFromFileUrls = CefState.Enabled;
            brow.WebSecurity = CefState.Enabled;
            webBrowser1.BrowserSettings = brow;
            webBrowser1.Dock = DockStyle.Fill;
            // The life span handler is assigned before any page is shown, so popups are dealt with
            // from the first page on.
            webBrowser1.LifeSpanHandler = new Mogujie.common.OpenPageSelf();
            // Keeps txt_wangzhi, the url field and cookieStr in step with the page the browser is
            // showing.
            webBrowser1.AddressChanged += WebBrowser1_AddressChanged; ;
            webBrowser1.FrameLoadEnd += WebBrowser1_FrameLoadEnd;
        }

        /// <summary>
        /// 重排序
        /// </summary>
        private void Dgv_CxPx()
        {
            // Renumbers column 0 from 1 after rows are removed. For example, deleting row 2 of
            // rows 1, 2, 3 leaves two rows numbered 1 and 2.
            if (dgv_UrlCaiji.Rows.Count > 0)
            {
                for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                {
                    dgv_UrlCaiji.Rows[i].Cells[0].Value = (i + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Running number for the next added row. Bing_dv increments it, and btn_zhuandao_Click and
        /// btn_del_goods_Click reset it to 0.
        /// </summary>
        public int count_jichu = 0;

        /// <summary>
        /// Used with Invoke so a background thread can set the progress label. yema is the page
        /// number; type 0 means in progress and type 1 means done.
        /// </summary>
        private delegate void uplable(string yema,int type);
        /// <summary>
        /// Any type other than 0 or 1 leaves the label unchanged.
        /// </summary>
        private void Update_lbl(string yema, int type)
        {
            if (type == 0)
            {
                lbl_jindu.Text = "正在抓取第" + yema + "页，请等待...";
            }
            else if (type == 1)
            {
                lbl_jindu.Text = "抓取完成";
            }
        }

        /// <summary>
        /// Rebuilt on every address change and sent with zhuaqu's requests to the page's own host.
        /// </summary>
        public string cookieStr = "";
        #endregion

        #region WebBrowserHelp

        /// <summary>
        /// Last address the browser reported. The cookie filter and zhuaqu use its host to decide
        /// which cookies belong to which page.
        /// </summary>
        private string url = "";
        private void WebBrowser1_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            // The event is raised by the browser, so the text box is set through BeginInvoke on
            // the form's thread instead of being written directly.
            url = e.Address.ToString();
            this.BeginInvoke(new Action<string>(s => txt_wangzhi.Text = s), url);
            // Cleared before the visit so the string holds only cookies gathered for the new
            // address, never ones from the previous page.
            cookieStr = "";
            var visitor = new CookieVisitor();
            visitor.SendCookie += visitor_SendCookie;
            var cookieManager = Cef.GetGlobalCookieManager();
            // The visitor calls back once per cookie, and each matching cookie is appended in
            // visitor_SendCookie.
            cookieManager.VisitAllCookies(visitor);
        }

        private void WebBrowser1_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {

        }

        /// <summary>
        /// Forwards every cookie the manager visits to SendCookie without deleting any. Returning
        /// true keeps the visit going through all cookies.
        /// </summary>
        public class CookieVisitor : ICookieVisitor
        {
            public event Action<Cookie> SendCookie;
            public void Dispose()
            {
            }

            public bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie)
            {
                deleteCookie = false;
                if (SendCookie != null)
                {
                    SendCookie(cookie);
                }
                return true;
            }
        }

        /// <summary>
        /// Appends one name=value pair per accepted cookie, so the result looks like "a=1; b=2; "
        /// with a trailing separator.
        /// </summary>
        private void visitor_SendCookie(Cookie obj)
        {
            var cookie = new System.Net.Cookie(obj.Name, obj.Value);
            cookie.Domain = obj.Domain;
            // Only the cookies of the shown page's host, or of a domain above it, are kept, so no
            // other site's cookies reach the crawl.
            if (!("." + new Uri(url).Host).EndsWith("." + obj.Domain.TrimStart('.'))) return;

            // Example: with the page host shop.tmall.com and a cookie domain of .tmall.com,
            // ".shop.tmall.com" ends with ".tmall.com", so the cookie is kept. A domain of ll.com
            // is skipped, because the added leading dot stops a bare suffix from matching.
            cookieStr = cookieStr + obj.Name + "=" + obj.Value + "; ";
        }
        #endregion


        #region
        /// <summary>
        /// 添加全选框
        /// </summary>
        private void AddFullSelect()
        {
            // Places an unlabeled checkbox over the header cell. Its CheckedChanged handler writes
            // the checkbox state to every row.
            CheckBox box = new CheckBox();
            box.Text = "";
            box.Checked = false;

            //指出表头单元格的Rectangle值
            Rectangle Rect = dgv_UrlCaiji.GetCellDisplayRectangle(0, -1, true);
            box.Size = new Size(dgv_UrlCaiji.Columns[1].Width, 18);
            box.Location = Rect.Location;

            box.CheckedChanged += new EventHandler(ckBox_CheckedChanged);

            dgv_UrlCaiji.Controls.Add(box);
        }

        /// <summary>
        /// Writes the header checkbox state into each row, then EndEdit commits the values so the
        /// grid shows them.
        /// </summary>
        private void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
            {
                dgv_UrlCaiji.Rows[i].Cells[0].Value = ((CheckBox)sender).Checked;
            }
            dgv_UrlCaiji.EndEdit();//把表头的CheckBox事件同时发生到各行
        }
        #endregion

        #region
        /// <summary>
        /// 转到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_zhuandao_Click(object sender, EventArgs e)
        {
            // Like every action button in the form, this does nothing but call TiShiShengTu_Show
            // when GlobalParams.softtype is "1".
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                string url = txt_wangzhi.Text.Trim(' ');
                // Clearing the grid and resetting the counter means the next crawl starts
                // numbering from 1 with the header showing 共0. An empty or blank address clears
                // the grid without navigating.
                dgv_UrlCaiji.Rows.Clear();
                dgv_UrlCaiji.Columns[0].HeaderText = "共0";
                count_jichu = 0;
                if (!String.IsNullOrEmpty(url))
                {
                    webBrowser1.Load(url);
                }
            }
        }

        private delegate void upBtn(bool state);
        /// <summary>
        /// The crawl runs off the UI thread so the form stays responsive while pages are being
        /// fetched.
        /// </summary>
        private void btn_zhuaqu_Click(object sender, EventArgs e)
        {
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                Th_zhuaqu();
            }
        }

        /// <summary>
        /// Shows the progress label, starts the 3000 ms timer that watches zhuaqu_state, and
        /// disables the same 13 buttons that upbtn_state later re-enables.
        /// </summary>
        public void Th_zhuaqu()
        {
            lbl_jindu.Visible = true;
            timer1.Enabled = true;
            timer1.Start();
            btn_houtui.Enabled = false;
            btn_Qianjin.Enabled = false;
            btn_zhuaqu.Enabled = false;
            btn_ZhanTie.Enabled = false;
            btn_zhuandao.Enabled = false;
            btn_Quanxuan.Enabled = false;
            btn_Quanbuxuan.Enabled = false;
            btn_FanXuan.Enabled = false;
            btn_Enter.Enabled = false;
            btn_del_goods.Enabled = false;
            btn_DaoChu.Enabled = false;
            btn_cancle.Enabled = false;
            btn_clear.Enabled = false;
            // This is a new local thread, separate from the th field. As a background thread it
            // will not keep the process alive if the form's application exits.
            Thread th = new Thread(() => zhuaqu_run());
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Turns the crawl-related buttons on or off as a group. It must run on the UI thread, so
        /// the worker calls it through Invoke or BeginInvoke.
        /// </summary>
        private void upbtn_state(bool state)
        {
            btn_houtui.Enabled = state;
            btn_Qianjin.Enabled = state;
            btn_zhuaqu.Enabled = state;
            btn_ZhanTie.Enabled = state;
            btn_zhuandao.Enabled = state;
            btn_Quanxuan.Enabled = state;
            btn_Quanbuxuan.Enabled = state;
            btn_FanXuan.Enabled = state;
            btn_Enter.Enabled = state;
            btn_del_goods.Enabled = state;
            btn_DaoChu.Enabled = state;
            btn_cancle.Enabled = state;
            btn_clear.Enabled = state;
        }

        /// <summary>
        /// Runs on the worker thread and touches controls only through Invoke delegates. A blank
        /// address does nothing, and the buttons stay disabled in that case.
        /// </summary>
        public void zhuaqu()
        {
            if (!String.IsNullOrEmpty(txt_wangzhi.Text.Trim(' ')))
            {
                string url = txt_wangzhi.Text.Trim(' ');
                List<string> rStr1 = new List<string>();
                string list1_str = "";
                string list1_str2 = "";
                uplable dlg = new uplable(Update_lbl);
                upBtn upbtn = new upBtn(upbtn_state);
                BingDv bingdv = new BingDv(Bing_dv);
                string replace_url = url.Replace("http://", "https://").Replace("\r", "").Replace("\n", "");
                // The cookies belong to the page the browser shows; another typed host gets none.
                string header = cookieStr != "" && new Uri(replace_url).Host == new Uri(this.url).Host ? cookieStr : "";
                // The landing page is fetched once, only to read the shop and seller ids that
                // every search request needs.
                string tmpHtml = HttpHelper.HttpGet(replace_url, "", "", header, "");
                // Spaces are stripped so the quoted key markers below still match when the JSON is
                // written as "shopId" : "…".
                tmpHtml = tmpHtml.Replace(" ", "");
                string suid = "";
                string shopID = Helper.GetZhongjianStr(tmpHtml, "\"shopId\":\"", "\"", "", "", 1, 1);
                suid = Helper.GetZhongjianStr(tmpHtml, "\"userId\":\"", "\"", "", "", 1, 1);
                // If the page has no userId value, the sellerId value is used as suid instead.
                if (string.IsNullOrEmpty(suid))
                {
                    suid = Helper.GetZhongjianStr(tmpHtml, "\"sellerId\":\"", "\"", "", "", 1, 1);
                }

                // The markers category- and . are used to pull a category id out of the address.
                // When none is found, scid stays empty and the search below covers the whole shop.
                string scid = Helper.GetZhongjianStr(replace_url, "category-", ".", "", "", 1, 1);
                    List<Mogujie.Model.Pdd.Zyzq_model.Item> tmallvalueItemList = new List<Mogujie.Model.Pdd.Zyzq_model.Item>();
                    int i1 = 1;
                    string search_url = "";
                    // Pages are requested starting at p=1 with 24 items each. The loop ends only
                    // when a response cannot be parsed into a model or has an empty items array.
                    while (true)
                    {
                        if (string.IsNullOrEmpty(scid))
                        {
                            search_url = "https://girdear.m.tmall.com/shop/shop_auction_search.do?spm=&suid=" + suid +
                                         "&sort=s&p=" + i1 + "&page_size=24&from=h5&shop_id=" + shopID +
                                         "&ajson=1&_tm_source=tmallsearch&callback=jsonp_63848959";
                        }
                        else
                        {
                            search_url = "https://girdear.m.tmall.com/shop/shop_auction_search.do?spm=&suid=" + suid +
                                          "&sort=s&ascid=" + scid + "&scid=" + scid + "&p=" + i1 +
                                          "&page_size=24&from=h5&shop_id=" + shopID +
                                          "&ajson=1&_tm_source=tmallsearch&callback=jsonp_63848959";
                        }
                        // The same cookie header as the landing page is sent, so it is empty
                        // whenever the typed host differs from the browser's host.
                        string searchJson = HttpHelper.HttpGet(search_url, "", "", header, "");
                        List<string> rStrImg = new List<string>();

                        // The response is JSONP, so the callback name set in search_url and the
                        // surrounding parentheses are stripped, leaving plain JSON for Json.NET.
                        searchJson = searchJson.Replace("\r", "")
                                            .Replace("\n", "")
                                              .Replace("jsonp_63848959", "")
                                              .TrimStart('(')
                                              .TrimEnd(')');
                        Mogujie.Model.Pdd.Zyzq_model.Rootobject zyzq3Model = JsonConvert.DeserializeObject<Mogujie.Model.Pdd.Zyzq_model.Rootobject>(searchJson);
                        // The end signal has three parts: zhuaqu_state "1" for the timer, the
                        // label set to 抓取完成, and the buttons re-enabled.
                        if (zyzq3Model == null || zyzq3Model.items.Length == 0)
                        {
                            zhuaqu_state = "1";
                            this.Invoke(dlg, i1.ToString(), 1);
                            this.Invoke(upbtn, true);
                            break;
                        }
                        else
                        {
                            // rStr1 is cleared for each page, so the duplicate check below works
                            // within a page only. The same link appearing on two pages is added
                            // twice.
                            rStr1.Clear();
                            tmallvalueItemList = zyzq3Model.items.ToList();
                            foreach (var vi in tmallvalueItemList)
                            {
                                // Protocol-relative links such as
                                // "//detail.tmall.com/item.htm?id=5" get "http:" put in front
                                // before the query is read.
                                if (!vi.url.Contains("http:") && !vi.url.Contains("https:"))
                                {
                                    list1_str = "http:" + vi.url;
                                }
                                else
                                {
                                    list1_str = vi.url;
                                }
                                // The separator is added so the query part can be taken up to the
                                // end of the link. Any leftover separator is then removed from the
                                // result.
                                list1_str = list1_str + Helper.split_str1;
                                list1_str2 = Helper.GetZhongjianStr(list1_str, "?", Helper.split_str1, "", "", 1, 1).Replace(Helper.split_str1, "");
                                // The product link is rebuilt on the item host of the site in the
                                // typed address. If the address names neither site, the link keeps
                                // its original form with the separator appended.
                                if ((url.Contains("taobao.com")))
                                {
                                    list1_str = "https://item.taobao.com/item.htm?" + list1_str2;
                                }
                                else if (url.Contains("tmall.com"))
                                {
                                    list1_str = "https://detail.tmall.com/item.htm?" + list1_str2;
                                }

                                // Rows are stored as "url|title", the format that Bing_dv splits
                                // on.
                                if (!rStr1.Contains(list1_str + "|" + vi.title))
                                {
                                    rStr1.Add(list1_str + "|" + vi.title);
                                }
                            }
                            // Rows for the current page are added before the label shows that
                            // page's number, and then the page counter moves on.
                            this.Invoke(bingdv, rStr1, "");
                            this.Invoke(dlg, i1.ToString(), 0);
                            i1++;
                        }
                    }
            }
        }

        /// <summary>
        /// Any exception in the crawl ends it the same way a normal finish does: the state is set
        /// so the timer hides the label, and the buttons are re-enabled.
        /// </summary>
        private void zhuaqu_run()
        {
            try
            {
                zhuaqu();
            }
            catch (Exception)
            {
                zhuaqu_state = "1";
                try
                {
                    // The form may already be closed when the worker fails, so the UI call is made
                    // only while the handle exists. The catch covers the handle going away between
                    // the check and the call.
                    if (!this.IsDisposed && this.IsHandleCreated)
                    {
                        this.BeginInvoke(new upBtn(upbtn_state), true);
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Scans an already loaded page for item links and adds the results straight to the grid.
        /// The site is chosen from url_str.
        /// </summary>
        private void DoTh(string url_str, string html_str, List<string> rStr1)
        {
            List<string> rStr2 = new List<string>();//暂时性存储循环数据
            // On the taobao path, a J_AttrUL list on the page gives the links the tmall item
            // prefix. Without it, they get the taobao prefix.
            if (url_str.Contains("taobao.com"))//淘宝
            {
                string find_str1 = "<ul id=\"J_AttrUL\">";
                string find_str2 = "</ul>";

                // 匹配商品橱窗特征
                List<string> rStr_select = BaseTools.str_FindStr(html_str, find_str1, find_str2, 1, false, false, false, "", "", "", "");
                // The tmall path below mirrors this one with the prefixes swapped, keyed on an
                // attributes-list block.
                if (rStr_select.Count > 0)//橱窗
                {
                    find_str1 = "item.htm?id=";
                    find_str2 = "/a>";
                    rStr1 = BaseTools.str_FindStr(html_str, find_str1, find_str2, 0, true, false, false, "https://detail.tmall.com/item.htm?id=", "", "", "");
                    rStr2 = GetListNew(rStr1, html_str, "https://detail.tmall.com/item.htm?id=");
                }
                else
                {

                    find_str1 = "item.htm?id=";
                    find_str2 = "/a>";
                    rStr1 = BaseTools.str_FindStr(html_str, find_str1, find_str2, 0, true, false, false, "https://item.taobao.com/item.htm?id=", "", "", "");
                    rStr2 = GetListNew(rStr1, html_str, "https://item.taobao.com/item.htm?id=");
                }
                Bing_dv(rStr2, "taobao");
            }
            else if (url_str.Contains("tmall.com"))//天猫
            {
                string find_str1 = "<ul class=\"attributes-list\">";
                string find_str2 = "</ul>";
                //匹配商品橱窗
                List<string> rStr_select = BaseTools.str_FindStr(html_str, find_str1, find_str2, 1, false, false, false, "", "", "", "");
                if (rStr_select.Count > 0)
                {
                    find_str1 = "item.htm?id=";
                    find_str2 = "/a>";
                    rStr1 = BaseTools.str_FindStr(html_str, find_str1, find_str2, 0, true, false, false, "https://item.taobao.com/item.htm?id=", "", "", "");
                    rStr2 = GetListNew(rStr1, html_str, "https://item.taobao.com/item.htm?id=");
                }
                else
                {
                    find_str1 = "item.htm?id=";
                    find_str2 = "/a>";
                    rStr1 = BaseTools.str_FindStr(html_str, find_str1, find_str2, 0, true, false, false, "https://detail.tmall.com/item.htm?id=", "", "", "");
                    rStr2 = GetListNew(rStr1, html_str, "https://detail.tmall.com/item.htm?id=");
                }
                Bing_dv(rStr2, "tianmao");
            }


        }

        /// <summary>
        /// 抓取分离
        /// </summary>
        /// <param name="rStr1">待处理集合</param>
        /// <param name="type">淘宝 or 天猫</param>
        /// <param name="htmlStr">整页源码</param>
        /// <returns></returns>
        private List<string> GetGoodsList(List<string> rStr1, int type, string htmlStr)
        {
            // Builds "url|title" strings. type 0 selects taobao item links and type 1 selects
            // tmall. With any other type the markers are empty strings.
            List<string> res = new List<string>();
            List<string> rStr2 = new List<string>();//暂时性存储循环数据
            if (rStr1.Count > 0)
            {
                for (int i = 0; i < rStr1.Count; i++)
                {
                    string find_str1 = "";
                    string new_url = "";
                    if (type == 0)
                    {
                        find_str1 = "//item.taobao.com/item.htm";
                        new_url = "https://item.taobao.com/item.htm";
                    }
                    else if (type == 1)
                    {
                        find_str1 = "//detail.tmall.com/item.htm";
                        new_url = "https://detail.tmall.com/item.htm";
                    }
                    string find_str2 = "\"";
                    List<string> rStr_a = BaseTools.str_FindStr(rStr1[i], find_str1, find_str2, 1, false, false, false, new_url, "", "", "");
                    string url333 = "";
                    if (rStr_a.Count > 0)
                    {
                        url333 = rStr_a[0];
                    }
                    string find_str11 = "\">";
                    string find_str22 = "<";
                    List<string> title_a = BaseTools.str_FindStr(rStr1[i], find_str11, find_str22, 1, false, false, false, "", "", "", "");
                    string title333 = "";
                    if (title_a.Count > 0)
                    {
                        title333 = title_a[0];
                    }
                    res.Add(url333 + "|" + title333);
                }
            }
            else
            {
                string m_find_str1 = "";
                string new_url = "";
                string m_find_str2 = "\"";
                if (type == 0)
                {
                    m_find_str1 = "//item.taobao.com/item.htm";
                    new_url = "https://item.taobao.com/item.htm";
                }
                else if (type == 1)
                {
                    m_find_str1 = "//detail.tmall.com/item.htm";
                    new_url = "https://detail.tmall.com/item.htm";
                }

                rStr2 = BaseTools.str_FindStr(htmlStr, m_find_str1, m_find_str2, 0, true, false, false, new_url, "", "", "");
                if (rStr2.Count > 0)
                {
                    for (int i = 0; i < rStr2.Count; i++)
                    {
                        res.Add(rStr2[i] + "|");
                    }
                }
                else
                {
                    // If the page has no links either, a single "|" entry is returned, which
                    // Bing_dv turns into a row with an empty name and url.
                    res.Add("|");
                }
            }
            return res;
        }

        /// <summary>
        /// 整理列表数据
        /// </summary>
        /// <param name="rStr1">完整列表</param>
        /// <param name="html_str">整页源码</param>
        /// <param name="addleft">抓取地址（类型）</param>
        /// <returns></returns>
        private List<string> GetListNew(List<string> rStr1, string html_str, string addleft)
        {
            // Keeps only fragments that contain Chinese text, and uses that text as the product
            // name.
            List<string> rStr2 = new List<string>();
            for (int i = 0; i < rStr1.Count; i++)
            {
                //名称
                if (Helper.HasChinese(rStr1[i]))
                {
                    // The name is the span of the original fragment from the first Chinese
                    // character of the extracted text to its last one. That keeps any punctuation
                    // between them, and the span is cut short at the first `">`.
                    string name = Helper.zhengZe_zhongwen(rStr1[i], 1);//提取中文
                    string first_str = name.Substring(0, 1);
                    string last__str = name.Substring(name.Length - 1);
                    name = rStr1[i].Substring(rStr1[i].IndexOf(first_str), rStr1[i].LastIndexOf(last__str) - rStr1[i].IndexOf(first_str) + 1);
                    if (name.IndexOf("\">") != -1)
                    {
                        name = name.Substring(0, name.IndexOf("\">"));
                    }
                    //URL
                    string s = "";
                    string find_str11 = "item.htm?id=";
                    string find_str22 = "\"";
                    // The item link is whatever follows item.htm?id= up to the next quote, with
                    // addleft in front. Fragments with no such link are dropped, and entries named
                    // 商品图片 are skipped.
                    List<string> goods_id = BaseTools.str_FindStr(rStr1[i], find_str11, find_str22, 1, true, false, false, addleft, "", "", "");
                    if (goods_id.Count > 0)
                    {
                        s = goods_id[0];
                        if (!rStr2.Contains(s) && name != "商品图片")
                        {
                            rStr2.Add(s + "|" + name);
                        }
                    }
                }
            }
            return rStr2;
        }
        /// <summary>
        /// 链接绑定
        /// </summary>
        /// <param name="rStr1"></param>
        /// <param name="type"></param>
        private delegate void BingDv(List<string> list,string type);
        /// <summary>
        /// Appends one row per distinct "url|title" entry. Before adding, Distinct removes exact
        /// repeats within this call only. An empty list changes nothing, including the header
        /// count.
        /// </summary>
        private void Bing_dv(List<string> rStr1, string type)
        {
            if (rStr1.Count > 0)
            {
                // Split is by '|', so a title that itself contains '|' keeps only its first
                // segment in the name.
                rStr1 = rStr1.Distinct().ToList();
                for (int i = 0; i < rStr1.Count; i++)
                {
                    string name = "";
                    string url_dz = "";
                    // An entry with no '|' still adds a row, with an empty name and an empty url.
                    if (rStr1[i].Contains("|"))
                    {
                        name = rStr1[i].Split('|')[1];
                        url_dz = rStr1[i].Split('|')[0];
                    }
                    int row_new = dgv_UrlCaiji.Rows.Add();
                    // Rows are numbered from count_jichu, not from the row count. The checkbox
                    // starts unchecked.
                    dgv_UrlCaiji.Rows[row_new].Cells[0].Value = count_jichu + 1;
                    dgv_UrlCaiji.Rows[row_new].Cells[1].Value = false;
                    dgv_UrlCaiji.Rows[row_new].Cells[2].Value = name;
                    dgv_UrlCaiji.Rows[row_new].Cells[3].Value = url_dz;
                    count_jichu++;
                    dgv_UrlCaiji.Columns[0].HeaderText = "共" + dgv_UrlCaiji.Rows.Count;
                }
            }
        }

        #endregion

        #region
        /// <summary>
        /// 转到链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_UrlCaiji_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header row has index -1 and is ignored.
            if (e.RowIndex < 0)//列头
            {
                return;
            }
            // Clicking a product link loads it in the embedded browser and copies it to the
            // address box. An empty link cell is ignored.
            if (e.ColumnIndex == 3)
            {
                DataGridViewRow dgv = dgv_UrlCaiji.Rows[e.RowIndex];
                if (dgv.Cells[3].Value == null) return;
                string url_str = dgv.Cells[3].Value.ToString();
                txt_wangzhi.Text = url_str;
                webBrowser1.Load(url_str);
            }
            // The grid is read-only, so the checkbox cell never flips on its own. It is toggled
            // here; a null value counts as false.
            if (e.ColumnIndex == 1)
            {
                DataGridViewRow dgv = dgv_UrlCaiji.Rows[e.RowIndex];
                dgv.Cells[1].Value = !Convert.ToBoolean(dgv.Cells[1].Value);
            }
            // The delete button removes the row, updates the 共N header and renumbers the rows that
            // remain.
            if (e.ColumnIndex == 4)
            {
                dgv_UrlCaiji.Rows.RemoveAt(e.RowIndex);
                dgv_UrlCaiji.Columns[0].HeaderText = "共" + dgv_UrlCaiji.Rows.Count;
                Dgv_CxPx();
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Quanxuan_Click(object sender, EventArgs e)
        {
            // Checks every row. Nothing happens when the grid is empty.
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                if (dgv_UrlCaiji.Rows.Count > 0)
                {
                    for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                    {
                        dgv_UrlCaiji.Rows[i].Cells[1].Value = true;
                    }
                }
            }
        }

        private void btn_Quanbuxuan_Click(object sender, EventArgs e)
        {
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                if (dgv_UrlCaiji.Rows.Count > 0)
                {
                    for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                    {
                        dgv_UrlCaiji.Rows[i].Cells[1].Value = false;
                    }
                }
            }
        }
        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_FanXuan_Click(object sender, EventArgs e)
        {
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                if (dgv_UrlCaiji.Rows.Count > 0)
                {
                    for (int i = 0; i < dgv_UrlCaiji.Rows.Count; i++)
                    {
                        // A null value converts to false, so an unset row becomes checked.
                        if (Convert.ToBoolean(dgv_UrlCaiji.Rows[i].Cells[1].Value))
                        {
                            dgv_UrlCaiji.Rows[i].Cells[1].Value = false;
                        }
                        else
                        {
                            dgv_UrlCaiji.Rows[i].Cells[1].Value = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_del_goods_Click(object sender, EventArgs e)
        {
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                // The counter is reset even when nothing is removed, so rows added later start
                // numbering at 1 again.
                count_jichu = 0;
                if (dgv_UrlCaiji.Rows.Count > 0)
                {
                    // Rows are walked from last to first so each removal shifts only rows that
                    // have already been checked.
                    for (int i = dgv_UrlCaiji.Rows.Count - 1; i >= 0; i--)
                    {
                        DataGridViewCheckBoxCell isgou = (DataGridViewCheckBoxCell)dgv_UrlCaiji.Rows[i].Cells[1];
                        bool isgou_bool = Convert.ToBoolean(isgou.Value);
                        if (isgou_bool)
                        {
                            dgv_UrlCaiji.Rows.Remove(dgv_UrlCaiji.Rows[i]);
                        }
                    }
                    dgv_UrlCaiji.Columns[0].HeaderText = "共" + dgv_UrlCaiji.Rows.Count;
                    Dgv_CxPx();
                }
            }
        }


        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Enter_Click(object sender, EventArgs e)
        {
            // Gathers the URLs of the checked rows, one per line, each ending in CRLF.
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                string save_str = "";
                // Only column 3, the link, is sent. Titles are not included.
                for (int i = 0; i < this.dgv_UrlCaiji.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dgv_UrlCaiji.Rows[i].Cells[1].Value))
                    {
                        save_str = save_str + dgv_UrlCaiji.Rows[i].Cells[3].Value + "\r\n";
                    }
                }
                if (!String.IsNullOrEmpty(save_str))
                {
                    // adt and jj are called without null checks, so whoever opens the form must
                    // assign both before the user confirms. The form then closes itself.
                    adt(save_str);
                    jj();
                    Close();
                    this.Dispose();
                }
                else
                {
                    MessageBox.Show("请选择商品");
                }
            }
        }

        /// <summary>
        /// 导出TXT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_DaoChu_Click(object sender, EventArgs e)
        {
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                // The dialog opens only when the grid has rows. Only checked rows are written, and
                // if none are checked an empty string is written.
                SaveFileDialog save = new SaveFileDialog();
                save.Filter = "txt Files(*.txt)|*.txt";
                if (dgv_UrlCaiji.Rows.Count > 0)
                {
                    if (save.ShowDialog() == DialogResult.OK)
                    {
                        // File.AppendText adds to an existing file rather than replacing it,
                        // creating the file if needed.
                        StreamWriter wr = File.AppendText(save.FileName);
                        string outdata = "";
                        for (int i = 0; i < this.dgv_UrlCaiji.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dgv_UrlCaiji.Rows[i].Cells[1].Value))
                            {
                                outdata = outdata + dgv_UrlCaiji.Rows[i].Cells[3].Value + "\r\n";
                            }
                        }
                        wr.Write(outdata);
                        wr.Close();
                        MessageBox.Show("导入文件成功!");
                    }
                }
            }
        }

        private void btn_houtui_Click(object sender, EventArgs e)
        {
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                // Goes back in the browser history. The new address then reaches the text box
                // through WebBrowser1_AddressChanged.
                webBrowser1.Back();
            }
        }

        private void btn_Qianjin_Click(object sender, EventArgs e)
        {
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                webBrowser1.Forward();
            }
        }

        private void btn_ZhanTie_Click(object sender, EventArgs e)
        {
            if (GlobalParams.softtype == "1")
            {
                Helper.TiShiShengTu_Show();
            }
            else
            {
                // Convert.ToString returns an empty string when the clipboard holds no text, so
                // the box is cleared in that case.
                IDataObject idata = Clipboard.GetDataObject();
                txt_wangzhi.Text = Convert.ToString(idata.GetData(DataFormats.Text));
            }
        }

        #endregion

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a help page in the default browser, built from the third entry of
            // GlobalParams.banben_Array.
            Helper.Open_Moren_url(GlobalParams.banben_Array[2] + "/forum.php?mod=viewthread&tid=17108");

        }

        /// <summary>
        /// Set to "1" when a crawl ends, whether it finished or failed. The timer polls this field.
        /// </summary>
        private string zhuaqu_state = "";

        /// <summary>
        /// On each tick after the crawl ends, this stops and disposes timer1 and hides the progress
        /// label.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (zhuaqu_state == "1")
            {
                this.timer1.Enabled = false;
                timer1.Dispose();
                lbl_jindu.Visible = false;
            }
        }

        /// <summary>
        /// Clears only the address box. Neither the browser nor the grid changes.
        /// </summary>
        private void btn_clear_Click(object sender, EventArgs e)
        {
            txt_wangzhi.Text = "";
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds timer1, so the timer is disposed along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
