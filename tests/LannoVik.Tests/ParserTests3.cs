using System;
using System.Collections.Generic;
using System.IO;
using LannoVik.AnalysisTools.PTTools;
using LannoVik.common;
using PTTools;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>
    /// 微店、shopee_my、水衣批发、虾皮、找家纺的解析，输入是为各自代码做的小页面/JSON（data/parsers3）。
    /// （zhe800 经 Form1 的采集在 CollectTests。）
    /// </summary>
    public class ParserTests3
    {
        const string FG2 = "*M*-*FG2*", FG3 = "*M*-*FG3*";

        public ParserTests3() { TestEnv.Init(); }

        /// <summary>Runs a test with these settings, then puts their earlier values back.</summary>
        static void WithSettings(Action test, params string[] keys)
        {
            var old = new Dictionary<string, string>();
            foreach (string k in keys) old[k] = Helper.GetValue(k);
            try { test(); }
            finally { foreach (var kv in old) Helper.SaveValue(kv.Key, kv.Value); }
        }

        static string Data(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location), "data", "parsers3", name));
        }

        static string Row(params string[] fields) { return string.Join(FG3, fields) + FG2; }

        static string L(params string[] items) { return string.Join(FG2, items); }

        static I_PtTools WeiDian()
        {
            // internal class: through the interface
            return (I_PtTools)Activator.CreateInstance(typeof(BaseToolsCls).Assembly.GetType("LannoVik.AnalysisTools.PTTools.WeiDianTools"), true);
        }

        // ---------------- 微店 ----------------

        [Fact]
        public void WeiDian_BuildsRowsFromTheSkuTextAndColoursFromAttrList()
        {
            // the description and detail pictures come from the fixed outside host, asked by the item id
            TestEnv.Site("https://thor.weidian.com/detail/getDetailDesc/1.0", "{\"result\":{\"item_detail\":{\"desc_content\":[{\"text\":\"纯棉面料\"}," +
                "{\"url\":\"https://si.geilicdn.com/d1.jpg\"},{\"url\":\"https://si.geilicdn.com/d2.jpg\"}]}}}", "2233445566");
            var d = WeiDian().Get_ItemInfo(Data("weidian.json"), 1, 1, 1);
            string m1 = "https://si.geilicdn.com/main1.jpg", red = "https://si.geilicdn.com/red.jpg";
            Assert.Equal("纯棉短袖T恤", d["商品标题"]);
            Assert.Equal("30.00~35.00", d["原价"]);
            Assert.Equal("25.00~27.00", d["商品价格"]);
            Assert.Equal(L(m1, "https://si.geilicdn.com/main2.jpg"), d["商品主图"]);
            Assert.Equal("2233445566", d["商品ID"]);
            Assert.Equal("801", d["商品分类ID"]);
            Assert.Equal("11", d["商品库存"]);
            Assert.Equal(L("红色" + FG3 + red, "黑色" + FG3 + "https://si.geilicdn.com/black.jpg"), d["颜色"]);
            Assert.Equal(L("M", "L"), d["尺码"]);
            // an SKU without its own image takes the first main image
            Assert.Equal(L(red, red, m1), d["商品SKU图"]);
            Assert.Equal(
                Row("--", "红色", "M", red, "25.00", "35.00", "5", "--", "1") +
                Row("--", "红色", "L", red, "26.00", "35.00", "6", "--", "1") +
                Row("--", "黑色", "M", m1, "27.00", "30.00", "0", "--", "1"), d["商品SKU图构造"]);
            Assert.Equal("纯棉面料", d["商品描述"]);
            Assert.Equal(L("https://si.geilicdn.com/d1.jpg", "https://si.geilicdn.com/d2.jpg"), d["商品详情图"]);
        }

        [Fact]
        public void WeiDian_SingleSpecItemGetsOnePictureColourRowAndTheOriginPrice()
        {
            TestEnv.Site("https://thor.weidian.com/detail/getDetailDesc/1.0", "{\"result\":{\"item_detail\":{\"desc_content\":[{\"text\":\"帆布\"}]}}}", "778899");
            var d = WeiDian().Get_ItemInfo(Data("weidian_single.json"), 1, 1, 1);
            string img = "https://si.geilicdn.com/bag1.jpg";
            Assert.Equal("帆布包", d["商品标题"]);
            Assert.Equal("45.00", d["原价"]);
            Assert.Equal("45.00", d["商品价格"]);
            Assert.Equal("图片色" + FG3 + img, d["颜色"]);
            Assert.Equal("", d["尺码"]);
            Assert.Equal(img, d["商品SKU图"]);
            Assert.Equal(Row("--", "图片色", "--", img, "45.00", "45.00", "9", "--", "1"), d["商品SKU图构造"]);
            // 属性表在但为空：标题、价格照读，颜色、尺码为空
            d = WeiDian().Get_ItemInfo(Data("weidian_single.json").Replace("\"sku\":null", "\"sku\":null,\"attr_list\":[]"), 1, 1, 1);
            Assert.Equal("帆布包", d["商品标题"]);
            Assert.Equal("45.00", d["商品价格"]);
            Assert.Equal("", d["颜色"]);
            Assert.Equal("", d["尺码"]);
            // 描述取不到（别的商品号）：不给缺字段的商品
            Assert.Empty(WeiDian().Get_ItemInfo(Data("weidian_single.json").Replace("778899", "778800"), 1, 1, 1));
        }

        [Fact]
        public void WeiDian_ItemNotFoundAnswerGivesAnEmptyDictionary()
        {
            Assert.Empty(WeiDian().Get_ItemInfo("{\"status\":{\"code\":2,\"message\":\"商品不存在\"},\"result\":null}", 1, 1, 1));
        }

        // ---------------- shopee_my ----------------

        [Fact]
        public void ShopeeMy_SplitsColourAndSizeFromModelNamesAndConvertsPrices()
        {
            var d = new shopee_myTools().Get_ItemInfo(Data("shopee_my.json"), 1, 1, 1);
            string a = "https://s-cf-tw.shopeesz.com/file/hashA";
            Assert.Equal("Womens Cotton Tee", d["商品标题"]);
            Assert.Equal("Material： cotton 中国", d["商品描述"]);
            // 19.90 and 29.90 at 1.6616 (the cents count)
            Assert.Equal("33.07-49.68", d["商品价格"]);
            Assert.Equal(L(a, "https://s-cf-tw.shopeesz.com/file/hashB"), d["商品主图"]);
            Assert.Equal(a, d["商品详情图"]);
            Assert.Equal(L("Red" + FG3 + a, "Blue" + FG3 + a), d["商品颜色"]);
            Assert.Equal(L("M", "L"), d["商品尺码"]);
            Assert.Equal(
                Row("--", "Red", "M", a, "33.07", "58.16", "10", "--", "1") +
                Row("--", "Red", "L", a, "49.68", "58.16", "8", "--", "1") +
                Row("--", "Blue", "M", a, "33.07", "58.16", "7", "--", "1") +
                Row("--", "Blue", "L", a, "49.68", "58.16", "5", "--", "1"), d["商品SKU图构造"]);
        }

        [Fact]
        public void ShopeeMy_ModelNamesWithoutCommaAreSizesOfOnePictureColour()
        {
            var d = new shopee_myTools().Get_ItemInfo(Data("shopee_my_sizes.json"), 1, 1, 1);
            string c = "https://s-cf-tw.shopeesz.com/file/hashC";
            Assert.Equal("16.62", d["商品价格"]);
            Assert.Equal("图片色" + FG3 + c, d["商品颜色"]);
            Assert.Equal(L("iPhone 11", "iPhone 12"), d["商品尺码"]);
            Assert.Equal(
                Row("--", "图片色", "iPhone 11", c, "16.62", "19.94", "4", "--", "1") +
                Row("--", "图片色", "iPhone 12", c, "16.62", "19.94", "5", "--", "1"), d["商品SKU图构造"]);
        }

        [Fact]
        public void ShopeeMy_AndXiapi_ItemGoneGivesAnEmptyDictionary()
        {
            Assert.Empty(new shopee_myTools().Get_ItemInfo(Data("shopee_gone.json"), 1, 1, 1));
            WithSettings(() => Assert.Empty(new xiapiTools().Get_ItemInfo(Data("shopee_gone.json"), 1, 1, 1)), "tbprice");
        }

        // ---------------- 虾皮（台湾） ----------------

        [Fact]
        public void Xiapi_SimplifiesTextAndUsesTheSavedRateDefaulting461()
        {
            WithSettings(Xiapi_SimplifiesText, "tbprice");
        }

        void Xiapi_SimplifiesText()
        {
            Helper.SaveValue("tbprice", "");
            var d = new xiapiTools().Get_ItemInfo(Data("xiapi.json"), 1, 1, 1);
            Assert.Equal("4.61", Helper.GetValue("tbprice"));
            string a = "https://s-cf-tw.shopeesz.com/file/twA";
            Assert.Equal("女装纯棉长袖衬衫", d["商品标题"]);
            Assert.Equal("颜色： 黑色 尺码齐全", d["商品描述"]);
            Assert.Equal("91.74-137.84", d["商品价格"]);
            Assert.Equal(L(a, "https://s-cf-tw.shopeesz.com/file/twB"), d["商品主图"]);
            Assert.Equal(a, d["商品详情图"]);
            Assert.Equal("图片色" + FG3 + a, d["商品颜色"]);
            Assert.Equal(L("黑色,长袖", "蓝色,长袖"), d["商品尺码"]);
            Assert.Equal(
                Row("--", "图片色", "黑色,长袖", a, "91.74", "161.35", "7", "--", "1") +
                Row("--", "图片色", "蓝色,长袖", a, "137.84", "161.35", "5", "--", "1"), d["商品SKU图构造"]);
        }

        [Fact]
        public void Xiapi_ItemWithoutModelsGetsOneRowFromTheItemPrice()
        {
            WithSettings(Xiapi_WithoutModels, "tbprice");
        }

        void Xiapi_WithoutModels()
        {
            Helper.SaveValue("tbprice", "5");
            var d = new xiapiTools().Get_ItemInfo(Data("xiapi_nomodel.json"), 1, 1, 1);
            string c = "https://s-cf-tw.shopeesz.com/file/twC";
            Assert.Equal("陶瓷杯", d["商品标题"]);
            Assert.Equal("50.00", d["商品价格"]);
            Assert.Equal("", d["商品尺码"]);
            Assert.Equal(Row("--", "图片色", "--", c, "50.00", "75.00", "3", "--", "1"), d["商品SKU图构造"]);
            // 超出 int 的价格（30000 元）也能读
            d = new xiapiTools().Get_ItemInfo(Data("xiapi_nomodel.json").Replace("1000000", "3000000000"), 1, 1, 1);
            Assert.Equal("150000.00", d["商品价格"]);
        }

        // ---------------- 水衣批发 ----------------

        [Fact]
        public void Shuiyipifa_ReadsThePageAndTheBuyTable()
        {
            var d = new shuiyipifaTools().Get_ItemInfo(Data("shuiyipifa.html"), 1, 1, 1);
            string img = "http://img.shuiyipifa.com/images/";
            Assert.Equal("夏季碎花连衣裙", d["商品标题"]);
            Assert.Equal("", d["商品描述"]);
            Assert.Equal("120.00", d["商品原价"]);
            Assert.Equal("89.00", d["商品价格"]);
            Assert.Equal(L(img + "g1_big.jpg", img + "g2_big.jpg"), d["商品主图"]);
            Assert.Equal(L(img + "d1.jpg", img + "d2.jpg"), d["商品详情图"]);
            Assert.Equal(L("面料：雪纺", "风格：韩版"), d["商品属性"]);
            Assert.Equal(L("M", "L"), d["商品尺码"]);
            Assert.Equal(L("红色" + FG3 + img + "c_red.jpg", "蓝色" + FG3 + img + "c_blue.jpg"), d["商品颜色"]);
            // colour in field 1, size in field 2, as every other parser and the goods editor read them
            Assert.Equal(
                Row("--", "红色", "M", img + "c_red.jpg", "89.00", "120.00", "12", "--", "1") +
                Row("--", "蓝色", "L", img + "c_blue.jpg", "95.00", "120.00", "200", "--", "1"), d["商品SKU图构造"]);
        }

        [Fact]
        public void Shuiyipifa_PageWithoutSpecBoxOrBuyTableHasNoSizesColoursOrRows()
        {
            string page = Data("shuiyipifa.html");
            int a = page.IndexOf("<div id=\"goods-spec\">"), b = page.IndexOf("<div class=\"goodsprop_ultra");
            page = page.Remove(a, b - a);
            a = page.IndexOf("<form>"); b = page.IndexOf("</form>") + 7;
            page = page.Remove(a, b - a);
            var d = new shuiyipifaTools().Get_ItemInfo(page, 1, 1, 1);
            Assert.Equal("夏季碎花连衣裙", d["商品标题"]);
            Assert.Equal("", d["商品SKU图构造"]);
            Assert.False(d.ContainsKey("商品尺码"));
            Assert.False(d.ContainsKey("商品颜色"));
        }

        // ---------------- 找家纺 ----------------

        [Fact]
        public void Zhaojiafang_BuildsRowsFromSpecsStorage()
        {
            var d = new zhaojiafangTools().Get_ItemInfo(Data("zhaojiafang.html"), 1, 1, 1);
            string c1 = "http://img.zhaojiafang.com/c/3301.jpg?imageView2/1/", c2 = "http://img.zhaojiafang.com/c/3302.jpg?imageView2/1/";
            Assert.Equal("全棉四件套 1.8米床", d["商品标题"]);
            Assert.Equal("ZJF-2088", d["商品货号"]);
            // first and last price of the size box
            Assert.Equal("199.00-239.00", d["商品价格"]);
            Assert.Equal(L("http://img.zhaojiafang.com/m/1.jpg", "http://img.zhaojiafang.com/m/2.jpg"), d["商品主图"]);
            Assert.Equal(L("http://img.zhaojiafang.com/d/1.jpg", "http://img.zhaojiafang.com/d/2.jpg"), d["商品详情图"]);
            Assert.Equal(L("米白" + FG3 + c1, "浅灰" + FG3 + c2), d["商品颜色"]);
            Assert.Equal(L("1.5米床", "1.8米床"), d["商品尺码"]);
            Assert.Equal(L("面料：全棉", "件数：四件套"), d["商品属性"]);
            Assert.Equal(
                Row("--", "米白", "1.5米床", c1, "199.00", "199.00", "15", "--", "1") +
                Row("--", "米白", "1.8米床", c1, "239.00", "239.00", "9", "--", "1") +
                Row("--", "浅灰", "1.5米床", c2, "199.00", "199.00", "0", "--", "1"), d["商品SKU图构造"]);
        }

        [Fact]
        public void Zhaojiafang_WithoutSizeBoxPriceComesFromTheSpecsRange()
        {
            var d = new zhaojiafangTools().Get_ItemInfo(Data("zhaojiafang_nosize.html"), 1, 1, 1);
            Assert.Equal("乳胶枕", d["商品标题"]);
            Assert.Equal("59-69", d["商品价格"]);
            Assert.Equal("", d["商品尺码"]);
            Assert.Equal(
                Row("--", "蓝", "--", "http://img.zhaojiafang.com/c/b.jpg", "69.00", "69.00", "4", "--", "1") +
                Row("--", "粉", "--", "http://img.zhaojiafang.com/c/p.jpg", "59.00", "59.00", "6", "--", "1"), d["商品SKU图构造"]);
        }

        [Fact]
        public void Zhaojiafang_PageWithoutTitleIsNotFound()
        {
            var d = new zhaojiafangTools().Get_ItemInfo(Data("zhaojiafang_gone.html"), 1, 1, 1);
            Assert.Equal("0", d["商品存在"]);
            Assert.Equal(2, d.Count);
        }
    }
}
