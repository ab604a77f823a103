using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using PTTools;
using TaoBaoTest.PTTools;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>
    /// TaoBaoTest.PTTools 的页面解析：K3Tools1、mmggTools、sooxieTools、_3e3eTools、bao66Tools
    /// </summary>
    public class ParserTests4
    {
        const string FG2 = "*M*-*FG2*";
        const string FG3 = "*M*-*FG3*";

        public ParserTests4() { TestEnv.Init(); }

        static string Page(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location), "data", "parsers4", name));
        }

        static string Row(params string[] fields) { return string.Join(FG3, fields); }

        static string Rows(params string[] rows) { return string.Join(FG2, rows); }

        [Fact]
        public void K3Tools1_ParsesPage()
        {
            var d = new K3Tools1().Get_ItemInfo(Page("k3.html"), 1, 1, 1);
            string a1 = "http://img.k3.test/a1.jpg";
            Assert.Equal("童装卫衣&A1208&新款", d["商品标题"]);
            Assert.Equal("A1208", d["商品货号"]);
            Assert.Equal("58.00", d["商品价格"]);
            Assert.Equal(a1 + FG2 + "http://img.k3.test/a2.jpg", d["商品主图"]);
            Assert.Equal("http://img.k3.test/d1.jpg" + FG2 + "http://img.k3.test/d2.jpg", d["商品详情图"]);
            Assert.Equal("110" + FG2 + "120", d["商品尺码"]);
            Assert.Equal("红色" + FG3 + a1 + FG2 + "蓝色" + FG3 + a1, d["商品颜色"]);
            Assert.Equal("面料:纯棉" + FG2 + "季节:秋季", d["商品属性"]);
            Assert.Equal(Rows(
                Row("--", "红色", "110", a1, "58.00", "58.00", "200", "--", "1"),
                Row("--", "红色", "120", a1, "58.00", "58.00", "200", "--", "1"),
                Row("--", "蓝色", "110", a1, "58.00", "58.00", "200", "--", "1"),
                Row("--", "蓝色", "120", a1, "58.00", "58.00", "200", "--", "1")), d["商品SKU图构造"]);
        }

        [Fact]
        public void K3Tools1_WithoutSizeBox_BuildsOneRowPerColour()
        {
            string page = Regex.Replace(Page("k3.html"), "<div class=\"size_box\">.*?</div>", "", RegexOptions.Singleline);
            var d = new K3Tools1().Get_ItemInfo(page, 1, 1, 1);
            string a1 = "http://img.k3.test/a1.jpg";
            Assert.Equal("", d["商品尺码"]);
            Assert.Equal("红色" + FG3 + a1 + FG2 + "蓝色" + FG3 + a1, d["商品颜色"]);
            Assert.Equal(Rows(
                Row("--", "红色", "--", a1, "58.00", "58.00", "200", "--", "1"),
                Row("--", "蓝色", "--", a1, "58.00", "58.00", "200", "--", "1")), d["商品SKU图构造"]);
            // 尺码链接都没有文字：与没有尺码框相同
            var blank = new K3Tools1().Get_ItemInfo(Page("k3.html").Replace(">110<", "><").Replace(">120<", "><"), 1, 1, 1);
            Assert.Equal("", blank["商品尺码"]);
            Assert.Equal(d["商品SKU图构造"], blank["商品SKU图构造"]);
            // 没有主图列表：颜色与规格行都不带图
            var noPics = new K3Tools1().Get_ItemInfo(Regex.Replace(page, "<ul class=\"tb-thumb\".*?</ul>", "", RegexOptions.Singleline), 1, 1, 1);
            Assert.Equal("红色" + FG3 + FG2 + "蓝色" + FG3, noPics["商品颜色"]);
            Assert.Equal(Rows(
                Row("--", "红色", "--", "--", "58.00", "58.00", "200", "--", "1"),
                Row("--", "蓝色", "--", "--", "58.00", "58.00", "200", "--", "1")), noPics["商品SKU图构造"]);
        }

        [Fact]
        public void K3Tools1_PriceRange_RowPriceIsTheUpperEnd()
        {
            var d = new K3Tools1().Get_ItemInfo(Page("k3.html").Replace("58.00</span>", "58.00-68.00</span>"), 1, 1, 1);
            Assert.Equal("58.00-68.00", d["商品价格"]);
            foreach (string row in d["商品SKU图构造"].Split(new[] { FG2 }, System.StringSplitOptions.None))
            {
                string[] f = row.Split(new[] { FG3 }, System.StringSplitOptions.None);
                Assert.Equal("68.00", f[4]);
                Assert.Equal("68.00", f[5]);
            }
        }

        [Fact]
        public void mmggTools_ParsesPage()
        {
            var d = new mmggTools().Get_ItemInfo(Page("mmgg.html"), 1, 1, 1);
            Assert.Equal("春季新款运动鞋", d["商品标题"]);
            Assert.Equal("M8823", d["商品货号"]);
            Assert.Equal("39.90", d["商品价格"]);
            Assert.False(d.ContainsKey("商品存在"));
            Assert.Equal("http://img.mmgg.test/a1.jpg" + FG2 + "http://img.mmgg.test/a2.jpg", d["商品主图"]);
            Assert.Equal("http://img.mmgg.test/d1.jpg" + FG2 + "http://img.mmgg.test/d2.jpg", d["商品详情图"]);
            Assert.Equal("36" + FG2 + "37", d["商品尺码"]);
            Assert.Equal("黑色" + FG2 + "白色", d["商品颜色"]);
            Assert.Equal("鞋面材质:网布" + FG2 + "闭合方式:系带", d["商品属性"]);
            Assert.Equal(Rows(
                Row("--", "黑色", "36", "--", "39.90", "39.90", "200", "--", "1"),
                Row("--", "黑色", "37", "--", "39.90", "39.90", "200", "--", "1"),
                Row("--", "白色", "36", "--", "39.90", "39.90", "200", "--", "1"),
                Row("--", "白色", "37", "--", "39.90", "39.90", "200", "--", "1")), d["商品SKU图构造"]);
        }

        [Fact]
        public void mmggTools_WithoutTitle_IsNotFound()
        {
            var d = new mmggTools().Get_ItemInfo(Regex.Replace(Page("mmgg.html"), "<h1.*?</h1>", ""), 1, 1, 1);
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } }, d);
        }

        [Fact]
        public void mmggTools_WithoutPrice_MarksPriceMissingAndKeepsTheRest()
        {
            var d = new mmggTools().Get_ItemInfo(Page("mmgg.html").Replace("<span class=\"mprice\">39.90</span>", ""), 1, 1, 1);
            Assert.Equal("0", d["商品价格存在"]);
            Assert.False(d.ContainsKey("商品存在"));
            Assert.False(d.ContainsKey("商品价格"));
            Assert.Equal("春季新款运动鞋", d["商品标题"]);
            Assert.StartsWith(Row("--", "黑色", "36", "--", "--", "--", "200", "--", "1") + FG2, d["商品SKU图构造"]);
        }

        [Fact]
        public void sooxieTools_ParsesPage()
        {
            var d = new sooxieTools().Get_ItemInfo(Page("sooxie.html"), 1, 1, 1);
            Assert.Equal("男士皮鞋", d["商品标题"]);
            Assert.Equal("SX-105", d["商品货号"]);
            Assert.Equal("88.00", d["商品价格"]);
            Assert.Equal("http://img.sooxie.test/z1.jpg" + FG2 + "http://img.sooxie.test/z2.jpg", d["商品主图"]);
            Assert.Equal("http://img.sooxie.test/d1.jpg" + FG2 + "http://img.sooxie.test/d2.jpg", d["商品详情图"]);
            Assert.Equal("39" + FG2 + "40", d["商品尺码"]);
            Assert.Equal("黑色" + FG2 + "棕色", d["商品颜色"]);
            Assert.Equal("鞋头款式:圆头" + FG2 + "闭合方式:套脚", d["商品属性"]);
            Assert.Equal(Rows(
                Row("--", "黑色", "39", "--", "88.00", "88.00", "200", "--", "1"),
                Row("--", "黑色", "40", "--", "88.00", "88.00", "200", "--", "1"),
                Row("--", "棕色", "39", "--", "88.00", "88.00", "200", "--", "1"),
                Row("--", "棕色", "40", "--", "88.00", "88.00", "200", "--", "1")), d["商品SKU图构造"]);
        }

        [Fact]
        public void sooxieTools_WithoutTitle_IsNotFound()
        {
            var d = new sooxieTools().Get_ItemInfo(Regex.Replace(Page("sooxie.html"), "<title>.*?</title>", ""), 1, 1, 1);
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } }, d);
        }

        [Fact]
        public void _3e3eTools_ParsesPage()
        {
            I_PtTools tools = new _3e3eTools();
            var d = tools.Get_ItemInfo(Page("3e3e.html"), 1, 1, 1);
            Assert.Equal("女童连衣裙", d["商品标题"]);
            Assert.Equal("B302", d["商品货号"]);
            Assert.Equal("45.00", d["商品价格"]);
            Assert.Equal("http://img.3e3e.test/p1_750.jpg" + FG2 + "http://img.3e3e.test/p2_750.jpg", d["商品主图"]);
            Assert.Equal("http://img.3e3e.test/d1.jpg" + FG2 + "http://img.3e3e.test/d2.jpg", d["商品详情图"]);
            Assert.Equal("110cm" + FG2 + "120cm", d["商品尺码"]);
            Assert.Equal("粉色" + FG2 + "白色", d["商品颜色"]);
            Assert.Equal("面料:纯棉" + FG2 + "风格:韩版", d["商品属性"]);
            Assert.Equal(Rows(
                Row("--", "粉色", "110cm", "--", "45.00", "45.00", "200", "--", "1"),
                Row("--", "粉色", "120cm", "--", "45.00", "45.00", "200", "--", "1"),
                Row("--", "白色", "110cm", "--", "45.00", "45.00", "200", "--", "1"),
                Row("--", "白色", "120cm", "--", "45.00", "45.00", "200", "--", "1")), d["商品SKU图构造"]);
        }

        [Fact]
        public void _3e3eTools_WithoutTitle_IsNotFound()
        {
            I_PtTools tools = new _3e3eTools();
            var d = tools.Get_ItemInfo(Regex.Replace(Page("3e3e.html"), "<title>.*?</title>", ""), 1, 1, 1);
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } }, d);
        }

        [Fact]
        public void bao66Tools_ParsesPage()
        {
            I_PtTools tools = new bao66Tools();
            var d = tools.Get_ItemInfo(Page("bao66.html"), 1, 1, 1);
            string b1 = "http://img.bao66.test/b1.jpg";
            Assert.Equal("K3-991 女款单肩包", d["商品标题"]);
            Assert.Equal("K3-991 女款单肩包", d["商品货号"]);
            Assert.Equal("65.00", d["商品价格"]);
            Assert.Equal(b1 + FG2 + "http://img.bao66.test/b2.jpg", d["商品主图"]);
            Assert.Equal("http://img.bao66.test/m1.jpg" + FG2 + "http://img.bao66.test/m2.jpg", d["商品详情图"]);
            Assert.Equal("黑色" + FG2 + "酒红色", d["商品颜色"]);
            Assert.False(d.ContainsKey("商品尺码"));
            Assert.Equal("风格:通勤" + FG2 + "材质:PU", d["商品属性"]);
            Assert.Equal(
                Row("--", "黑色", "--", b1, "65.00", "65.00", "200", "--", "1") + FG2 +
                Row("--", "酒红色", "--", b1, "65.00", "65.00", "200", "--", "1") + FG2, d["商品SKU图构造"]);
            // 没有颜色栏：没有颜色与规格行，其余照常
            d = tools.Get_ItemInfo(Page("bao66.html").Replace("color_box", "other_box"), 1, 1, 1);
            Assert.Equal("65.00", d["商品价格"]);
            Assert.False(d.ContainsKey("商品颜色"));
            Assert.Equal("", d["商品SKU图构造"]);
        }
    }
}
