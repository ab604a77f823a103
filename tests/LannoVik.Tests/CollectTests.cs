using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LannoVik;
using LannoVik.common;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>
    /// Collecting from Form1: product pages made for the tests are served on 127.0.0.1 under paths that name their site.
    /// </summary>
    public class CollectTests
    {
        const string FG2 = "*M*-*FG2*";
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
        public void WholePage_GoesToAPage_ReadsIt_AndTheChosenUrlsReachForm1OrATextFile()
        {
            string shop = Serve("/shop.taobao.com/category-123.htm", "<html><script>var g={\"shopId\":\"555\",\"userId\":\"777\"};</script></html>");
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
            // the shop search goes to a fixed outside host and returns nothing here: the run ends with no rows
            Assert.True(TestEnv.Pump(() => zhuaqu.Enabled, 20000));
            var grid = TestEnv.Find<DataGridView>(fm, "dgv_UrlCaiji");
            Assert.Equal(0, grid.Rows.Count);
            Assert.Contains(TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_Enter").PerformClick()), t => t.Contains("请选择商品"));

            // rows as the search adds them ("url|title")
            fm.GetType().GetMethod("Bing_dv", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fm, new object[] {
                new List<string> { "https://item.taobao.com/item.htm?id=1|连衣裙", "https://item.taobao.com/item.htm?id=2|衬衫", "https://item.taobao.com/item.htm?id=3|短裤" }, "" });
            grid.Rows[0].Cells[1].Value = true;
            grid.Rows[2].Cells[1].Value = true;
            string txt = Path.Combine(TestEnv.Dir, "urls.txt");
            File.Delete(txt);
            var texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_DaoChu").PerformClick(), f => SaveAs(f, txt));
            Assert.Contains(texts, t => t.Contains("导入文件成功"));
            Assert.Equal(new[] { "https://item.taobao.com/item.htm?id=1", "https://item.taobao.com/item.htm?id=3" }, File.ReadAllLines(txt));

            main.txt_url.Text = "https://detail.tmall.com/item.htm?id=9";
            TestEnv.Find<Button>(fm, "btn_Enter").PerformClick();
            Assert.Equal("https://detail.tmall.com/item.htm?id=9\r\nhttps://item.taobao.com/item.htm?id=1\r\nhttps://item.taobao.com/item.htm?id=3\r\n", main.txt_url.Text);
            Assert.True(fm.IsDisposed);
            main.Dispose();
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
        public void WholeShop_WithoutTheCollectorPrograms_SaysTheyAreMissing()
        {
            var main = new Form1();
            main.Show();
            main.btn_ZdCaiji.PerformClick();
            var fm = Application.OpenForms.OfType<WeiDian.Fm_ZdCaiji>().Last();
            var texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_opencj").PerformClick());
            Assert.Contains(texts, t => t.Contains("整店采集组件不存在"));
            fm.Dispose(); main.Dispose();
        }
    }
}
