using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LannoVik;
using LannoVik.common;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>
    /// Collecting from Form1: product pages made for the tests are served on 127.0.0.1 under paths that name their site,
    /// or by the sites stand-in for the sites' own addresses.
    /// </summary>
    public class CollectTests
    {
        const string FG2 = "*M*-*FG2*", FG3 = "*M*-*FG3*";
        static HttpListener server;
        static readonly Dictionary<string, string> pages = new Dictionary<string, string>();
        static readonly string Base = "http://127.0.0.1:" + (TestEnv.PortBase + 20) + "/";

        public CollectTests()
        {
            TestEnv.Init();
            if (server != null) return;
            server = new HttpListener();
            server.Prefixes.Add(Base);
            server.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = server.GetContext();
                        string page;
                        lock (pages) pages.TryGetValue(ctx.Request.Url.AbsolutePath, out page);
                        byte[] body = Encoding.UTF8.GetBytes(page ?? "");
                        ctx.Response.StatusCode = page == null ? 404 : 200;
                        ctx.Response.ContentType = "text/html; charset=utf-8";
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                }
                catch { }
            }) { IsBackground = true }.Start();
        }

        static string Data(string folder, string name) =>
            File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location), "data", folder, name));

        /// <summary>Serves a page and returns its address.</summary>
        static string Serve(string path, string page)
        {
            lock (pages) pages[path] = page;
            return Base.TrimEnd('/') + path;
        }

        static string Row(params string[] fields) => string.Join(FG3, fields);

        static DataTable Goods() => SQLiteHelper.QueryData("select * from goods", Helper.GetValue("dataBaseName"));

        static DataRow GoodsRow(string url) => Goods().Rows.Cast<DataRow>().Last(r => r["old_goods_url"].ToString() == url);

        static Form1 Collect(string text, out List<string> messages)
        {
            var fm = new Form1();
            fm.Show();
            fm.txt_url.Text = text;
            messages = TestEnv.CloseDialogs(() => fm.btn_caiji.PerformClick());
            return fm;
        }

        [Fact]
        public void TwoUrlsOfTwoSites_GiveTwoGoodsRowsAndGridRows()
        {
            string k3 = Serve("/k3/item-1208.html", Data("parsers4", "k3.html"));
            string vvic = Serve("/vvic/item-8866.html", Data("parsers2", "vvic.html"));
            Form1 fm = Collect(k3 + "\r\n" + vvic, out var messages);
            Assert.Empty(messages);

            DataRow a = GoodsRow(k3);
            Assert.Equal("童装卫衣&A1208&新款", a["goods_titile"]);
            Assert.Equal("58.00", a["goods_price"]);
            Assert.Equal("110" + FG2 + "120", a["goods_size"]);
            Assert.StartsWith("红色", a["goods_colour"].ToString());
            Assert.Equal("http://img.k3.test/a1.jpg" + FG2 + "http://img.k3.test/a2.jpg", a["goods_master_map"]);
            Assert.Equal(4, Helper.splitSpecial(a["goods_sku"].ToString(), FG2, true).Length);
            Assert.NotEqual("", a["save_time"]);

            DataRow b = GoodsRow(vvic);
            Assert.Equal("vvic测试衬衫", b["goods_titile"]);
            Assert.Equal("35.00", b["goods_price"]);
            Assert.Equal("V8866", b["goods_h_no"]);
            Assert.Equal("M" + FG2 + "L", b["goods_size"]);
            Assert.Contains("白色", b["goods_colour"].ToString());
            Assert.Contains("http://img1.vvic.com/d1.jpg", b["goods_detailed_map"].ToString());
            Assert.Contains("黑色", b["goods_sku"].ToString());

            var grid = (DataTable)fm.dgv_goods.DataSource;
            Assert.Contains(grid.Rows.Cast<DataRow>(), r => r["old_goods_url"].ToString() == k3);
            Assert.Contains(grid.Rows.Cast<DataRow>(), r => r["old_goods_url"].ToString() == vvic);
            Assert.Contains("采集成功：vvic测试衬衫", fm.txt_caiji_info.Text);
            fm.Dispose();
        }

        [Fact]
        public void SiteWithTwoParsers_UsesTheSecondWhenTheFirstFindsNothing()
        {
            // a page in the form PddTools reads (JSON, separator, script): PddTools1 finds no window.rawData in it
            string url = Serve("/yangkeduo/goods-1001.html", Data("parsers2", "pdd.txt"));
            Form1 fm = Collect(url, out _);
            DataRow row = GoodsRow(url);
            Assert.Equal("拼多多测试T恤", row["goods_titile"]);
            Assert.Equal("19.90", row["goods_price"]);
            Assert.Equal("39.90", row["goods_shichang_price"]);
            Assert.Equal("M" + FG2 + "L", row["goods_size"]);
            Assert.Contains("红色", row["goods_sku"].ToString());
            fm.Dispose();
        }

        [Fact]
        public void EmptyBox_UnknownSite_AndPageWithoutProduct_GiveTheirMessageAndNoRow()
        {
            int before = Goods().Rows.Count;
            Form1 fm = Collect("  \r\n", out var messages);
            Assert.Contains(messages, m => m.Contains("请输入商品网址"));
            fm.Dispose();

            string unknown = Serve("/example-shop/item-1.html", Data("parsers4", "k3.html"));
            string gone = Serve("/mmgg/item-2.html", "<html><body>商品已下架</body></html>");
            string missing = Base + "3e3e/no-such-page.html";
            fm = Collect(unknown + "\r\n" + gone, out messages);
            Assert.Empty(messages);
            Assert.Contains(unknown + "  不支持该网址", fm.txt_caiji_info.Text);
            Assert.Contains(gone + "  未找到商品", fm.txt_caiji_info.Text);
            fm.Dispose();
            fm = Collect(missing, out messages);
            Assert.Contains(missing + "  网页打开失败", fm.txt_caiji_info.Text);
            Assert.Equal(before, Goods().Rows.Count);
            fm.Dispose();
        }

        [Fact]
        public void CopyService_1688AndTaobaoItems_GetTheirOwnReplies_AndGiveTheirRows()
        {
            // the sites show a page without a product, so each site's second parser posts the URL to the copy service
            string a1688 = "https://detail.1688.com/offer/600001.html", taobao = "https://item.taobao.com/item.htm?id=6001";
            TestEnv.Site(a1688, "<html><body>请登录</body></html>");
            TestEnv.Site(taobao, "<html><body>请登录</body></html>");
            const string copy = "http://jdcopy.huoyuan88.cn/se/item/copy_search_result";
            TestEnv.Site(copy, Data("copy", "a1688.json"), "600001.html");
            TestEnv.Site(copy, Data("copy", "taobao.json"), "id=6001");
            Form1 fm = Collect(a1688 + "\r\n" + taobao, out var messages);
            Assert.Empty(messages);
            Assert.Contains("采集成功：夏季连衣裙", fm.txt_caiji_info.Text);
            Assert.Contains("采集成功：夏季衬衫", fm.txt_caiji_info.Text);

            const string img = "https://cbu01.alicdn.com/img/ibank/";
            DataRow a = GoodsRow(a1688);
            Assert.Equal("夏季连衣裙", a["goods_titile"]);
            Assert.Equal("600001", a["goods_id"]);
            // two attributes name 货号: the last one gives the item number
            Assert.Equal("A88", a["goods_h_no"]);
            Assert.Equal("商家货号:B9" + FG2 + "货号:A88" + FG2 + "面料:棉", a["goods_property"]);
            // a price range keeps its upper part for both prices
            Assert.Equal("15.00", a["goods_price"]);
            Assert.Equal("15.00", a["goods_old_price"]);
            Assert.Equal(img + "a1.jpg" + FG2 + img + "a2.jpg", a["goods_master_map"]);
            Assert.Equal(img + "d1.jpg", a["goods_detailed_map"]);
            // a colour without picture takes the first main image
            Assert.Equal("红色" + FG3 + img + "red.jpg" + FG2 + "黑色" + FG3 + img + "a1.jpg", a["goods_colour"]);
            Assert.Equal("S" + FG2 + "M", a["goods_size"]);
            Assert.Equal(
                Row("--", "红色", "S", img + "red.jpg", "14.5", "16.00", "100", "--", "1") + FG2 + "\r\n" +
                Row("--", "红色", "M", img + "red.jpg", "14.5", "16.50", "90", "--", "1") + FG2 + "\r\n" +
                Row("--", "黑色", "S", img + "a1.jpg", "13", "15.00", "80", "--", "1") + FG2 + "\r\n" +
                Row("--", "黑色", "M", img + "a1.jpg", "13", "15.00", "0", "--", "1") + FG2 + "\r\n", a["goods_sku"]);

            const string tb = "http://img.alicdn.com/imgextra/";
            DataRow t = GoodsRow(taobao);
            Assert.Equal("夏季衬衫", t["goods_titile"]);
            Assert.Equal("6001", t["goods_id"]);
            Assert.Equal("89.00", t["goods_price"]);
            Assert.Equal("119.00", t["goods_old_price"]);
            Assert.Equal(tb + "t1.jpg" + FG2 + "https://img.alicdn.com/imgextra/t2.jpg", t["goods_master_map"]);
            Assert.Equal(tb + "td1.jpg", t["goods_detailed_map"]);
            Assert.Equal("货号:T66" + FG2 + "面料:棉", t["goods_property"]);
            // a colour without images gets "--" as its picture
            Assert.Equal("白色" + FG3 + tb + "white.jpg" + FG2 + "蓝色" + FG3 + "--", t["goods_colour"]);
            Assert.Equal("S" + FG2 + "M", t["goods_size"]);
            Assert.Equal(string.Join(FG2,
                Row("--", "白色", "S", tb + "white.jpg", "89.00", "119.00", "10", "t1", "1"),
                Row("--", "白色", "M", tb + "white.jpg", "89.00", "119.00", "8", "t2", "1"),
                Row("--", "蓝色", "S", "--", "92.00", "119.00", "0", "t3", "1"),
                Row("--", "蓝色", "M", "--", "92.00", "119.00", "5", "t4", "1")), t["goods_sku"]);
            fm.Dispose();

            // 复制服务的回复缺商品价格：不存缺字段的商品
            TestEnv.Site(copy, Data("copy", "taobao.json").Replace("],\"discountPrice\":\"89.00\",", "],"), "id=6002");
            fm = Collect("https://item.taobao.com/item.htm?id=6002", out messages);
            Assert.Contains("未找到商品", fm.txt_caiji_info.Text);
            fm.Dispose();
        }

        [Fact]
        public void CopyService_Zhe800Item_AsksTheVendorForAToken_AndGivesItsRow()
        {
            Helper.SaveValue("csfs_token", "");
            Helper.SaveValue("cookie_ms", "");
            string url = "https://shop.zhe800.com/products/ze100086";
            TestEnv.Site("http://plds.szchengji-inc.com/move/batch/fetch_detail_url_info", Data("copy", "zhe800.json"), "ze100086", "gbk");
            int vendorBefore = TestEnv.Vendor.Requests.Count;
            Form1 fm = Collect(url, out var messages);
            Assert.Empty(messages);
            // without a stored token one is asked of the vendor (refused, nothing saved); the copy service answers anyway
            Assert.Contains(TestEnv.Vendor.Requests.Skip(vendorBefore), r => r.Contains("gxtype=5"));
            Assert.Equal("", Helper.GetValue("csfs_token"));

            DataRow r0 = GoodsRow(url);
            Assert.Equal("夏季连衣裙", r0["goods_titile"]);
            Assert.Equal("新款上市", r0["goods_tellof"]);
            Assert.Equal("ze100086", r0["goods_id"]);
            Assert.Equal("货号:A88", r0["goods_property"]);
            Assert.Equal("59.00", r0["goods_price"]);
            Assert.Equal("99.00", r0["goods_old_price"]);
            Assert.Equal("https://img.zhe800.com/a1.jpg" + FG2 + "https://img.zhe800.com/a2.jpg", r0["goods_master_map"]);
            // gif pictures are left out of the description
            Assert.Equal("https://img.zhe800.com/d1.jpg", r0["goods_detailed_map"]);
            string red = "https://img.zhe800.com/red.jpg", black = "https://img.zhe800.com/black.jpg";
            Assert.Equal("红色" + FG3 + red + FG2 + "黑色" + FG3 + black, r0["goods_colour"]);
            Assert.Equal("S" + FG2 + "M", r0["goods_size"]);
            // each SKU row: its colour's picture, the item's prices, its own stock, and the nine fields of the other parsers
            Assert.Contains(Row("--", "红色", "S", red, "59.00", "99.00", "10", "--", "1"), r0["goods_sku"].ToString());
            Assert.Contains(Row("--", "黑色", "M", black, "59.00", "99.00", "5", "--", "1"), r0["goods_sku"].ToString());
            fm.Dispose();
        }

        [Fact]
        public void WholePage_ListsTheShopSearchPagesUntilAnEmptyOne_AndTheChosenUrlsReachForm1OrATextFile()
        {
            // the shop page names the shop and the seller; the shop search answers page by page, the third one empty
            string shop = "https://girdear.tmall.com/category-1234.htm";
            TestEnv.Site(shop, "<html><script>var g={\"shopId\": \"555\",\"userId\":\"777\"};</script></html>");
            const string search = "https://girdear.m.tmall.com/shop/shop_auction_search.do";
            Func<int, string> page = p => "suid=777&sort=s&ascid=1234&scid=1234&p=" + p + "&page_size=24&from=h5&shop_id=555";
            TestEnv.Site(search, "jsonp_63848959({\"items\":[{\"url\":\"//detail.tmall.com/item.htm?id=11\",\"title\":\"连衣裙\"}," +
                "{\"url\":\"//detail.tmall.com/item.htm?id=12\",\"title\":\"衬衫\"}]})", page(1));
            TestEnv.Site(search, "jsonp_63848959({\"items\":[{\"url\":\"https://detail.tmall.com/item.htm?id=13\",\"title\":\"短裤\"}]})", page(2));
            TestEnv.Site(search, "jsonp_63848959({\"items\":[]})", page(3));
            var main = new Form1();
            main.Show();
            main.btn_UrlCaiji.PerformClick();
            var fm = Application.OpenForms.OfType<Mogujie.Fm_UrlCaiji>().Last();
            var address = TestEnv.Find<TextBox>(fm, "txt_wangzhi");
            address.Text = shop;
            TestEnv.Find<Button>(fm, "btn_zhuandao").PerformClick();
            Assert.True(TestEnv.Pump(() => address.Text == shop));
            Button zhuaqu = TestEnv.Find<Button>(fm, "btn_zhuaqu");
            zhuaqu.PerformClick();
            Assert.False(zhuaqu.Enabled);
            Assert.True(TestEnv.Pump(() => zhuaqu.Enabled, 20000));
            var grid = TestEnv.Find<DataGridView>(fm, "dgv_UrlCaiji");
            Assert.Equal(new[] { "1 连衣裙 https://detail.tmall.com/item.htm?id=11", "2 衬衫 https://detail.tmall.com/item.htm?id=12",
                "3 短裤 https://detail.tmall.com/item.htm?id=13" },
                grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[2].Value + " " + r.Cells[3].Value));
            Assert.Equal("抓取完成", TestEnv.Find<Label>(fm, "lbl_jindu").Text);
            Assert.Contains(TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_Enter").PerformClick()), t => t.Contains("请选择商品"));

            grid.Rows[0].Cells[1].Value = true;
            grid.Rows[2].Cells[1].Value = true;
            string txt = Path.Combine(TestEnv.Dir, "urls.txt");
            File.Delete(txt);
            var texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_DaoChu").PerformClick(), f => SaveAs(f, txt));
            Assert.Contains(texts, t => t.Contains("导入文件成功"));
            Assert.Equal(new[] { "https://detail.tmall.com/item.htm?id=11", "https://detail.tmall.com/item.htm?id=13" }, File.ReadAllLines(txt));

            main.txt_url.Text = "https://detail.tmall.com/item.htm?id=9";
            TestEnv.Find<Button>(fm, "btn_Enter").PerformClick();
            Assert.Equal("https://detail.tmall.com/item.htm?id=9\r\nhttps://detail.tmall.com/item.htm?id=11\r\nhttps://detail.tmall.com/item.htm?id=13\r\n", main.txt_url.Text);
            Assert.True(fm.IsDisposed);

            // 抓取中关窗：抓取线程不再写这个窗口，程序照常运行
            main.btn_UrlCaiji.PerformClick();
            fm = Application.OpenForms.OfType<Mogujie.Fm_UrlCaiji>().Last();
            address = TestEnv.Find<TextBox>(fm, "txt_wangzhi");
            address.Text = shop;
            TestEnv.Find<Button>(fm, "btn_zhuandao").PerformClick();
            Assert.True(TestEnv.Pump(() => address.Text == shop));
            TestEnv.Find<Button>(fm, "btn_zhuaqu").PerformClick();
            fm.Close();
            TestEnv.Pump(() => false, 3000);

            // 浏览过的本机页面设下的 Cookie 不随抓取发给另一个网站（外部网址此时发到记录请求的本机服务）
            string local = "http://127.0.0.1:" + (TestEnv.PortBase + 13) + "/";
            var cookies = new List<string>();
            var http = new HttpListener();
            http.Prefixes.Add(local);
            http.Start();
            new Thread(() =>
            {
                HttpListenerContext ctx;
                while ((ctx = TryGetContext(http)) != null)
                {
                    lock (cookies) cookies.Add(ctx.Request.Url.AbsolutePath + " " + ctx.Request.Headers["Cookie"]);
                    ctx.Response.AppendHeader("Set-Cookie", "sid=42; path=/");
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            main.btn_UrlCaiji.PerformClick();
            fm = Application.OpenForms.OfType<Mogujie.Fm_UrlCaiji>().Last();
            address = TestEnv.Find<TextBox>(fm, "txt_wangzhi");
            address.Text = local + "login";
            TestEnv.Find<Button>(fm, "btn_zhuandao").PerformClick();
            // the page's own cookie is kept for it
            Assert.True(TestEnv.Pump(() => fm.cookieStr == "sid=42; "));
            TestEnv.Pump(() => false, 300);
            address.Text = "https://other.tmall.com/shop.htm";
            Helper.SaveValue("SitesHost", local);
            try
            {
                zhuaqu = TestEnv.Find<Button>(fm, "btn_zhuaqu");
                zhuaqu.PerformClick();
                Assert.True(TestEnv.Pump(() => zhuaqu.Enabled, 20000));
            }
            finally { Helper.SaveValue("SitesHost", TestEnv.SitesPrefix); http.Stop(); }
            lock (cookies) Assert.Contains("/other.tmall.com/shop.htm ", cookies);
            fm.Dispose();
            main.Dispose();
        }

        /// <summary>The next request, or null once the listener is stopped.</summary>
        static HttpListenerContext TryGetContext(HttpListener http)
        {
            try { return http.GetContext(); } catch (Exception) { return null; }
        }

        /// <summary>Answers a save-file dialog with a path.</summary>
        static bool SaveAs(Form f, string path)
        {
            if (!(f.GetType().FullName.Contains("CommonDialog") && f.Text == "Save As")) return false;
            var all = new List<Control>();
            Action<Control> walk = null;
            walk = c => { foreach (Control x in c.Controls) { all.Add(x); walk(x); } };
            walk(f);
            all.OfType<ComboBox>().First(c => !c.Text.Contains("*.")).Text = path;
            all.OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("保存")).PerformClick();
            return true;
        }

        [Fact]
        public void WholeShop_StartsTheCollectorProgramOfTheChosenSite_WithTheAccountsArguments()
        {
            GlobalParams.usertoken = "u-1"; GlobalParams.softtype = "0"; GlobalParams.kaitong_shichang = "12"; GlobalParams.yearVip = "1";
            Form1.Expiration = 3000; Form1.Servertime = 2000;
            var main = new Form1();
            main.Show();
            main.btn_ZdCaiji.PerformClick();
            var fm = Application.OpenForms.OfType<WeiDian.Fm_ZdCaiji>().Last();
            Assert.Contains(TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_opencj").PerformClick()), t => t.Contains("整店采集组件不存在"));

            // the collector stand-in at both programs' paths under the working folder (it records its arguments in args.txt)
            string exe = Path.Combine(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location), "ZdCaiji.exe");
            foreach (string p in new[] { "TmTbZdcj/TbTmCaiji.exe", "PddZdcj/PddCaiji.exe" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(TestEnv.Dir, p)));
                File.Copy(exe, Path.Combine(TestEnv.Dir, p), true);
            }
            string[] b = GlobalParams.banben_Array;
            string update = b[2] + b[3] + "gengxin2.php", form = "gxtype=5&usertoken=u-1&appid=" + b[1] + "&submit=1";
            Assert.Equal(Args(b[4], b[1], "0", "12", "u-1", update, form, "3000", "2000", "1", "0"), Started(fm, "rb_taobaoTm", "TmTbZdcj"));
            Assert.Equal(Args(b[4], b[1], "0", "12", "u-1", b[36], "3000", "2000", update, form, "1", "0"), Started(fm, "rb_pdd", "PddZdcj"));
            fm.Dispose(); main.Dispose();
            Form1.Expiration = Form1.Servertime = 0;
        }

        /// <summary>The arguments as the started program gets them (split at spaces).</summary>
        static string[] Args(params string[] parts) => string.Join(" ", parts).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>Chooses a site, clicks 打开采集页面 and returns the arguments the started program recorded.</summary>
        static string[] Started(Form fm, string site, string folder)
        {
            string record = Path.Combine(TestEnv.Dir, folder, "args.txt");
            TestEnv.Find<RadioButton>(fm, site).Checked = true;
            Assert.Empty(TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_opencj").PerformClick()));
            Assert.True(TestEnv.Pump(() => File.Exists(record) && File.ReadAllLines(record).Length > 0));
            return File.ReadAllLines(record);
        }
    }
}
