using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using LannoVik;
using LannoVik.common;
using LannoVik.Model.MoGuJie;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>
    /// 批量管理商品 (Guanli_Goods) and 限时折扣 (XianShiZheKou), opened as Form1 opens them, against the Shopee stand-in
    /// holding items made here with item/add.
    /// </summary>
    public class ShopGoodsTests
    {
        const string Shop = "220001";
        const long Campaign = 1000001;
        static HttpListener pictures;
        static byte[] png;
        static readonly string PicBase = "http://127.0.0.1:" + (TestEnv.PortBase + 30) + "/";
        static string uploaded;

        public ShopGoodsTests()
        {
            TestEnv.Init();
            Helper.SaveValue("shop_id", Shop);
            Helper.SaveValue("xgshuliang", "");
            GlobalParams.softtype = "0";
            StartPictures();
            ClearShop();
        }

        // ---- the picture server: /img/<n>.png at once, /slow/<n>.png after 300 ms ----
        static void StartPictures()
        {
            if (pictures != null) return;
            using (var bmp = new Bitmap(8, 8))
            using (var ms = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Orange);
                bmp.Save(ms, ImageFormat.Png);
                png = ms.ToArray();
            }
            pictures = new HttpListener();
            pictures.Prefixes.Add(PicBase);
            pictures.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    try { ctx = pictures.GetContext(); } catch { return; }
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        if (ctx.Request.Url.AbsolutePath.StartsWith("/slow/")) Thread.Sleep(300);
                        ctx.Response.ContentType = "image/png";
                        ctx.Response.ContentLength64 = png.Length;
                        ctx.Response.OutputStream.Write(png, 0, png.Length);
                        ctx.Response.Close();
                    });
                }
            }) { IsBackground = true }.Start();
        }

        // ---- signed requests to the stand-in, as the program signs them ----
        static JObject Api(string endpoint, JObject q)
        {
            string url = "https://partner.shopeemobile.com/api/v1/" + endpoint;
            q["partner_id"] = 100001;
            q["shopid"] = long.Parse(Shop);
            q["timestamp"] = long.Parse(Helper.GetTimeStamp());
            string body = q.ToString(Newtonsoft.Json.Formatting.None);
            return JObject.Parse(HttpHelper.post_shopee(url, shopeeApi.sha256_HMAC(url + "|" + body, "standin-partner-key-0001"), body));
        }

        static void ClearShop()
        {
            foreach (var it in TestEnv.Shopee.Items.Where(i => i.Shopid.ToString() == Shop))
                Api("item/delete", new JObject { ["item_id"] = it.ItemId });
        }

        static string Picture()
        {
            if (uploaded == null)
                uploaded = (string)Api("image/upload", new JObject { ["images"] = new JArray(PicBase + "img/1.png") })["images"][0]["shopee_image_url"];
            return uploaded;
        }

        static long AddItem(string name, double price, int stock = 10, string image = null, bool variations = false)
        {
            var q = new JObject
            {
                ["category_id"] = 2002, ["name"] = name, ["description"] = name + "的描述", ["price"] = price, ["stock"] = stock,
                ["weight"] = 0.5, ["images"] = new JArray(new JObject { ["url"] = image ?? Picture() }),
                ["logistics"] = new JArray(new JObject { ["logistic_id"] = 30001, ["enabled"] = true }),
            };
            if (variations)
                q["variations"] = new JArray(new JObject { ["name"] = "红色", ["price"] = price, ["stock"] = stock },
                                             new JObject { ["name"] = "蓝色", ["price"] = price, ["stock"] = stock });
            JObject r = Api("item/add", q);
            Assert.True(r["item_id"] != null, r.ToString());
            return (long)r["item_id"];
        }

        static void Unlist(long id, bool unlist) =>
            Api("items/unlist", new JObject { ["items"] = new JArray(new JObject { ["item_id"] = id, ["unlist"] = unlist }) });

        static ShopeeApi.Item Item(long id) => TestEnv.Shopee.Items.FirstOrDefault(i => i.ItemId == id);

        static ShopeeApi.Discount Discount() => TestEnv.Shopee.Discounts.Single(d => d.DiscountId == Campaign);

        static List<UserControl2> Tiles(Form f) => TestEnv.Find<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls.OfType<UserControl2>().ToList();

        static List<string> Ids(Form f) => Tiles(f).Select(t => ((GoodsDataItem)t.Tag).itemId).ToList();

        static void Click(Form f, string button) => TestEnv.Find<Button>(f, button).PerformClick();

        static void Check(Form f, params long[] ids)
        {
            foreach (var t in Tiles(f)) if (ids.Contains(long.Parse(((GoodsDataItem)t.Tag).itemId))) t.isChanged = true;
        }

        // ---- 批量管理商品 ----
        /// <summary>Opens the form from Form1, as the user does.</summary>
        static Guanli_Goods OpenGuanli()
        {
            var main = new Form1();
            main.Show();
            main.btn_Guanli.PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<Guanli_Goods>().Last();
        }

        /// <summary>加载商品 with the given view, pages and filters; waits until the load button is enabled again.</summary>
        static List<string> Load(Guanli_Goods f, bool onSale, string page1 = "1", string page2 = "2", string key = null, string price1 = null, string price2 = null)
        {
            TestEnv.Find<RadioButton>(f, onSale ? "rb_Chushou" : "rb_Xiajia").Checked = true;
            TestEnv.Find<TextBox>(f, "tb_yeShu1").Text = page1;
            TestEnv.Find<TextBox>(f, "tb_yeShu2").Text = page2;
            TestEnv.Find<CheckBox>(f, "cb_BiaoTi_key").Checked = key != null;
            TestEnv.Find<TextBox>(f, "txt_key").Text = key ?? "";
            TestEnv.Find<CheckBox>(f, "cb_jiagejiazai").Checked = price1 != null;
            TestEnv.Find<TextBox>(f, "txt_jiage1").Text = price1 ?? "";
            TestEnv.Find<TextBox>(f, "txt_jiage2").Text = price2 ?? "";
            Button load = TestEnv.Find<Button>(f, "btn_Jiazai");
            return TestEnv.CloseDialogs(() =>
            {
                load.PerformClick();
                Assert.True(TestEnv.Pump(() => load.Enabled, 20000), "the load did not finish");
            });
        }

        /// <summary>
        /// 批量处理 with the chosen action, answering its question with Yes; waits for that many log lines, or with 0 for
        /// the one message box it shows instead.
        /// </summary>
        static List<string> Chuli(Guanli_Goods f, string action, int lines)
        {
            TestEnv.Find<RadioButton>(f, action).Checked = true;
            TextBox info = TestEnv.Find<TextBox>(f, "txt_info");
            info.Text = "";
            int dialogs = 0;
            return TestEnv.CloseDialogs(() =>
            {
                Click(f, "btn_Chuli");
                Assert.True(TestEnv.Pump(() => lines == 0 ? dialogs > 0 : info.Lines.Count(l => l != "") >= lines, 10000));
            }, d => { dialogs++; return false; }, DialogResult.Yes);
        }

        [Fact]
        public void Guanli_LoadsOnSaleAndDelistedItems_ByPage_Keyword_AndPrice()
        {
            // 26 items: page 1 holds the first 24 (by item id), page 2 the other two
            var ids = new List<long>();
            for (int i = 1; i <= 26; i++)
                ids.Add(AddItem("收纳盒" + i.ToString("00") + (i % 5 == 0 ? " 加厚款" : ""), 10 * i));
            Unlist(ids[2], true);
            Unlist(ids[25], true);
            var f = OpenGuanli();

            Assert.Empty(Load(f, true));
            var onSale = ids.Where((id, i) => i != 2 && i != 25).Select(id => id.ToString()).ToList();
            Assert.Equal(onSale, Ids(f));
            Assert.Equal("(1)收纳盒01", Tiles(f)[0].Text);
            Assert.All(Tiles(f), t => Assert.NotNull(t.Image));
            Assert.True(TestEnv.Find<RadioButton>(f, "rb_PL_Xiajia").Checked);
            Assert.False(TestEnv.Find<RadioButton>(f, "rb_PL_Shangjia").Enabled);

            Load(f, true, "2", "2");
            Assert.Equal(new[] { ids[24].ToString() }, Ids(f));

            Load(f, false);
            Assert.Equal(new[] { ids[2].ToString(), ids[25].ToString() }, Ids(f));
            Assert.True(TestEnv.Find<RadioButton>(f, "rb_PL_Shangjia").Checked);

            Load(f, true, key: "加厚");
            Assert.Equal(new[] { 4, 9, 14, 19, 24 }.Select(i => ids[i].ToString()), Ids(f));

            Load(f, true, price1: "95", price2: "130");
            Assert.Equal(new[] { 9, 10, 11, 12 }.Select(i => ids[i].ToString()), Ids(f));

            // the window's controls follow its size
            var panel = TestEnv.Find<FlowLayoutPanel>(f, "flowLayoutPanel1");
            int width = panel.Width;
            f.ClientSize = new Size(f.ClientSize.Width * 2, f.ClientSize.Height);
            Application.DoEvents();
            Assert.InRange(panel.Width, width * 2 - 2, width * 2 + 2);
            f.Dispose();
        }

        [Fact]
        public void Guanli_Load_WrongPagesOrFilters_OrNothingMatching_ShowTheMessage()
        {
            AddItem("收纳袋", 30);
            var f = OpenGuanli();
            Assert.Contains("请填写正确的页码", Assert.Single(Load(f, true, "1", "5")));
            Assert.Contains("请填写正确的页码", Assert.Single(Load(f, true, "3", "2")));
            Assert.Contains("关键字不能为空", Assert.Single(Load(f, true, key: " ")));
            Assert.Contains("价格不能为空", Assert.Single(Load(f, true, price1: "10", price2: "")));
            Assert.Contains("价格填写有误", Assert.Single(Load(f, true, price1: "50", price2: "10")));
            Assert.Contains("未能筛选到", Assert.Single(Load(f, true, key: "衣架")));
            Assert.Empty(Tiles(f));
            Assert.Empty(Load(f, true, price1: "30", price2: "30"));
            Assert.Single(Tiles(f));
            // 没有图片的商品照样列出
            Item(AddItem("收纳筐", 40)).Images.Clear();
            Assert.Empty(Load(f, true));
            Assert.Equal(2, Tiles(f).Count);
            // Shopee 连不上：提示出错，加载按钮恢复
            string host = Helper.GetValue("ShopeeApiHost");
            Helper.SaveValue("ShopeeApiHost", "http://127.0.0.1:" + (TestEnv.PortBase + 31) + "/");
            try { Assert.Single(Load(f, true)); }
            finally { Helper.SaveValue("ShopeeApiHost", host); }
            f.Dispose();
        }

        [Fact]
        public void Guanli_ListsDelistsAndDeletesTheCheckedItems()
        {
            long a = AddItem("置物架A", 50), b = AddItem("置物架B", 60), c = AddItem("置物架C", 70), d = AddItem("置物架D", 80);
            Unlist(d, true);
            var f = OpenGuanli();
            Load(f, true);
            Assert.Equal(new[] { a, b, c }.Select(x => x.ToString()), Ids(f));
            // the bulk actions may touch the tiles only on the UI thread, as a debugger checks
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                // nothing checked: the message, and nothing changes
                var texts = Chuli(f, "rb_PL_Xiajia", 0);
                Assert.Contains(texts, t => t.Contains("您尚未选择任何商品"));
                Assert.All(new[] { a, b, c }, x => Assert.Equal("NORMAL", Item(x).Status));

                Check(f, a, b);
                Chuli(f, "rb_PL_Xiajia", 2);
                Assert.Equal("UNLIST", Item(a).Status);
                Assert.Equal("UNLIST", Item(b).Status);
                Assert.Equal("NORMAL", Item(c).Status);
                Assert.Contains("商品：" + a + "已下架", TestEnv.Find<TextBox>(f, "txt_info").Text);
                Assert.All(Tiles(f).Take(2), t => Assert.False(t.Enabled || t.isChanged));

                Load(f, false);
                Assert.Equal(new[] { a, b, d }.Select(x => x.ToString()), Ids(f));
                Check(f, a, d);
                // Shopee cannot be reached: each item's failure, and both stay checked for another try
                string host = Helper.GetValue("ShopeeApiHost");
                Helper.SaveValue("ShopeeApiHost", "http://127.0.0.1:" + (TestEnv.PortBase + 31) + "/");
                try { Chuli(f, "rb_PL_Shangjia", 2); }
                finally { Helper.SaveValue("ShopeeApiHost", host); }
                Assert.Contains("商品：" + a + "上架失败", TestEnv.Find<TextBox>(f, "txt_info").Text);
                Assert.Equal("UNLIST", Item(a).Status);
                Assert.Equal(2, Tiles(f).Count(t => t.Enabled && t.isChanged));
                Chuli(f, "rb_PL_Shangjia", 2);
                Assert.Equal("NORMAL", Item(a).Status);
                Assert.Equal("NORMAL", Item(d).Status);
                Assert.Equal("UNLIST", Item(b).Status);
                Assert.Contains("商品：" + d + "已上架", TestEnv.Find<TextBox>(f, "txt_info").Text);

                Check(f, b);
                Chuli(f, "rb_PL_Shanchu", 1);
                Assert.Null(Item(b));
                Assert.Contains("商品：" + b + "已删除", TestEnv.Find<TextBox>(f, "txt_info").Text);
                Assert.Equal(3, TestEnv.Shopee.Items.Count(i => i.Shopid.ToString() == Shop));

                // a shop whose authorisation is gone: the message, nothing is sent
                Helper.SaveValue("shop_id", "");
                Check(f, a);
                texts = Chuli(f, "rb_PL_Shanchu", 0);
                Assert.Contains(texts, t => t.Contains("店铺授权已失效"));
                Assert.NotNull(Item(a));
                Helper.SaveValue("shop_id", Shop);
            }
            finally { Control.CheckForIllegalCrossThreadCalls = false; }
            f.Dispose();
        }

        [Fact]
        public void Guanli_LoadsEveryTile_OfAShopOfMoreThan64Items()
        {
            // one connection a picture, 64 to a host: each download has to be released
            var ids = Enumerable.Range(1, 70).Select(i => AddItem("挂钩" + i, 5 + i).ToString()).ToList();
            var f = OpenGuanli();
            Assert.Empty(Load(f, true, "1", "3"));
            Assert.Equal(ids, Ids(f));
            Assert.All(Tiles(f), t => Assert.Equal(Color.Orange.ToArgb(), ((Bitmap)t.Image).GetPixel(4, 4).ToArgb()));
            f.Dispose();
        }

        [Fact]
        public void Guanli_StopLoading_EndsTheLoadBeforeTheNextTile_AndALoadAfterItShowsEachItemOnce()
        {
            for (int i = 1; i <= 6; i++) AddItem("慢图商品" + i, 20 + i, image: PicBase + "slow/" + i + ".png");
            var f = OpenGuanli();
            Button load = TestEnv.Find<Button>(f, "btn_Jiazai");
            TestEnv.Find<RadioButton>(f, "rb_Chushou").Checked = true;
            load.PerformClick();
            Assert.True(TestEnv.Pump(() => Tiles(f).Count >= 1));
            Assert.False(load.Enabled);
            Click(f, "btn_stopJiazai");
            Assert.True(load.Enabled);
            TestEnv.Pump(() => false, 700);   // the tile being fetched when stopped may still come
            int shown = Tiles(f).Count;
            TestEnv.Pump(() => false, 1000);
            Assert.Equal(shown, Tiles(f).Count);
            Assert.True(shown < 6, shown + " tiles");

            // stopped and loaded again at once: the stopped loader adds nothing to the new load
            load.PerformClick();
            Assert.True(TestEnv.Pump(() => Tiles(f).Count >= 1));
            Click(f, "btn_stopJiazai");
            load.PerformClick();
            Assert.True(TestEnv.Pump(() => load.Enabled && Tiles(f).Count >= 6, 20000));
            TestEnv.Pump(() => false, 1000);
            Assert.Equal(6, Ids(f).Distinct().Count());
            Assert.Equal(6, Tiles(f).Count);
            f.Dispose();
        }

        // ---- 限时折扣 ----
        static XianShiZheKou OpenZheKou()
        {
            var main = new Form1();
            main.Show();
            main.btn_Zhekou.PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<XianShiZheKou>().Last();
        }

        /// <summary>
        /// 加载商品 of the campaign (in it, or not yet discounted: a hidden choice), waiting until the load button is enabled
        /// again, then 加载活动, which picks the bulk action that fits (remove, or the hidden add). The four radio buttons
        /// are one group, so the action is chosen after the load.
        /// </summary>
        static List<string> LoadCampaignGoods(XianShiZheKou f, bool inCampaign)
        {
            TestEnv.Find<RadioButton>(f, inCampaign ? "rb_dazhezhong" : "rb_weidazhe").Checked = true;
            Button load = TestEnv.Find<Button>(f, "btn_Jiazaishangpin");
            var texts = TestEnv.CloseDialogs(() =>
            {
                load.PerformClick();
                Assert.True(TestEnv.Pump(() => load.Enabled, 20000), "the load did not finish");
            });
            Click(f, "btn_jiazai");
            return texts;
        }

        /// <summary>批量设置 on the checked tiles, answering its question with Yes.</summary>
        static List<string> PiLiangSheZhi(XianShiZheKou f) =>
            TestEnv.CloseDialogs(() => Click(f, "button3"), answer: DialogResult.Yes);

        [Fact]
        public void ZheKou_LoadsTheRunningCampaign_AddsCheckedItemsAtTheRate_AndRemovesThem()
        {
            Helper.SaveValue("xgshuliang", "5");
            long a = AddItem("保温杯A", 100, stock: 3), b = AddItem("保温杯B", 120), c = AddItem("保温杯C", 200, variations: true);
            var f = OpenZheKou();
            ComboBox box = TestEnv.Find<ComboBox>(f, "zhekoubox");
            Assert.Equal("演示限时折扣|1000001|1", box.Text);

            // the campaign holds nothing yet
            var texts = LoadCampaignGoods(f, true);
            Assert.Contains(texts, t => t.Contains("未能筛选到"));
            Assert.Empty(Tiles(f));

            // the items in no campaign; add two of them at 9.5 (95 %)
            texts = LoadCampaignGoods(f, false);
            Assert.Empty(texts);
            Assert.Equal(new[] { a, b, c }.Select(x => x.ToString()), Ids(f));
            Assert.True(TestEnv.Find<RadioButton>(f, "rbpiliangdazhe").Checked);
            Check(f, a, c);
            Assert.Contains("确定要立即批量添加这些商品吗", Assert.Single(PiLiangSheZhi(f)));
            var added = Discount().Items;
            Assert.Equal(new[] { a, c }, added.Select(x => x.ItemId));
            Assert.Equal(95, added[0].ItemPromotionPrice.Value, 3);
            Assert.Equal(3, added[0].PurchaseLimit);   // the setting 5, capped at the stock
            Assert.Equal(Item(c).Variations.Select(v => v.VariationId), added[1].VariationPromotionPrices.Keys);
            Assert.All(added[1].VariationPromotionPrices.Values, p => Assert.Equal(190, p, 3));
            Assert.Equal(5, added[1].PurchaseLimit);
            Assert.Contains("商品：" + c + "已添加", TestEnv.Find<TextBox>(f, "txtLoadJd").Text);
            // at 10 (no discount) the add is refused: its failure, and the item stays checked
            LoadCampaignGoods(f, false);
            Check(f, b);
            TestEnv.Find<TextBox>(f, "txt_zhekoujiage").Text = "10";
            PiLiangSheZhi(f);
            Assert.Contains("商品：" + b + "添加失败", TestEnv.Find<TextBox>(f, "txtLoadJd").Text);
            Assert.True(Assert.Single(Tiles(f)).isChanged);
            Assert.Equal(new[] { a, c }, Discount().Items.Select(x => x.ItemId));

            // the campaign's items; remove one
            LoadCampaignGoods(f, true);
            Assert.Equal(new[] { a, c }.Select(x => x.ToString()), Ids(f));
            Assert.True(TestEnv.Find<RadioButton>(f, "rbpiliangyichu").Checked);
            Check(f, a);
            Assert.Contains("确定要立即批量移出这些商品吗", Assert.Single(PiLiangSheZhi(f)));
            Assert.Equal(new[] { c }, Discount().Items.Select(x => x.ItemId));
            Assert.Contains("商品：" + a + "已移出", TestEnv.Find<TextBox>(f, "txtLoadJd").Text);

            // nothing checked: the message
            texts = PiLiangSheZhi(f);
            Assert.Contains(texts, t => t.Contains("您尚未选择任何商品"));
            Assert.Equal(new[] { c }, Discount().Items.Select(x => x.ItemId));
            Helper.SaveValue("xgshuliang", "");
            f.Dispose();
        }

        [Fact]
        public void ZheKou_StopLoading_PausesTheLoad_NoGoesOn_YesLeavesItStopped()
        {
            for (int i = 1; i <= 5; i++)
            {
                long id = AddItem("慢图水杯" + i, 50, image: PicBase + "slow/" + i + ".png");
                Api("discount/items/add", new JObject { ["discount_id"] = Campaign, ["items"] = new JArray(new JObject { ["item_id"] = id, ["item_promotion_price"] = 40, ["purchase_limit"] = 1 }) });
            }
            var f = OpenZheKou();
            Button load = TestEnv.Find<Button>(f, "btn_Jiazaishangpin");

            load.PerformClick();
            Assert.True(TestEnv.Pump(() => Tiles(f).Count >= 1));
            var texts = TestEnv.CloseDialogs(() => Click(f, "button2"), answer: DialogResult.No);
            Assert.Contains(texts, t => t.Contains("是否停止加载"));
            Assert.True(TestEnv.Pump(() => load.Enabled && Tiles(f).Count == 5));

            load.PerformClick();
            Assert.True(TestEnv.Pump(() => Tiles(f).Count >= 1));
            texts = TestEnv.CloseDialogs(() => Click(f, "button2"), answer: DialogResult.Yes);
            Assert.Contains(texts, t => t.Contains("是否停止加载"));
            Assert.True(load.Enabled);
            TestEnv.Pump(() => false, 700);
            int shown = Tiles(f).Count;
            TestEnv.Pump(() => false, 1000);
            Assert.Equal(shown, Tiles(f).Count);
            Assert.True(shown < 5, shown + " tiles");

            // a new load shows every item once: the stopped loader adds nothing more
            load.PerformClick();
            Assert.True(TestEnv.Pump(() => load.Enabled && Tiles(f).Count == 5));
            TestEnv.Pump(() => false, 500);
            Assert.Equal(5, Tiles(f).Count);
            f.Dispose();
        }

        [Fact]
        public void ZheKou_LoadGoods_WhenTheShopeeHostCannotBeReached_ShowsTheErrorAndCanLoadAgain()
        {
            var f = OpenZheKou();
            string host = Helper.GetValue("ShopeeApiHost");
            Helper.SaveValue("ShopeeApiHost", "http://127.0.0.1:" + (TestEnv.PortBase + 31) + "/");
            try
            {
                Button load = TestEnv.Find<Button>(f, "btn_Jiazaishangpin");
                var texts = TestEnv.CloseDialogs(() =>
                {
                    load.PerformClick();
                    Assert.True(TestEnv.Pump(() => load.Enabled));
                });
                Assert.Single(texts);
                Assert.Empty(Tiles(f));
            }
            finally { Helper.SaveValue("ShopeeApiHost", host); }
            f.Dispose();
        }

        [Fact]
        public void ZheKou_CreateCampaign_OpensTheSellerPageInTheBrowser()
        {
            // a stand-in xdg-open first on PATH records the address it is asked to open
            string bin = Path.Combine(TestEnv.Dir, "fakebin"), log = Path.Combine(TestEnv.Dir, "xdg-open.log");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + log + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                var f = OpenZheKou();
                Click(f, "btn_chuangjianhuodong");
                Assert.True(TestEnv.Pump(() => File.Exists(log) && File.ReadAllText(log).Trim() != ""));
                Assert.Equal("https://seller.shopee.tw/portal/marketing/discount/create", File.ReadAllText(log).Trim());
                f.Dispose();
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }
    }
}
