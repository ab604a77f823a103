using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LannoVik;
using LannoVik.common;
using LannoVik.Model;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>A small JPEG served on 127.0.0.1 as /img/&lt;name&gt;.jpg while PublishTests run, and the pages put in Pages.</summary>
    public class PublishImageServer : IDisposable
    {
        public readonly string Base = "http://127.0.0.1:" + (TestEnv.PortBase + 19) + "/img/";
        public static readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        readonly HttpListener listener = new HttpListener();

        public PublishImageServer()
        {
            ThreadPool.SetMinThreads(32, 32);   // fast mode keeps pool threads busy in HTTP calls
            byte[] data;   // made here, not on the listener's thread: libgdiplus is not safe to use from two threads at once
            using (var bmp = new Bitmap(64, 64))
            using (var ms = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.SteelBlue);
                bmp.Save(ms, ImageFormat.Jpeg);
                data = ms.ToArray();
            }
            listener.Prefixes.Add("http://127.0.0.1:" + (TestEnv.PortBase + 19) + "/");
            listener.Start();
            // answered on the listener's own thread: MoGuJieHelper asks for the size with a 200 ms timeout
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (Exception) { return; }
                    string page;
                    lock (Pages) Pages.TryGetValue(ctx.Request.Url.AbsolutePath, out page);
                    byte[] body = page == null ? data : Encoding.UTF8.GetBytes(page);
                    // a "slow" picture answers after the size request has given up on it
                    if (ctx.Request.Url.AbsolutePath.Contains("slow")) Thread.Sleep(400);
                    try
                    {
                        ctx.Response.ContentType = page == null ? "image/jpeg" : "text/html; charset=utf-8";
                        ctx.Response.ContentLength64 = body.Length;
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                    catch (Exception) { }   // the asker has gone
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Close(); }
    }

    /// <summary>
    /// Publishing collected goods (issue_Goods + XiaPiFaBu) to the Shopee stand-in, driven as Form1 drives the form.
    /// </summary>
    public class PublishTests : IDisposable, IClassFixture<PublishImageServer>
    {
        const string FG2 = "*M*-*FG2*", FG3 = "*M*-*FG3*";
        static string ImgBase;
        /// <summary>UpdateState calls: id, state, database, list position, new item id.</summary>
        readonly List<string[]> states = new List<string[]>();
        /// <summary>Lets a test hold the worker inside UpdateState.</summary>
        Action onState;

        public PublishTests(PublishImageServer images)
        {
            TestEnv.Init();
            ImgBase = images.Base;
            foreach (var shop in new[] { new[] { "220001", "演示店铺A" }, new[] { "220002", "演示店铺B" } })
                if (SQLiteHelper.QueryData("select id from Dp_Info where Dp_id=@id", Helper.GetValue("Dp_DbName"), new SQLiteParameter("@id", shop[0])).Rows.Count == 0)
                    Helper.Ins_Dp(new Dp_Model { Dp_id = shop[0], Dp_no = shop[1], ShouQuan_state = "1", save_time = DateTime.Now.ToString() });
            // a paid yearly account, behind the licence step
            GlobalParams.kaitong_shichang = "12";
            GlobalParams.isyear = GlobalParams.yearVip = "1";
            GlobalParams.softtype = "0";
            GlobalParams.allownum = "unlimited";
            GlobalParams.goodsnum = "";
            var settings = new Dictionary<string, string>
            {
                { "shop_id", "220001" }, { "Dp_Name", "" }, { "malai", "0" }, { "custom", "0" }, { "cbZaiciFaBu", "0" },
                { "cb_KuaiSuUp", "" }, { "ShangjiaStatus", "0" }, { "cb_Shangjia", "0" }, { "cb_Suiji", "0" }, { "Suiji", "0" },
                { "cb_HaveTishi", "0" }, { "txt_lbnum", "" }, { "txt_goodskeywords", "" }, { "txt_MustKeywords", "" },
                { "skunumber", "" }, { "zhongliang", "" }, { "chang", "" }, { "kuan", "" }, { "gao", "" }, { "guolv", "0" },
                { "cb_HHBiaoti", "0" }, { "HHBiaoti", "0" }, { "cb_HHMiaoShu", "0" }, { "HHMiaoShu", "0" }, { "cb_zhekou", "0" },
            };
            foreach (var kv in settings) Helper.SaveValue(kv.Key, kv.Value);
        }

        public void Dispose() { TestEnv.CloseAll(); }

        // ---- helpers ----

        static string Db => Helper.GetValue("dataBaseName");

        /// <summary>SKU row as the SKU editor writes it: code,color,size,pic,prize_n,prize_o,stock,encode,is_onsale.</summary>
        static string Sku(string color, string size, string price, string stock) =>
            string.Join(FG3, "0", color, size, "--", price, price, stock, "--", "1");

        /// <summary>A collected goods row in today's database; returns its id.</summary>
        static string Goods(string title, string price, string category, string property, string colour = "", string size = "", string sku = "", string pics = "a,b")
        {
            var p = new List<SQLiteParameter>
            {
                new SQLiteParameter("@t", title), new SQLiteParameter("@d", title + "，商品描述"), new SQLiteParameter("@p", price),
                new SQLiteParameter("@c", colour), new SQLiteParameter("@s", size), new SQLiteParameter("@k", sku),
                new SQLiteParameter("@pr", property), new SQLiteParameter("@f", category),
                new SQLiteParameter("@m", string.Join(FG2, pics.Split(',').Select(n => ImgBase + n + ".jpg"))),
                new SQLiteParameter("@st", DateTime.Now.ToString()),
            };
            return SQLiteHelper.ExecuteSql("insert into goods(goods_titile,goods_tellof,goods_price,goods_colour,goods_size,goods_sku,goods_property,goods_fenlei_id,goods_master_map,save_time) values(@t,@d,@p,@c,@s,@k,@pr,@f,@m,@st);select last_insert_rowid();", p, Db).ToString();
        }

        static DataRow Row(string id) => SQLiteHelper.QueryData("select * from goods where id=@id", Db, new SQLiteParameter("@id", id)).Rows[0];

        Form1 main;

        /// <summary>Opens issue_Goods from Form1 with these goods checked; its callbacks are recorded and then handed to Form1's.</summary>
        issue_Goods Open(params string[] ids)
        {
            main = new Form1();
            main.Show();
            return Fabu(ids);
        }

        /// <summary>Checks these goods in Form1's grid and clicks 发布商品.</summary>
        issue_Goods Fabu(params string[] ids)
        {
            foreach (DataGridViewRow r in main.dgv_goods.Rows)
                r.Cells[0].Value = ids.Contains(r.Cells[1].Value.ToString());
            main.btn_fabu.PerformClick();
            var fm = Application.OpenForms.OfType<issue_Goods>().Last();
            Assert.Equal(string.Join(",", ids), fm.id);
            var form1Update = fm.UpdateState;
            fm.UpdateState = (id, state, dataName, weizhi, goodsId) =>
            {
                lock (states) states.Add(new[] { id, state, dataName, weizhi.ToString(), goodsId });
                form1Update(id, state, dataName, weizhi, goodsId);
                onState?.Invoke();
            };
            Application.DoEvents();
            return fm;
        }

        /// <summary>The goods' row in Form1's grid.</summary>
        DataGridViewRow GridRow(string id) => main.dgv_goods.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == id);

        /// <summary>Chooses the shop, clicks 开始发布 and waits for the run to end; returns the texts of the message boxes.</summary>
        static List<string> Publish(issue_Goods fm, string shop)
        {
            TestEnv.Find<ComboBox>(fm, "cb_dpInfo").SelectedItem = shop;
            var btn = TestEnv.Find<Button>(fm, "btn_fabu");
            return TestEnv.CloseDialogs(() =>
            {
                btn.PerformClick();
                Assert.True(TestEnv.Pump(() => !TestEnv.Field<Thread>(fm, "trd").IsAlive && btn.Enabled, 60000));
            });
        }

        static string Status(issue_Goods fm, int row) => TestEnv.Find<ListView>(fm, "lv_fabuGoods").Items[row].SubItems[2].Text;

        static List<ShopeeApi.Item> Items(long shop, string name) => TestEnv.Shopee.Items.Where(i => i.Shopid == shop && i.Name == name).ToList();

        // ---- jobs ----

        [Fact]
        public void Publish_TwoGoodsToOneShop_ItemsOnShopee_RowsPublished_Unlisted()
        {
            string shirt = Goods("春季新款长袖衬衫", "59-79", "1001", "品牌:优衣库" + FG2 + "材质：棉",
                "红色" + FG3 + ImgBase + "red.jpg" + FG2 + "蓝色", "M" + FG2 + "L",
                string.Join(FG2, Sku("红色", "M", "59", "10"), Sku("红色", "L", "65", "5"), Sku("蓝色", "M", "69", "7"), Sku("蓝色", "L", "79", "3")), "s1,s2,s3");
            string box = Goods("收纳盒简约款", "25", "2002", "", pics: "slow");
            var fm = Open(shirt, box);
            var lv = TestEnv.Find<ListView>(fm, "lv_fabuGoods");
            Assert.Equal(new[] { "春季新款长袖衬衫", "收纳盒简约款" }, lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            TestEnv.Find<CheckBox>(fm, "cb_Shangjia").Checked = false;   // 上架 unchecked

            Assert.Empty(Publish(fm, "演示店铺A"));

            var a = Items(220001, "春季新款長袖襯衫").Single();
            Assert.Equal(1001, a.CategoryId);
            Assert.Equal("春季新款長袖襯衫，商品描述", a.Description);
            Assert.Equal(79, a.Price);
            Assert.Equal(new[] { "红色_M:59:10", "红色_L:65:5", "蓝色_M:69:7", "蓝色_L:79:3" }, a.Variations.Select(v => v.Name + ":" + v.Price + ":" + v.Stock));
            Assert.Equal(25, a.Stock);
            var uploaded = TestEnv.Shopee.Images;
            Assert.Equal(new[] { "s1", "s2", "s3" }.Select(n => ImgBase + n + ".jpg"), a.Images.Select(u => uploaded.Single(i => i.ShopeeUrl == u).SourceUrl));
            Assert.Equal(new[] { "11001=优衣库", "11002=棉" }, a.Attributes.Select(x => x.AttributeId + "=" + x.Value));
            Assert.Equal(30001, a.Logistics.Single(l => l.Enabled).LogisticId);
            Assert.Equal(0.2, a.Weight, 3);
            Assert.Equal(1, a.PackageLength);
            Assert.Equal("UNLIST", a.Status);
            var b = Items(220001, "收納盒簡約款").Single();
            Assert.Empty(b.Variations);
            Assert.Equal(25, b.Price);
            Assert.Equal(200, b.Stock);
            Assert.Single(b.Images);
            Assert.Equal("UNLIST", b.Status);

            // the list, the callbacks (Form1's grid) and the goods rows
            Assert.Equal("演示店铺A:发布成功，商品已下架，商品ID:" + a.ItemId, Status(fm, 0));
            Assert.Equal("演示店铺A:发布成功，商品已下架，商品ID:" + b.ItemId, Status(fm, 1));
            Assert.Equal(new[] { shirt + "|1|" + Db + "|" + GridRow(shirt).Index + "|" + a.ItemId, box + "|1|" + Db + "|" + GridRow(box).Index + "|" + b.ItemId }, states.Select(s => string.Join("|", s)));
            Assert.True(TestEnv.Pump(() => GridRow(box).Cells[7].Value.ToString() == b.ItemId.ToString()));
            Assert.Equal("1", GridRow(shirt).Cells[6].Value);
            Assert.Equal("1", Row(shirt)["issue_state"]);
            Assert.Equal(a.ItemId.ToString(), Row(shirt)["issue_result"]);
            Assert.Equal(b.ItemId.ToString(), Row(box)["issue_result"]);
            Assert.Contains("第2行 店铺：演示店铺A 发布成功，商品已下架，商品ID: " + b.ItemId, TestEnv.Find<TextBox>(fm, "txt_ShowInfo").Text);
        }

        [Fact]
        public void Collected1688Goods_WithCategoryAndFreightFromEditOther_GoOutWithTheirVariations()
        {
            // a 1688 offer page: its SKU rows end with a separator and a line break
            string url = ImgBase.Replace("img/", "detail.1688.com/offer/600002.html");
            lock (PublishImageServer.Pages)
                PublishImageServer.Pages[new Uri(url).AbsolutePath] = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location), "data", "publish_1688.html")).Replace("{IMG}", ImgBase);
            main = new Form1();
            main.Show();
            main.txt_url.Text = url;
            Assert.Empty(TestEnv.CloseDialogs(() => main.btn_caiji.PerformClick()));
            string id = ((DataTable)main.dgv_goods.DataSource).Rows.Cast<DataRow>().Single(r => r["old_goods_url"].ToString() == url)["id"].ToString();
            GridRow(id).Cells[0].Value = true;
            main.btn_load_other.PerformClick();
            main.cb_fenlei.SelectedItem = main.cb_fenlei.Items.Cast<string>().Single(s => s.StartsWith("居家生活|收纳整理|2002|"));
            main.cb_yunfei.SelectedItem = "7-11 超商取货|30005";   // not the shop's first channel
            main.btn_other.PerformClick();
            var other = Application.OpenForms.OfType<WeiDian.Edit_Other>().Single();
            TestEnv.Find<CheckBox>(other, "cb_goodsFenlei").Checked = true;
            TestEnv.Find<CheckBox>(other, "cb_yunfeimoban").Checked = true;
            TestEnv.CloseDialogs(() => TestEnv.Find<Button>(other, "btn_Bianji").PerformClick());
            other.Dispose();

            var fm = Fabu(id);
            TestEnv.Find<CheckBox>(fm, "cb_HHMiaoShu").Checked = true;   // the page has no description: 货号加描述后面
            Assert.Empty(Publish(fm, "演示店铺A"));

            var it = Items(220001, "加絨衛衣").Single();
            Assert.Equal("W66", it.Description);
            Assert.Equal(2002, it.CategoryId);
            Assert.Equal(new[] { "灰色_L:35:20", "灰色_XL:36:15", "白色_L:33:10", "白色_XL:34:5" }, it.Variations.Select(v => v.Name + ":" + v.Price + ":" + v.Stock));
            Assert.Equal(30005, it.Logistics.Single(l => l.Enabled).LogisticId);
            Assert.Equal(new[] { "w1", "w2" }.Select(n => ImgBase + n + ".jpg"), it.Images.Select(u => TestEnv.Shopee.Images.Single(i => i.ShopeeUrl == u).SourceUrl));
            Assert.Equal(it.ItemId.ToString(), Row(id)["issue_result"]);
            Assert.True(TestEnv.Pump(() => GridRow(id).Cells[7].Value.ToString() == it.ItemId.ToString()));
        }

        [Fact]
        public void CollectedK3RangePriceAndWeiDianGoods_GoOutWithTheirVariations_AndThePicturesOfTheSitesHosts()
        {
            // a K3 page priced 48.00-58.00 and a WeiDian item priced 25.00~27.00 whose SKUs differ in price; their pictures
            // are on the sites' own hosts, which the sites stand-in answers for the program and the Shopee stand-in
            byte[] jpeg = new WebClient().DownloadData(ImgBase + "p.jpg");
            foreach (string pic in new[] { "img.k3.test/a1.jpg", "img.k3.test/a2.jpg", "si.geilicdn.com/main1.jpg", "si.geilicdn.com/main2.jpg" })
                TestEnv.Site("http://" + pic, Encoding.GetEncoding("iso-8859-1").GetString(jpeg), encoding: "iso-8859-1");   // byte for byte
            TestEnv.Site("https://thor.weidian.com/detail/getDetailDesc/1.0", "{\"result\":{\"item_detail\":{\"desc_content\":[{\"text\":\"纯棉面料\"}]}}}");
            string data = Path.Combine(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location), "data");
            string k3 = ImgBase.Replace("img/", "k3/item-1208.html"), wd = ImgBase.Replace("img/", "weidian/item.html");
            lock (PublishImageServer.Pages)
            {
                PublishImageServer.Pages[new Uri(k3).AbsolutePath] = File.ReadAllText(Path.Combine(data, "parsers4", "k3.html")).Replace(">58.00<", ">48.00-58.00<");
                PublishImageServer.Pages[new Uri(wd).AbsolutePath] = File.ReadAllText(Path.Combine(data, "parsers3", "weidian.json"));
            }
            main = new Form1();
            main.Show();
            main.txt_url.Text = k3 + "\r\n" + wd;
            Assert.Empty(TestEnv.CloseDialogs(() => main.btn_caiji.PerformClick()));
            var ids = new[] { k3, wd }.Select(u => ((DataTable)main.dgv_goods.DataSource).Rows.Cast<DataRow>().Single(r => r["old_goods_url"].ToString() == u)["id"].ToString()).ToArray();
            foreach (string id in ids) GridRow(id).Cells[0].Value = true;
            main.btn_load_other.PerformClick();
            main.cb_fenlei.SelectedItem = main.cb_fenlei.Items.Cast<string>().Single(s => s.StartsWith("居家生活|收纳整理|2002|"));
            main.btn_other.PerformClick();
            var other = Application.OpenForms.OfType<WeiDian.Edit_Other>().Single();
            TestEnv.Find<CheckBox>(other, "cb_goodsFenlei").Checked = true;
            TestEnv.CloseDialogs(() => TestEnv.Find<Button>(other, "btn_Bianji").PerformClick());
            other.Dispose();

            var pf = Fabu(ids);
            TestEnv.Find<CheckBox>(pf, "cb_HHMiaoShu").Checked = true;   // the K3 page has no description: 货号加描述后面
            Assert.Empty(Publish(pf, "演示店铺A"));

            var items = ids.Select(id => TestEnv.Shopee.Items.Single(i => i.ItemId.ToString() == Row(id)["issue_result"].ToString())).ToList();
            Assert.Equal(58, items[0].Price);
            Assert.Equal(new[] { "红色_110:58", "红色_120:58", "蓝色_110:58", "蓝色_120:58" }, items[0].Variations.Select(v => v.Name + ":" + v.Price));
            Assert.Equal(27, items[1].Price);
            Assert.Equal(new[] { "红色_M:35", "红色_L:35", "黑色_M:30", "黑色_L:30" }, items[1].Variations.Select(v => v.Name + ":" + v.Price));
            Assert.Equal(new[] { "http://img.k3.test/a1.jpg", "http://img.k3.test/a2.jpg" }, items[0].Images.Select(u => TestEnv.Shopee.Images.Single(i => i.ShopeeUrl == u).SourceUrl));
            Assert.Equal(2, items[1].Images.Count);
        }

        [Fact]
        public void AllShops_SecondShopGetsTheReplayedItems_Listed()
        {
            string g1 = Goods("全店铺测试短裙一号", "88", "2001", "品牌:无印良品");
            string g2 = Goods("全店铺测试短裙二号", "99", "2001", "品牌:无印良品");
            Helper.SaveValue("cb_HaveTishi", "1");
            var fm = Open(g1, g2);
            Assert.True(TestEnv.Find<CheckBox>(fm, "cb_HaveTishi").Checked);   // the option is kept
            TestEnv.Find<CheckBox>(fm, "cb_Shangjia").Checked = true;          // 上架

            var texts = Publish(fm, "全部店铺");

            Assert.Contains(texts, t => t.Contains("全部发布完成！"));
            foreach (long shop in new long[] { 220001, 220002 })
                foreach (string name in new[] { "全店鋪測試短裙一號", "全店鋪測試短裙二號" })
                {
                    var it = Items(shop, name).Single();
                    Assert.Equal("NORMAL", it.Status);
                    Assert.Equal("11001=无印良品", string.Join(",", it.Attributes.Select(x => x.AttributeId + "=" + x.Value)));
                    Assert.Equal(30001, it.Logistics.Single().LogisticId);
                }
            var replayed = Items(220002, "全店鋪測試短裙二號").Single();
            Assert.Equal(Items(220001, "全店鋪測試短裙二號").Single().Images, replayed.Images);
            Assert.Contains(states, s => s[0] == g2 && s[1] == "1" && s[4] == replayed.ItemId.ToString());
            Assert.Equal("演示店铺B:发布成功，商品已上架，商品ID:" + replayed.ItemId, Status(fm, 1));
        }

        [Fact]
        public void AlreadyPublished_IsSkipped_UnlessRepublishIsSet()
        {
            string fresh = Goods("跳过测试新商品", "30", "2002", "");
            string done = Goods("跳过测试旧商品", "40", "2002", "");
            SQLiteHelper.ExecuteSql("update goods set issue_state='1',issue_result='1' where id=@id", new List<SQLiteParameter> { new SQLiteParameter("@id", done) }, Db);
            var fm = Open(fresh, done);
            Publish(fm, "演示店铺A");
            Assert.Single(Items(220001, "跳過測試新商品"));
            Assert.Empty(Items(220001, "跳過測試舊商品"));
            Assert.Equal("已发布，不再进行发布！", Status(fm, 1));
            Assert.StartsWith("演示店铺A:发布成功", Status(fm, 0));
            Assert.Single(states);

            Helper.SaveValue("cbZaiciFaBu", "1");   // 再次发布
            Publish(fm, "演示店铺B");
            var again = Items(220002, "跳過測試舊商品").Single();
            Assert.StartsWith("演示店铺B:发布成功", Status(fm, 1));
            Assert.Contains("第2行 店铺：演示店铺B 发布成功，商品已下架，商品ID: " + again.ItemId + "\r\n", TestEnv.Find<TextBox>(fm, "txt_ShowInfo").Text);
        }

        [Fact]
        public void TrialAccount_IsStoppedWithThePurchaseMessage()
        {
            GlobalParams.kaitong_shichang = "";
            string g = Goods("试用账号测试商品", "30", "2002", "");
            var fm = Open(g);
            int before = TestEnv.Vendor.Requests.Count;
            var texts = Publish(fm, "演示店铺A");
            Assert.Contains(texts, t => t.Contains("请问是否订购？") && t.Contains("1.您已发布了6款商品，如需继续发布请订购服务，去订购点-是\n2.如已订购，请重新打开软件"));
            Assert.Contains(TestEnv.Vendor.Requests.Skip(before), r => r.Contains("gengxin2utf8.php") && r.Contains("gxtype=1&") && r.Contains("goodsNum=0"));
            Assert.Equal("1", fm.Th_state);
            Assert.Empty(Items(220001, "試用賬號測試商品"));
            Assert.Empty(states);

            // a custom edition gets no message, and the item is still held back
            Helper.SaveValue("custom", "1");
            try { Assert.Empty(Publish(fm, "演示店铺A")); }
            finally { Helper.SaveValue("custom", "0"); }   // other windows read it too
            Assert.Empty(Items(220001, "試用賬號測試商品"));
            Assert.Empty(states);
        }

        [Fact]
        public void StopFabu_StopsTheRun()
        {
            string[] ids = { Goods("停止测试商品一", "30", "2002", ""), Goods("停止测试商品二", "30", "2002", ""), Goods("停止测试商品三", "30", "2002", "") };
            var fm = Open(ids);
            var go = new ManualResetEventSlim();
            onState = () => go.Wait(10000);   // the worker waits inside the first UpdateState
            TestEnv.Find<ComboBox>(fm, "cb_dpInfo").SelectedItem = "演示店铺A";
            TestEnv.Find<Button>(fm, "btn_fabu").PerformClick();
            Assert.True(TestEnv.Pump(() => states.Count == 1, 20000));
            TestEnv.Find<Button>(fm, "btn_StopFabu").PerformClick();
            go.Set();
            Assert.True(TestEnv.Pump(() => !TestEnv.Field<Thread>(fm, "trd").IsAlive, 20000));
            Assert.Single(states);
            Assert.Single(Items(220001, "停止測試商品一"));
            Assert.DoesNotContain(TestEnv.Shopee.Items, i => i.Name.StartsWith("停止測試商品") && i.Name != "停止測試商品一");
            Assert.Contains("已停止发布", TestEnv.Find<TextBox>(fm, "txt_ShowInfo").Text);
            Assert.True(TestEnv.Find<Button>(fm, "btn_fabu").Enabled);
        }

        [Fact]
        public void CopyTitle_PutsTheTitleOnTheClipboard()
        {
            var fm = Open(Goods("复制标题测试商品", "30", "2002", ""), Goods("复制标题第二个", "30", "2002", ""));
            TestEnv.Find<ListView>(fm, "lv_fabuGoods").Items[1].Selected = true;
            TestEnv.Field<ToolStripMenuItem>(fm, "toolStripMenuItem2").PerformClick();
            Assert.Equal("复制标题第二个", Clipboard.GetText());
        }

        // ---- rules the jobs rest on ----

        [Fact]
        public void NoShopChosen_ShowsItsMessage_AndPublishesNothing()
        {
            Helper.SaveValue("Dp_Name", "已移除的店铺");   // the last shop is gone: nothing is selected
            var fm = Open(Goods("未选店铺测试商品", "30", "2002", ""));
            Assert.Equal("", TestEnv.Find<ComboBox>(fm, "cb_dpInfo").Text);
            var texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_fabu").PerformClick());
            Assert.Contains(texts, t => t.Contains("请选择店铺"));
            Assert.Null(TestEnv.Field<Thread>(fm, "trd"));
            Assert.Empty(Items(220001, "未選店鋪測試商品"));
        }

        [Fact]
        public void Variations_ComeFromTheSkuRows_MatchedByColourAndSize()
        {
            // colours as collected (one in Traditional characters, one with its picture), sizes, and SKU rows for three of
            // the four combinations: the fourth takes the lowest price of the rows and stock 0; skunumber caps the count.
            // A row without its field-4 price ("--") takes field 5.
            string id = Goods("规格测试连衣裙", "50-80", "2001", "品牌:测试", "紅色" + FG3 + ImgBase + "r.jpg" + FG2 + "白色", "S" + FG2 + "M",
                string.Join(FG2, Sku("红色", "S", "50", "4"), Sku("红色", "M", "60", "5"), string.Join(FG3, "0", "白色", "S", "--", "--", "80", "6", "--", "1")));
            int t = 0;
            string itemId = "", param = "";
            string msg = XiaPiFaBu.xiapi_FaBu(id, "220002", Db + "—今天", ref t, ref itemId, ref param, "演示店铺B");
            Assert.Equal(1, t);
            var it = TestEnv.Shopee.Items.Single(i => i.ItemId.ToString() == itemId);
            Assert.Equal("发布成功，商品已下架，商品ID:" + itemId, msg);
            Assert.Equal("規格測試連衣裙", it.Name);
            Assert.Equal(new[] { "红色_S:50:4", "红色_M:60:5", "白色_S:80:6", "白色_M:50:0" }, it.Variations.Select(v => v.Name + ":" + v.Price + ":" + v.Stock));
            Assert.EndsWith("|" + id, param);
            Assert.Contains("\"shopid\":220002", param);

            Helper.SaveValue("skunumber", "2");
            SQLiteHelper.ExecuteSql("update goods set goods_titile='规格测试连衣裙二' where id=@id", new List<SQLiteParameter> { new SQLiteParameter("@id", id) }, Db);
            XiaPiFaBu.xiapi_FaBu(id, "220002", Db, ref t, ref itemId, ref param, "演示店铺B");
            Assert.Equal(new[] { "红色_S", "红色_M" }, TestEnv.Shopee.Items.Single(i => i.ItemId.ToString() == itemId).Variations.Select(v => v.Name));
        }

        [Fact]
        public void MissingMandatoryAttribute_IsReportedAsTheFailure()
        {
            string id = Goods("缺少品牌的上衣", "50", "1001", "材质:棉");
            var fm = Open(id);
            Publish(fm, "演示店铺A");
            Assert.Equal("发布失败，原因：attribute 品牌 (11001) is mandatory for category 1001", states.Single()[1]);
            Assert.Equal("0", Row(id)["issue_state"]);
            Assert.Equal("发布失败，原因：attribute 品牌 (11001) is mandatory for category 1001", Row(id)["issue_result"]);
            Assert.Contains("发布失败，原因：attribute 品牌", Status(fm, 0));
        }

        [Fact]
        public void FastMode_ForAYearlyAccount_PublishesEveryGoodsConcurrently()
        {
            Helper.SaveValue("cb_KuaiSuUp", "1");
            GlobalParams.isyear = "0";
            Open(Goods("光速非包年商品", "30", "2002", ""));
            Assert.Equal("", Helper.GetValue("cb_KuaiSuUp"));   // forced off for a non-yearly account

            GlobalParams.isyear = "1";
            Helper.SaveValue("cb_KuaiSuUp", "1");
            string[] ids = Enumerable.Range(1, 40).Select(i => Goods("光速测试商品" + i, "30", "2002", "")).ToArray();
            var fm = Open(ids);
            Assert.True(TestEnv.Find<CheckBox>(fm, "cb_KuaiSuUp").Checked);
            Publish(fm, "演示店铺A");
            EachGoodsMarked(ids, "光速測試商品", fm);
        }

        [Fact]
        public void FastMode_WindowClosedDuringTheBatch_EveryGoodsIsStillTriedAndMarked()
        {
            GlobalParams.isyear = "1";
            Helper.SaveValue("cb_KuaiSuUp", "1");
            string[] ids = Enumerable.Range(1, 40).Select(i => Goods("光速关窗商品" + i, "30", "2002", "")).ToArray();
            var fm = Open(ids);
            TestEnv.Find<ComboBox>(fm, "cb_dpInfo").SelectedItem = "演示店铺A";
            TestEnv.CloseDialogs(() =>
            {
                TestEnv.Find<Button>(fm, "btn_fabu").PerformClick();
                Assert.True(TestEnv.Pump(() => Enumerable.Range(0, ids.Length).Any(r => Status(fm, r) != ""), 60000));
                fm.Close();   // the batch goes on without its window
                Assert.True(TestEnv.Pump(() => !TestEnv.Field<Thread>(fm, "trd").IsAlive, 60000));
            });
            EachGoodsMarked(ids, "光速關窗商品", null);
        }

        /// <summary>Every result of a run to 演示店铺A lands on its own goods row, grid row and, while fm is open, list row, whether the item went out or not.</summary>
        void EachGoodsMarked(string[] ids, string name, issue_Goods fm)
        {
            for (int r = 0; r < ids.Length; r++)
            {
                var held = Items(220001, name + (r + 1));
                string result = Row(ids[r])["issue_result"].ToString();
                if (held.Count == 1)
                {
                    string item = held[0].ItemId.ToString();
                    Assert.Equal(new[] { "1", item }, new[] { Row(ids[r])["issue_state"].ToString(), result });
                    Assert.True(TestEnv.Pump(() => GridRow(ids[r]).Cells[7].Value.ToString() == item));
                    if (fm != null) Assert.Equal("演示店铺A:发布成功，商品已下架，商品ID:" + item, Status(fm, r));
                }
                else
                {
                    Assert.Empty(held);
                    Assert.StartsWith("发布失败，原因：", result);
                    Assert.True(TestEnv.Pump(() => GridRow(ids[r]).Cells[7].Value.ToString() == result));
                    if (fm != null) Assert.EndsWith(result, Status(fm, r));
                }
            }
        }

        [Fact]
        public void LieBian_RepostsUnderKeywordTitlesInTraditionalChinese()
        {
            Helper.SaveValue("txt_lbnum", "1");
            Helper.SaveValue("txt_goodskeywords", "发\r\n丝");
            Helper.SaveValue("txt_MustKeywords", "爆款");
            var fm = Open(Goods("裂变测试原商品", "30", "2002", ""));
            Publish(fm, "演示店铺A");
            Assert.Single(Items(220001, "裂變測試原商品"));
            var lb = TestEnv.Shopee.Items.Single(i => i.Shopid == 220001 && i.Name.Contains("爆款"));
            // every keyword can be picked, the last one too
            Assert.Contains("發", lb.Name);
            Assert.Contains("絲", lb.Name);
            Assert.True(lb.Name.Length >= 25 && lb.Name.Length <= 60);
            Assert.Contains("（裂变）", Status(fm, 0));
        }

        [Fact]
        public void ShopGroup_ListsAndPublishesToOnlyTheShopsOfTheGroup()
        {
            string gid = SQLiteHelper.ExecuteSql("insert into Dp_Group(FenZu_Name,save_time) values('发布测试组',@t);select last_insert_rowid();",
                new List<SQLiteParameter> { new SQLiteParameter("@t", DateTime.Now.ToString()) }, Helper.GetValue("FenZuDb")).ToString();
            var dp = new List<SQLiteParameter> { new SQLiteParameter("@g", gid) };
            SQLiteHelper.ExecuteSql("update Dp_Info set GroupId=@g where Dp_id='220002'", dp, Helper.GetValue("Dp_DbName"));
            try
            {
                var fm = Open(Goods("分组测试商品", "30", "2002", ""));
                TestEnv.Find<ComboBox>(fm, "cb_dpinfozu").SelectedItem = "发布测试组";
                Assert.Equal(new[] { "全部店铺", "演示店铺B" }, TestEnv.Find<ComboBox>(fm, "cb_dpInfo").Items.Cast<string>());
                Publish(fm, "全部店铺");
                Assert.Single(Items(220002, "分組測試商品"));
                Assert.Empty(Items(220001, "分組測試商品"));
            }
            finally
            {
                SQLiteHelper.ExecuteSql("update Dp_Info set GroupId='' where GroupId=@g", dp, Helper.GetValue("Dp_DbName"));
                SQLiteHelper.ExecuteSql("delete from Dp_Group where id=@g", dp, Helper.GetValue("FenZuDb"));
            }
        }
    

        [Fact]
        public void RandomOrder_WritesEachResultOnItsOwnGoodsRow()
        {
            string[] ids = Enumerable.Range(1, 5).Select(n => Goods("随机顺序测试商品" + n, "30", "2002", "")).ToArray();
            var fm = Open(ids);
            TestEnv.Find<CheckBox>(fm, "cb_Suiji").Checked = true;   // 发布顺序随机模式
            Publish(fm, "全部店铺");
            string info = TestEnv.Find<TextBox>(fm, "txt_ShowInfo").Text;
            for (int r = 0; r < ids.Length; r++)
            {
                string name = "隨機順序測試商品" + (r + 1);
                Assert.Contains("第" + (r + 1) + "行 店铺：演示店铺A 发布成功，商品已下架，商品ID: " + Items(220001, name).Single().ItemId + "\r\n", info);
                Assert.Equal("演示店铺B:发布成功，商品已下架，商品ID:" + Items(220002, name).Single().ItemId, Status(fm, r));   // the replay
            }

            Helper.SaveValue("cb_KuaiSuUp", "1");   // fast mode
            ids = Enumerable.Range(1, 5).Select(n => Goods("随机光速测试商品" + n, "30", "2002", "")).ToArray();
            fm = Open(ids);
            TestEnv.Find<CheckBox>(fm, "cb_Suiji").Checked = true;
            Publish(fm, "演示店铺A");
            for (int r = 0; r < ids.Length; r++)
                Assert.Equal("演示店铺A:发布成功，商品已下架，商品ID:" + Items(220001, "隨機光速測試商品" + (r + 1)).Single().ItemId, Status(fm, r));
        }

        [Fact]
        public void BarInTheDescription_StillReachesTheSecondShop()
        {
            var fm = Open(Goods("竖线测试短裙|半身裙", "45", "2002", ""));
            Publish(fm, "全部店铺");
            var b = TestEnv.Shopee.Items.Single(i => i.Shopid == 220002 && i.Description.EndsWith("|半身裙，商品描述"));
            Assert.Equal("演示店铺B:发布成功，商品已下架，商品ID:" + b.ItemId, Status(fm, 0));
        }
    }
}
