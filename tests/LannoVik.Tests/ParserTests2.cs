using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using PTTools;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>
    /// PTTools 解析类（拼多多、天猫、17网、571、考拉、vvic）：各用为其做的小页面走 Get_ItemInfo
    /// </summary>
    public class ParserTests2
    {
        const string FG2 = "*M*-*FG2*";
        const string FG3 = "*M*-*FG3*";

        public ParserTests2() { TestEnv.Init(); }

        static string Data(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location), "data", "parsers2", name), Encoding.UTF8);
        }

        static string Row(params string[] fields) { return string.Join(FG3, fields) + FG2; }

        static string List(params string[] items) { return string.Join(FG2, items); }

        /// <summary>internal 的解析类经接口调用</summary>
        static I_PtTools Tool(string name)
        {
            return (I_PtTools)Activator.CreateInstance(typeof(I_PtTools).Assembly.GetType("PTTools." + name, true));
        }

        // ---------- PddTools：JSON + FG2 + 页面脚本 ----------

        [Fact]
        public void Pdd_JsonAndScript_GivesFieldsAndSkuRows()
        {
            var d = new PddTools().Get_ItemInfo(Data("pdd.txt"), 1, 1, 1);

            Assert.Equal("9813", d["pdd商品分类ID"]);
            Assert.Equal(List("材质:棉", "风格:简约"), d["商品属性"]);
            Assert.Equal("拼多多测试T恤", d["商品标题"]);
            Assert.Equal("夏季短袖", d["商品描述"]);
            Assert.Equal("1001", d["商品货号"]);
            Assert.Equal("https://img.pddpic.com/main.jpeg", d["商品主图"]);
            Assert.Equal("19.90", d["商品价格"]);
            Assert.Equal("39.90", d["商品市场价"]);
            Assert.Equal("25.90", d["商品单买价"]);
            // gallery 先倒序
            Assert.Equal(List("https://img.pddpic.com/l2.jpeg", "https://img.pddpic.com/l1.jpeg"), d["商品轮播图"]);
            Assert.Equal(List("https://img.pddpic.com/d2.jpeg", "https://img.pddpic.com/d1.jpeg"), d["商品详情图"]);
            string red = "https://img.pddpic.com/red.jpeg";
            // 没有 thumb_url 的规格图片列为 "--"，仍是 9 列
            Assert.Equal(Row("11", "红色", "M", red, "19.90", "25.90", "10", "1001", "1") + "\r\n"
                + Row("12", "红色", "L", red, "20.90", "26.90", "5", "1001", "1") + "\r\n"
                + Row("13", "蓝色", "M", "--", "19.90", "25.90", "0", "1001", "1") + "\r\n", d["商品SKU图构造"]);
            Assert.Equal(List("红色" + FG3 + red, "蓝色" + FG3 + "--"), d["颜色"]);
            Assert.Equal(List("M", "L"), d["尺码"]);
            // 值为 null 的字段（不用的键、规格的 thumb_url）与空值一样
            var nulls = new PddTools().Get_ItemInfo(Data("pdd.txt").Replace("{\"goods_id\":1001,", "{\"goods_id\":1001,\"hd_url\":null,").Replace("\"thumb_url\":\"\"", "\"thumb_url\":null"), 1, 1, 1);
            Assert.Equal(d["商品SKU图构造"], nulls["商品SKU图构造"]);
        }

        [Fact]
        public void Pdd_IpLimited_ReturnsOnlyScriptFields()
        {
            string page = Data("pdd.txt");
            page = "IP受限，请换IP后继续采集" + page.Substring(page.IndexOf(FG2));
            var d = new PddTools().Get_ItemInfo(page, 1, 1, 1);

            Assert.Equal(new[] { "pdd商品分类ID", "商品属性" }, d.Keys);
            Assert.Equal("9813", d["pdd商品分类ID"]);
        }

        // ---------- PddTools1：页面 window.rawData ----------

        [Fact]
        public void Pdd1_RawData_GivesFieldsAndSkuRows()
        {
            var d = new PddTools1().Get_ItemInfo(Data("pdd1.html"), 1, 1, 1);

            Assert.Equal("拼多多测试袜子", d["商品标题"]);
            Assert.Equal("纯棉袜子", d["商品描述"]);
            Assert.Equal("2001", d["商品货号"]);
            Assert.Equal("9814", d["pdd商品分类ID"]);
            Assert.Equal(List("http://img.pddpic.com/t1.jpeg", "https://img.pddpic.com/t2.jpeg"), d["商品主图"]);
            Assert.Equal("http://img.pddpic.com/v1.jpeg", d["商品轮播图"]);
            Assert.Equal(List("http://img.pddpic.com/d1.jpeg", "http://img.pddpic.com/d2.jpeg"), d["商品详情图"]);
            Assert.Equal("9.90", d["商品价格"]);
            Assert.Equal("12.90", d["商品单买价"]);
            Assert.Equal("19.90", d["商品市场价"]);
            // 属性与其他解析类一样以 FG2 分隔（上架时按 split_str1 拆）
            Assert.Equal(List("材质:棉", "风格:简约"), d["商品属性"]);
            string white = "http://img.pddpic.com/white.jpeg", black = "https://img.pddpic.com/black.jpeg";
            Assert.Equal(Row("301", "白色", "S", white, "9.90", "12.90", "100", "2001", "1") + "\r\n"
                + Row("302", "白色", "M", white, "10.90", "13.90", "50", "2001", "1") + "\r\n"
                + Row("303", "黑色", "S", black, "9.90", "12.90", "0", "2001", "1") + "\r\n", d["商品SKU图构造"]);
            Assert.Equal(List("白色" + FG3 + white, "黑色" + FG3 + black), d["颜色"]);
            Assert.Equal(List("S", "M"), d["尺码"]);
            // 尺码也各有缩略图时，每个颜色仍配它自己规格的图
            d = new PddTools1().Get_ItemInfo(Data("pdd1.html").Replace("\"302\",\"thumbUrl\":\"//img.pddpic.com/white.jpeg", "\"302\",\"thumbUrl\":\"//img.pddpic.com/white_m.jpeg"), 1, 1, 1);
            Assert.Equal(List("白色" + FG3 + white, "黑色" + FG3 + black), d["颜色"]);
            // 某个规格的缩略图为 null：解析中断，不给缺字段的商品
            Assert.Empty(new PddTools1().Get_ItemInfo(Data("pdd1.html").Replace("\"302\",\"thumbUrl\":\"//img.pddpic.com/white.jpeg\"", "\"302\",\"thumbUrl\":null"), 1, 1, 1));
        }

        [Fact]
        public void Pdd1_SingleSpec_SizeIsDashAndNoSizeList()
        {
            var d = new PddTools1().Get_ItemInfo(Data("pdd1_nosize.html"), 1, 1, 1);

            string green = "https://img.pddpic.com/green.jpeg", pink = "https://img.pddpic.com/pink.jpeg";
            Assert.Equal(Row("401", "绿色", "--", green, "5.00", "6.00", "20", "2002", "1") + "\r\n"
                + Row("402", "粉色", "--", pink, "5.50", "6.50", "30", "2002", "1") + "\r\n", d["商品SKU图构造"]);
            Assert.Equal(List("绿色" + FG3 + green, "粉色" + FG3 + pink), d["颜色"]);
            Assert.False(d.ContainsKey("尺码"));
            Assert.False(d.ContainsKey("商品属性"));
        }

        // ---------- TianMaoTools：天猫详情页 ----------

        [Fact]
        public void TianMao_Page_GivesFieldsAndDetailImages()
        {
            using (var server = new PageServer(TestEnv.PortBase + 12))
            {
                string page = Data("tmall.html").Replace("{PORT}", (TestEnv.PortBase + 12).ToString());
                // 价格、库存与规格行来自 detailskip.taobao.com 的回复（原价、库存、促销价）
                string red = ";1627207:28341;20509:28315;", redL = ";1627207:28341;20509:28316;", blue = ";1627207:28338;20509:28315;";
                TestEnv.Site("https://detailskip.taobao.com/service/getData/1/p2/item/detail/sib.htm",
                    "{\"code\":{\"code\":0,\"message\":\"SUCCESS\"},\"data\":{\"originalPrice\":{\"def\":{\"price\":\"129.00\"},\"" + red + "\":{\"price\":\"129.00\"},\"" + redL +
                    "\":{\"price\":\"129.00\"},\"" + blue + "\":{\"price\":\"139.00\"}},\"dynStock\":{\"sku\":{\"" + red + "\":{\"stock\":10},\"" + redL + "\":{\"stock\":8},\"" + blue +
                    "\":{\"stock\":0}},\"stock\":18},\"promotion\":{\"promoData\":{\"def\":[{\"price\":\"99.00\",\"type\":\"x\"}],\"" + red + "\":[{\"price\":\"89.00\",\"type\":\"x\"}],\"" +
                    redL + "\":[{\"price\":\"99.00\",\"type\":\"x\"}],\"" + blue + "\":[{\"price\":\"109.00\",\"type\":\"x\"}]},\"saleDetailMap\":{}}}}", "itemId=600000000001");
                var d = new TianMaoTools().Get_ItemInfo(page, 1, 1, 1);

                Assert.Equal("1", d["商品存在"]);
                Assert.Equal("天猫测试连衣裙", d["商品标题"]);
                Assert.Equal("50010850", d["TaobaoCateID"]);
                Assert.Equal(List("https://img.alicdn.com/bao/a1.jpg", "https://img.alicdn.com/bao/a2.jpg"), d["商品主图"]);
                Assert.Equal(List("红色" + FG3 + "https://img.alicdn.com/bao/red.jpg", "蓝色" + FG3 + "https://img.alicdn.com/bao/blue.jpg"), d["颜色"]);
                Assert.Equal(List("M", "L"), d["尺码"]);
                Assert.Equal(List("风格:韩版", "货号:A1001"), d["商品属性"]);
                Assert.Equal("A1001", d["商品货号"]);
                Assert.Equal("600000000001", d["商品ID"]);
                // 描述页取自页面的 descUrl（本机），占位 gif 去掉，http 换成 https
                Assert.Equal(List("https://img.alicdn.com/imgextra/d1.jpg", "https://img.alicdn.com/imgextra/d2.jpg"), d["商品详情图"]);
                Assert.Equal("99.00", d["商品价格"]);
                Assert.Equal("129.00", d["原价"]);
                Assert.Equal(Row("1627207:28341;20509:28315", "红色", "M", "https://img.alicdn.com/bao/red.jpg", "89.00", "129.00", "10", "600000000001", "1") + "\r\n"
                    + Row("1627207:28341;20509:28316", "红色", "L", "https://img.alicdn.com/bao/red.jpg", "99.00", "129.00", "8", "600000000001", "1") + "\r\n"
                    + Row("1627207:28338;20509:28315", "蓝色", "M", "https://img.alicdn.com/bao/blue.jpg", "109.00", "139.00", "0", "600000000001", "1") + "\r\n", d["商品SKU图构造"]);
                // 第二个带图的销售属性：颜色取第一个，其后的尺码、属性、价格照常
                d = new TianMaoTools().Get_ItemInfo(page.Replace("<ul data-property=\"尺码\"", "<ul data-property=\"款式\" class=\"tm-clear J_TSaleProp tb-img     \">" +
                    "<li data-value=\"5919063:6536025\"><a href=\"#\" style=\"background:url(//img.alicdn.com/bao/long.jpg_40x40q90.jpg) center;\"><span>长款</span></a></li></ul>\n<ul data-property=\"尺码\""), 1, 1, 1);
                Assert.Equal(List("红色" + FG3 + "https://img.alicdn.com/bao/red.jpg", "蓝色" + FG3 + "https://img.alicdn.com/bao/blue.jpg"), d["颜色"]);
                Assert.Equal(List("M", "L"), d["尺码"]);
                Assert.Equal("A1001", d["商品货号"]);
                Assert.Equal("99.00", d["商品价格"]);
                // 没有缩略图列表：解析中断，不给只有标题的商品
                Assert.Empty(new TianMaoTools().Get_ItemInfo(page.Replace("<ul id=\"J_UlThumb\"", "<ul id=\"J_Other\""), 1, 1, 1));
            }
        }

        [Fact]
        public void TianMao_Delisted_ReturnsNotExisting()
        {
            var d = new TianMaoTools().Get_ItemInfo("<html><body><div class=\"sold-out\">此宝贝已下架</div></body></html>", 1, 1, 1);

            Assert.Equal("0", d["商品存在"]);
            Assert.Equal("1", d["此宝贝已下架"]);
            Assert.Equal(2, d.Count);
        }

        // ---------- _17zwdTools ----------

        [Fact]
        public void Zwd17_Page_GivesFieldsAndSkuRows()
        {
            var d = new _17zwdTools().Get_ItemInfo(Data("zwd17.html"), 1, 1, 1);

            Assert.Equal("17网测试卫衣", d["商品标题"]);
            Assert.Equal("", d["商品描述"]);
            Assert.Equal("45.00", d["商品价格"]);
            string a1 = "https://img.17zwd.com/a1.jpg", red = "https://img.17zwd.com/red.jpg";
            Assert.Equal(List(a1, "https://img.17zwd.com/a2.jpg"), d["商品主图"]);
            Assert.Equal(List("https://img.17zwd.com/d1.jpg", "https://img.17zwd.com/d2.jpg"), d["商品详情图"]);
            Assert.Equal(List("面料: 棉", "风格: 休闲"), d["商品属性"]);
            // 没有 img_url 的规格用第一张主图，没有 num 的库存 200
            Assert.Equal(Row("--", "红色", "M", red, "40.00", "45.00", "10", "--", "1")
                + Row("--", "红色", "L", red, "41.00", "46.00", "8", "--", "1")
                + Row("--", "蓝色", "M", a1, "40.00", "45.00", "200", "--", "1"), d["商品SKU图构造"]);
            Assert.Equal(List("红色" + FG3 + red, "蓝色" + FG3 + a1), d["商品颜色"]);
            Assert.Equal(List("M", "L"), d["商品尺码"]);
            // 没有详情图栏：详情图为空，其余照常
            d = new _17zwdTools().Get_ItemInfo(Data("zwd17.html").Replace("details-right-allTB-image-container", "details-right-other"), 1, 1, 1);
            Assert.Equal("", d["商品详情图"]);
            Assert.Equal(List("红色" + FG3 + red, "蓝色" + FG3 + a1), d["商品颜色"]);
        }

        [Fact]
        public void Zwd17_OneProperty_SizeIsJunMa_NoThumbnailsGiveNoMainImage()
        {
            var d = new _17zwdTools().Get_ItemInfo(Data("zwd17_onesize.html"), 1, 1, 1);

            Assert.Equal("20.00", d["商品价格"]);
            // 没有缩略图栏时主图为空（不是前面找到的价格）
            Assert.Equal("", d["商品主图"]);
            Assert.Equal(Row("--", "灰色", "均码", "https://img.17zwd.com/grey.jpg", "18.00", "20.00", "6", "--", "1")
                + Row("--", "米色", "均码", "https://img.17zwd.com/beige.jpg", "18.00", "20.00", "7", "--", "1"), d["商品SKU图构造"]);
            Assert.Equal("均码", d["商品尺码"]);
        }

        // ---------- _571xzTools ----------

        [Fact]
        public void Xz571_Page_GivesFieldsAndSkuRows()
        {
            var d = new _571xzTools().Get_ItemInfo(Data("xz571.html"), 1, 1, 1);

            Assert.Equal("571测试T恤", d["商品标题"]);
            Assert.Equal("K2088", d["商品货号"]);
            Assert.Equal("A区-123", d["档口号"]);
            Assert.Equal("", d["商品描述"]);
            Assert.Equal("32.00", d["商品价格"]);
            Assert.Equal(List("https://img.571xz.com/a1.jpg", "https://img.571xz.com/a2.jpg"), d["商品主图"]);
            Assert.Equal(List("https://img.571xz.com/d1.jpg", "https://img.571xz.com/d2.jpg"), d["商品详情图"]);
            Assert.Equal(List("材质: 棉", "风格: 休闲"), d["商品属性"]);
            string red = "https://img.571xz.com/red.jpg", blue = "https://img.571xz.com/blue.jpg";
            Assert.Equal(Row("--", "红色", "S", red, "32.00", "32.00", "10", "--", "1")
                + Row("--", "红色", "M", red, "33.00", "33.00", "5", "--", "1")
                + Row("--", "蓝色", "S", blue, "32.00", "32.00", "8", "--", "1")
                + Row("--", "蓝色", "M", blue, "33.00", "33.00", "0", "--", "1"), d["商品SKU图构造"]);
            Assert.Equal(List("S", "M"), d["商品尺码"]);
            Assert.Equal(List("红色" + FG3 + red, "蓝色" + FG3 + blue), d["商品颜色"]);
        }

        [Fact]
        public void Xz571_NoSizes_NoSkuRows()
        {
            var d = new _571xzTools().Get_ItemInfo(Data("xz571_nosize.html"), 1, 1, 1);

            Assert.Equal("571测试帽子", d["商品标题"]);
            Assert.Equal("15.00", d["商品价格"]);
            Assert.False(d.ContainsKey("商品SKU图构造"));
            Assert.Equal("", d["商品尺码"]);
            Assert.Equal("", d["商品颜色"]);
        }

        // ---------- kaolaTools ----------

        [Fact]
        public void Kaola_Page_GivesFieldsAndSkuRows()
        {
            var d = Tool("kaolaTools").Get_ItemInfo(Data("kaola.html"), 1, 1, 1);

            Assert.Equal("1", d["商品存在"]);
            Assert.Equal("考拉测试外套", d["商品标题"]);
            Assert.Equal(d["商品标题"], d["商品描述"]);
            Assert.Equal("KL-001", d["商品货号"]);
            Assert.Equal(List("https://haitao.nosdn.com/m1.jpg", "https://haitao.nosdn.com/m2.jpg", "https://haitao.nosdn.com/m3.jpg"), d["商品主图"]);
            Assert.Equal(List("http://haitao.nosdn.com/d1.jpg", "http://haitao.nosdn.com/d2.jpg"), d["商品详情图"]);
            Assert.Equal("199.00", d["商品原价"]);
            Assert.Equal("199.00", d["商品价格"]);
            // 第一个颜色与其他颜色同样只去掉换行（"/n" 不去）
            Assert.Equal(List("藏青/navy", "白色"), d["商品颜色"]);
            Assert.Equal(List("M", "L"), d["商品尺码"]);
            string navy = "http://haitao.nosdn.com/navy.jpg", white = "http://haitao.nosdn.com/white.jpg";
            Assert.Equal(List(navy, white), d["商品SKU图"]);
            Assert.Equal(List("材质:棉", "产地:中国"), d["商品属性"]);
            // 规格行的图片是该颜色的颜色图
            Assert.Equal(Row("--", "藏青/navy", "M", navy, "199.00", "199.00", "200", "--", "1")
                + Row("--", "藏青/navy", "L", navy, "199.00", "199.00", "200", "--", "1")
                + Row("--", "白色", "M", white, "199.00", "199.00", "200", "--", "1")
                + Row("--", "白色", "L", white, "199.00", "199.00", "200", "--", "1"), d["商品SKU图构造"]);
            // 颜色比主图多、又没有颜色图：按序配主图，多出的配第一张
            string more = Regex.Replace(Data("kaola.html"), "<div class=\"m-sku\"><span>颜色</span>.*?</div>", "").Replace("{\"propertyValue\":\"白色\",\"subPropertyNameInfoList\":[]}",
                "{\"propertyValue\":\"白色\",\"subPropertyNameInfoList\":[]},{\"propertyValue\":\"黑色\",\"subPropertyNameInfoList\":[]},{\"propertyValue\":\"灰色\",\"subPropertyNameInfoList\":[]}");
            d = Tool("kaolaTools").Get_ItemInfo(more, 1, 1, 1);
            Assert.Contains(Row("--", "黑色", "L", "https://haitao.nosdn.com/m3.jpg", "199.00", "199.00", "200", "--", "1"), d["商品SKU图构造"]);
            Assert.Contains(Row("--", "灰色", "M", "https://haitao.nosdn.com/m1.jpg", "199.00", "199.00", "200", "--", "1"), d["商品SKU图构造"]);
        }

        [Fact]
        public void Kaola_NoSizeBox_OnePictureColourRow()
        {
            var d = Tool("kaolaTools").Get_ItemInfo(Data("kaola_nosize.html"), 1, 1, 1);

            string c1 = "https://haitao.nosdn.com/c1.jpg";
            Assert.Equal("图片色" + FG3 + c1, d["商品颜色"]);
            Assert.Equal("", d["商品尺码"]);
            // 库存状态 0 → 库存 0
            Assert.Equal(Row("--", "图片色", "--", c1, "88.00", "88.00", "0", "--", "1"), d["商品SKU图构造"]);
            Assert.False(d.ContainsKey("商品属性"));
        }

        [Fact]
        public void Kaola_DelistedOrNoTitle_ReturnsNotExisting()
        {
            var off = Tool("kaolaTools").Get_ItemInfo(Data("kaola_off.html"), 1, 1, 1);
            Assert.Equal("0", off["商品存在"]);
            Assert.Single(off);

            var none = Tool("kaolaTools").Get_ItemInfo("<html><body>页面不存在</body></html>", 1, 1, 1);
            Assert.Equal("0", none["商品存在"]);
            Assert.Single(none);
        }

        // ---------- vvicTools ----------

        [Fact]
        public void Vvic_Page_GivesFieldsAndSkuRows()
        {
            var d = new vvicTools().Get_ItemInfo(Data("vvic.html"), 1, 1, 1);

            Assert.Equal("vvic测试衬衫", d["商品标题"]);
            Assert.Equal("V8866", d["商品货号"]);
            Assert.Equal("国大3楼301", d["档口号"]);
            Assert.Equal("", d["商品描述"]);
            Assert.Equal("35.00", d["商品价格"]);
            Assert.Equal(List("http://img1.vvic.com/a1.jpg", "http://img1.vvic.com/a2.jpg"), d["商品主图"]);
            Assert.Equal(List("http://img1.vvic.com/d1.jpg", "http://img1.vvic.com/d2.jpg"), d["商品详情图"]);
            Assert.Equal(List("面料: 棉", "风格: 通勤"), d["商品属性"]);
            Assert.Equal(List("M", "L"), d["尺码"]);
            string white = "//img1.vvic.com/white.jpg", black = "//img1.vvic.com/black.jpg";
            Assert.Equal(List("白色" + FG3 + white, "黑色" + FG3 + black), d["颜色"]);
            // 第三个规格的尺码ID不在尺码表里：尺码为 "--"，不沿用上一行的
            Assert.Equal(Row("--", "白色", "M", white, "35.00", "40.00", "200", "--", "1")
                + Row("--", "黑色", "L", black, "37.00", "42.00", "200", "--", "1")
                + Row("--", "黑色", "--", black, "37.00", "42.00", "200", "--", "1"), d["商品SKU图构造"]);
        }

        [Fact]
        public void Vvic_OtherPriceForm_NoSizes_EmptySkuMap_OneRowAtPagePrice()
        {
            var d = new vvicTools().Get_ItemInfo(Data("vvic_single.html"), 1, 1, 1);

            string s1 = "https://img1.vvic.com/s1.jpg";
            Assert.Equal("30.00", d["商品价格"]);
            Assert.Equal(s1, d["商品主图"]);
            Assert.Equal(s1, d["商品详情图"]);
            Assert.Equal("", d["尺码"]);
            Assert.Equal("图片色" + FG3 + s1, d["颜色"]);
            Assert.Equal(Row("--", "图片色", "--", s1, "30.00", "30.00", "200", "--", "1"), d["商品SKU图构造"]);
        }

        /// <summary>
        /// 本机页面服务：按路径返回 data/parsers2 下的文件
        /// </summary>
        class PageServer : IDisposable
        {
            readonly HttpListener listener = new HttpListener();

            public PageServer(int port)
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                listener.BeginGetContext(OnRequest, null);
            }

            void OnRequest(IAsyncResult ar)
            {
                HttpListenerContext ctx;
                try { ctx = listener.EndGetContext(ar); listener.BeginGetContext(OnRequest, null); }
                catch (Exception) { return; }
                byte[] body;
                try { body = Encoding.UTF8.GetBytes(Data(ctx.Request.Url.AbsolutePath.TrimStart('/'))); }
                catch (Exception) { body = new byte[0]; ctx.Response.StatusCode = 404; }
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }

            public void Dispose() { listener.Close(); }
        }
    }
}
