using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using LannoVik.common;
using PTTools;
using WeiDian.AnalysisTools.PTTools;
using Xunit;

namespace LannoVik.Tests
{
    /// <summary>
    /// Parsers A1688Tools, A1688Toolsgbk, JDTools, K3CommonTools, MoGuJieTools and TaobaoToolsnew1, each on input made
    /// for it (data/parsers). Detail pages that the 1688 parsers fetch by the page's own detailUrl are served on
    /// 127.0.0.1. Requests to fixed outside hosts go to the sites stand-in, which answers 404 unless a test made a reply.
    /// (A1688Toolsgbknew and TaoBaoTools11 are collected through Form1 in CollectTests.)
    /// </summary>
    public class ParserTests1
    {
        const string FG2 = "*M*-*FG2*";
        const string FG3 = "*M*-*FG3*";
        static HttpListener server;
        static string baseUrl;

        public ParserTests1()
        {
            TestEnv.Init();
            if (server == null)
            {
                baseUrl = "http://127.0.0.1:" + (TestEnv.PortBase + 10) + "/";
                server = new HttpListener();
                server.Prefixes.Add(baseUrl);
                server.Start();
                HttpListener l = server;
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext ctx = l.GetContext();
                            string file = Path.Combine(DataDir, Path.GetFileName(ctx.Request.Url.AbsolutePath));
                            byte[] body = File.Exists(file) ? Encoding.GetEncoding("gbk").GetBytes(File.ReadAllText(file)) : new byte[0];
                            ctx.Response.StatusCode = File.Exists(file) ? 200 : 404;
                            ctx.Response.ContentType = "text/html; charset=gbk";
                            ctx.Response.OutputStream.Write(body, 0, body.Length);
                            ctx.Response.Close();
                        }
                    }
                    catch { }
                }) { IsBackground = true }.Start();
            }
        }

        static string DataDir => Path.Combine(Path.GetDirectoryName(typeof(TestEnv).Assembly.Location), "data", "parsers");

        static string Page(string name) => File.ReadAllText(Path.Combine(DataDir, name)).Replace("{BASE}", baseUrl);

        static string Row(params string[] fields) => string.Join(FG3, fields);

        /// <summary>Parsers declared internal (JDTools, MoGuJieTools) are reached through I_PtTools, as the collector does.</summary>
        static I_PtTools Internal(string name) => (I_PtTools)Activator.CreateInstance(typeof(BaseToolsCls).Assembly.GetType(name), true);

        // ---------------------------------------------------------------- A1688Tools (1688 offer page)

        const string Img1688 = "https://cbu01.alicdn.com/img/ibank/";

        [Fact]
        public void A1688Tools_ParsesOfferPage()
        {
            var d = new A1688Tools().Get_ItemInfo(Page("a1688.html"), 1, 1, 1);

            Assert.Equal("1", d["商品存在"]);
            Assert.Equal("夏季连衣裙", d["商品标题"]);
            Assert.Equal(Img1688 + "a1.jpg" + FG2 + Img1688 + "a2.jpg", d["商品主图"]);
            Assert.Equal("红色" + FG3 + Img1688 + "red.jpg" + FG2 + "黑色", d["颜色"]);
            Assert.Equal("S" + FG2 + "M", d["尺码"]);
            Assert.Equal("货号:A88" + FG2 + "面料:棉", d["商品属性"]);
            Assert.Equal("A88", d["商品货号"]);
            Assert.Equal("600001", d["商品ID"]);
            // detail pictures come from the page's detailUrl (escaped src=\"...\" form)
            Assert.Equal(Img1688 + "d1.jpg" + FG2 + Img1688 + "d2.jpg", d["商品详情图"]);
            // first price range is 原价, the last one 商品价格
            Assert.Equal("15.00", d["原价"]);
            Assert.Equal("12.50", d["商品价格"]);
            // a SKU without price takes 商品价格, without discountPrice takes 原价, an empty stock is 0;
            // a colour without picture takes the first main image
            Assert.Equal(
                Row("3001", "红色", "S", Img1688 + "red.jpg", "16.00", "14.00", "100", "600001", "1") + FG2 + "\r\n" +
                Row("3002", "红色", "M", Img1688 + "red.jpg", "16.50", "14.50", "90", "600001", "1") + FG2 + "\r\n" +
                Row("3003", "黑色", "S", Img1688 + "a1.jpg", "12.50", "14.00", "80", "600001", "1") + FG2 + "\r\n" +
                Row("3004", "黑色", "M", Img1688 + "a1.jpg", "17.00", "15.00", "0", "600001", "1") + FG2 + "\r\n",
                d["商品SKU图构造"]);
        }

        [Fact]
        public void A1688Tools_DelistedOrWithoutTitle_GivesNotFound()
        {
            string page = Page("a1688.html");
            var delisted = new A1688Tools().Get_ItemInfo(page.Replace("<body>", "<body><div>此宝贝已下架</div>"), 1, 1, 1);
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } }, delisted);
            var noTitle = new A1688Tools().Get_ItemInfo(page.Replace("d-title", "x-title"), 1, 1, 1);
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } }, noTitle);
        }

        [Fact]
        public void A1688Tools_ColourOnly_NoSizeBox()
        {
            string page = Page("a1688.html")
                .Replace(",{\"prop\":\"尺码\",\"value\":[{\"name\":\"S\"},{\"name\":\"M\"}]}", "")
                .Replace("\\u0026gt;S", "").Replace(",\"红色\\u0026gt;M\":{\"skuId\":\"3002\",\"price\":\"16.50\",\"discountPrice\":\"14.50\",\"canBookCount\":\"90\"}", "")
                .Replace(",\"黑色\\u0026gt;M\":{\"skuId\":\"3004\",\"price\":\"17.00\",\"canBookCount\":\"\"}", "");
            var d = new A1688Tools().Get_ItemInfo(page, 1, 1, 1);

            // with one spec every colour carries a picture (the first main image when it has none)
            Assert.Equal("红色" + FG3 + Img1688 + "red.jpg" + FG2 + "黑色" + FG3 + Img1688 + "a1.jpg", d["颜色"]);
            Assert.False(d.ContainsKey("尺码"));
            Assert.Equal(
                Row("3001", "红色", "--", Img1688 + "red.jpg", "16.00", "14.00", "100", "600001", "1") + FG2 + "\r\n" +
                Row("3003", "黑色", "--", Img1688 + "a1.jpg", "12.50", "14.00", "80", "600001", "1") + FG2 + "\r\n",
                d["商品SKU图构造"]);
        }

        [Fact]
        public void A1688Tools_PriceForms()
        {
            string page = Page("a1688.html");
            // skuPrice given as a range: its upper part replaces 原价
            var d = new A1688Tools().Get_ItemInfo(page.Replace("\"priceRange\":\"\"", "\"skuPrice\":\"10.00-18.00\""), 1, 1, 1);
            Assert.Equal("18.00", d["原价"]);
            Assert.Equal("12.50", d["商品价格"]);

            // no price ranges: the first discountPriceRanges price is both prices
            string noRanges = page.Replace("\"skuPriceRanges\":[[2,\"15.00\"],[50,\"12.50\"]],", "\"discountPriceRanges\":[{\"price\":\"13.80\",\"beginAmount\":2}],");
            d = new A1688Tools().Get_ItemInfo(noRanges, 1, 1, 1);
            Assert.Equal("13.80", d["原价"]);
            Assert.Equal("13.80", d["商品价格"]);

            // neither: the price shown in the page; no 原价, so SKUs without a discount price get "--"
            string shown = page.Replace("\"skuPriceRanges\":[[2,\"15.00\"],[50,\"12.50\"]],", "")
                .Replace("</h1>", "</h1><span class=\"value price-length-5\">11.00</span>");
            d = new A1688Tools().Get_ItemInfo(shown, 1, 1, 1);
            Assert.False(d.ContainsKey("原价"));
            Assert.Equal("11.00", d["商品价格"]);
            Assert.Contains(Row("3003", "黑色", "S", Img1688 + "a1.jpg", "11.00", "14.00", "80", "600001", "1"), d["商品SKU图构造"]);
            Assert.Contains(Row("3004", "黑色", "M", Img1688 + "a1.jpg", "17.00", "--", "0", "600001", "1"), d["商品SKU图构造"]);
        }

        // ---------------------------------------------------------------- A1688Toolsgbk (1688 wap page)

        [Fact]
        public void A1688Toolsgbk_ParsesWapPage()
        {
            var d = new A1688Toolsgbk().Get_ItemInfo(Page("a1688gbk.html"), 1, 1, 1);

            Assert.Equal("1", d["商品存在"]);
            // the best-offer icon tag after the title text is stripped
            Assert.Equal("夏季连衣裙", d["商品标题"]);
            Assert.Equal("600002", d["商品ID"]);
            Assert.Equal(Img1688 + "b1.jpg" + FG2 + Img1688 + "b2.jpg", d["商品主图"]);
            Assert.Equal("红色" + FG3 + Img1688 + "red.jpg" + FG2 + "黑色" + FG3 + Img1688 + "b1.jpg", d["颜色"]);
            Assert.Equal("S" + FG2 + "M", d["尺码"]);
            Assert.Equal("货号:A88" + FG2 + "面料:棉", d["商品属性"]);
            Assert.Equal("A88", d["商品货号"]);
            // detail pictures from the detailUrl page (plain src="..." form)
            Assert.Equal(Img1688 + "e1.jpg" + FG2 + Img1688 + "e2.jpg", d["商品详情图"]);
            // a price range keeps its upper bound
            Assert.Equal("15.00", d["原价"]);
            Assert.Equal("15.00", d["商品价格"]);
            Assert.Equal(
                Row("s1", "红色", "S", Img1688 + "red.jpg", "16.00", "14.00", "100", "--", "1") + FG2 + "\r\n" +
                Row("s2", "红色", "M", Img1688 + "red.jpg", "16.50", "14.50", "90", "--", "1") + FG2 + "\r\n" +
                Row("s3", "黑色", "S", Img1688 + "b1.jpg", "15.00", "14.00", "80", "--", "1") + FG2 + "\r\n" +
                Row("s4", "黑色", "M", Img1688 + "b1.jpg", "17.00", "15.00", "0", "--", "1") + FG2 + "\r\n",
                d["商品SKU图构造"]);
        }

        [Fact]
        public void A1688Toolsgbk_DelistedOrWithoutTitle_GivesNotFound()
        {
            string page = Page("a1688gbk.html");
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } },
                new A1688Toolsgbk().Get_ItemInfo(page.Replace("<body>", "<body>此宝贝已下架"), 1, 1, 1));
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } },
                new A1688Toolsgbk().Get_ItemInfo(page.Replace("class=\"title-text\"", "class=\"name\""), 1, 1, 1));
        }

        [Fact]
        public void A1688Toolsgbk_OneSpecOrNone_AndSinglePrice()
        {
            string page = Page("a1688gbk.html").Replace("\"12.50-15.00\"", "\"12.50\"");
            // colour only: no 尺码, the SKUs without a second name get "--"
            string oneSpec = page.Replace(",{\"prop\":\"尺码\",\"value\":[{\"name\":\"S\"},{\"name\":\"M\"}]}", "").Replace("&gt;S", "").Replace("&gt;M", "");
            var d = new A1688Toolsgbk().Get_ItemInfo(oneSpec, 1, 1, 1);
            Assert.Equal("红色" + FG3 + Img1688 + "red.jpg" + FG2 + "黑色" + FG3 + Img1688 + "b1.jpg", d["颜色"]);
            Assert.False(d.ContainsKey("尺码"));
            Assert.Equal("12.50", d["原价"]);
            Assert.Equal("12.50", d["商品价格"]);
            Assert.StartsWith(Row("s1", "红色", "--", Img1688 + "red.jpg", "16.00", "14.00", "100", "--", "1") + FG2 + "\r\n", d["商品SKU图构造"]);
            Assert.Contains(Row("s3", "黑色", "--", Img1688 + "b1.jpg", "12.50", "14.00", "80", "--", "1"), d["商品SKU图构造"]);

            // no spec list at all: one colour 图片色 with the first main image and empty sizes
            string none = page.Replace("{\"skuProps\":[{\"prop\":\"颜色\"", "{\"noProps\":[{\"prop\":\"颜色\"");
            d = new A1688Toolsgbk().Get_ItemInfo(none, 1, 1, 1);
            Assert.Equal("图片色" + FG3 + Img1688 + "b1.jpg", d["颜色"]);
            Assert.Equal("", d["尺码"]);

            // an attribute name twice and one without a colon: the item number still comes through
            d = new A1688Toolsgbk().Get_ItemInfo(page.Replace("<span>面料:棉</span>", "<span>面料:棉</span><span>面料:麻</span><span>包邮</span>"), 1, 1, 1);
            Assert.Equal("A88", d["商品货号"]);
        }

        // ---------------------------------------------------------------- JDTools (item.jd.com page)

        [Fact]
        public void JDTools_ParsesItemPage()
        {
            // prices from the price service, the red S price from the copy service's SKU map, pictures from the description
            TestEnv.Site("https://p.3.cn/prices/mgets", "[{\"id\":\"J_100012345\",\"m\":\"129.00\",\"op\":\"99.00\",\"p\":\"59.00\"}]", "J_100012345");
            TestEnv.Site("http://plds.szchengji-inc.com/move/batch/fetch_detail_url_info",
                "{\"result\":\"success\",\"data\":{\"skuMap\":{\";红色;S;\":{\"price\":\"55.00\",\"stock\":3}},\"fetchBankDetailId\":1}}", "100012345", "gbk");
            TestEnv.Site("https://cd.jd.com/description/channel", "showdesc({\"content\":\"<img data-lazyload=\\\"//img30.360buyimg.com/sku/jd1.jpg\\\">" +
                "<img data-lazyload=\\\"//img30.360buyimg.com/sku/jd2.jpg\\\">\"})", "skuId=100012345");
            var d = Internal("PTTools.JDTools").Get_ItemInfo(Page("jd.html"), 1, 1, 1);

            Assert.Equal("1", d["商品存在"]);
            Assert.Equal("夏季连衣裙", d["商品标题"]);
            Assert.Equal("100012345", d["商品货号"]);
            Assert.Equal(new[] { "https://img14.360buyimg.com/popWaterMark/jfs/t1/a1.jpg", "https://img14.360buyimg.com/n1/jfs/t1/a2.jpg" },
                Helper.splitSpecial(d["商品主图"], FG2, true));
            Assert.Equal("红色" + FG3 + "http://img10.360buyimg.com/n9/red.jpg" + FG2 + "黑色" + FG3 + "http://img10.360buyimg.com/n9/black.jpg", d["颜色"]);
            Assert.Equal("S" + FG2 + "M", d["尺码"]);
            Assert.Equal("货号:A88" + FG2 + "面料:棉", d["商品属性"]);
            Assert.Equal("http://img30.360buyimg.com/sku/jd1.jpg" + FG2 + "http://img30.360buyimg.com/sku/jd2.jpg", d["商品详情图"]);
            Assert.Equal("59.00", d["商品价格"]);
            Assert.Equal("99.00", d["原价"]);
            Assert.False(d.ContainsKey("京东IP被封"));
            string red = "http://img10.360buyimg.com/n9/red.jpg", black = "http://img10.360buyimg.com/n9/black.jpg";
            Assert.Equal(string.Join(FG2,
                Row("--", "红色", "S", red, "55.00", "99.00", "200", "100012345", "1"),
                Row("--", "红色", "M", red, "59.00", "99.00", "200", "100012345", "1"),
                Row("--", "黑色", "S", black, "59.00", "99.00", "200", "100012345", "1"),
                Row("--", "黑色", "M", black, "59.00", "99.00", "200", "100012345", "1")),
                d["商品SKU图构造"]);
        }

        [Fact]
        public void JDTools_DelistedOrWithoutTitle_GivesNotFound()
        {
            string page = Page("jd.html");
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } },
                Internal("PTTools.JDTools").Get_ItemInfo(page.Replace("<body>", "<body>该商品已下架"), 1, 1, 1));
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } },
                Internal("PTTools.JDTools").Get_ItemInfo(page.Replace("sku-name", "sku-title"), 1, 1, 1));
        }

        [Fact]
        public void JDTools_ColourOnly_NoSizeBox()
        {
            string page = Page("jd.html").Replace(",\"尺码\":\"S\"", "").Replace(",\"尺码\":\"M\"", "");
            var d = Internal("PTTools.JDTools").Get_ItemInfo(page, 1, 1, 1);
            Assert.False(d.ContainsKey("尺码"));
            // no replies for the services: the page's own background picture stands for the detail, prices are "--"
            Assert.Equal("http://img30.360buyimg.com/sku/d1.jpg", d["商品详情图"]);
            Assert.Equal(string.Join(FG2,
                Row("--", "红色", "--", "http://img10.360buyimg.com/n9/red.jpg", "--", "--", "200", "100012345", "1"),
                Row("--", "黑色", "--", "http://img10.360buyimg.com/n9/black.jpg", "--", "--", "200", "100012345", "1")),
                d["商品SKU图构造"]);
        }

        // ---------------------------------------------------------------- K3CommonTools

        [Fact]
        public void K3CommonTools_CommonFind_ReadsTitleNumberAndPrice()
        {
            var d = new K3CommonTools().CommonFind(Page("k3.html"));
            Assert.Equal("韩美诗&K3088&丝柔连衣裙", d["商品标题"]);
            Assert.Equal("K3088", d["商品货号"]);
            Assert.Equal("126.0", d["商品价格"]);
            Assert.False(d.ContainsKey("商品存在"));

            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" } },
                new K3CommonTools().CommonFind(Page("k3.html").Replace("class=\"name\"", "class=\"title\"")));
        }

        [Fact]
        public void K3CommonTools_GetSkuMapStr_BuildsRows()
        {
            var k3 = new K3CommonTools();
            // colours x sizes; a price range keeps its upper part; a colour beyond the pictures takes the first one
            var rows = k3.GetSkuMapStr(new List<string> { "S", "M" }, new List<string> { "红色", "黑色" }, new List<string> { "r.jpg" }, "10-20", "");
            Assert.Equal(new List<string>
            {
                Row("--", "红色", "S", "r.jpg", "20", "20", "200", "--", "1"),
                Row("--", "红色", "M", "r.jpg", "20", "20", "200", "--", "1"),
                Row("--", "黑色", "S", "r.jpg", "20", "20", "200", "--", "1"),
                Row("--", "黑色", "M", "r.jpg", "20", "20", "200", "--", "1"),
            }, rows);
            // no sizes: one row a colour, size "--"; no price at all: "--"
            rows = k3.GetSkuMapStr(new List<string>(), new List<string> { "红色", "黑色" }, new List<string>(), "", "");
            Assert.Equal(new List<string>
            {
                Row("--", "红色", "--", "--", "--", "--", "200", "--", "1"),
                Row("--", "黑色", "--", "--", "--", "--", "200", "--", "1"),
            }, rows);
        }

        // ---------------------------------------------------------------- MoGuJieTools (item JSON)

        const string ImgMgj = "https://s11.mogucdn.com/p1/";

        [Fact]
        public void MoGuJieTools_ParsesItemJson()
        {
            var d = Internal("PTTools.MoGuJieTools").Get_ItemInfo(Page("mogujie.json"), 1, 1, 1);

            Assert.Equal("1", d["商品存在"]);
            Assert.Equal("夏季连衣裙", d["商品标题"]);
            Assert.Equal("1m2n3o", d["商品ID"]);
            Assert.Equal(ImgMgj + "a1.jpg" + FG2 + ImgMgj + "a2.jpg", d["商品主图"]);
            Assert.Equal("红色" + FG3 + ImgMgj + "red.jpg" + FG2 + "黑色" + FG3 + ImgMgj + "black.jpg", d["颜色"]);
            Assert.Equal("S" + FG2 + "M", d["尺码"]);
            Assert.Equal("99.00", d["原价"]);
            Assert.Equal("69.00", d["商品价格"]);
            // the detail service is out of reach: the first main image stands for the description pictures
            Assert.Equal(ImgMgj + "a1.jpg", d["穿着效果图"]);
            Assert.False(d.ContainsKey("商品描述"));
            Assert.False(d.ContainsKey("商品SKU图"));
            // prices in cents become yuan
            Assert.Equal(
                Row("21:11", "红色", "S", ImgMgj + "red.jpg", "69", "99", "10", "x1", "1") + FG2 + "\r\n" +
                Row("22:11", "红色", "M", ImgMgj + "red.jpg", "69.5", "99", "8", "x2", "1") + FG2 + "\r\n" +
                Row("21:12", "黑色", "S", ImgMgj + "black.jpg", "79", "109", "0", "x3", "1") + FG2 + "\r\n" +
                Row("22:12", "黑色", "M", ImgMgj + "black.jpg", "79", "109", "5", "x4", "1") + FG2 + "\r\n",
                d["商品SKU图构造"]);
        }

        [Fact]
        public void MoGuJieTools_WithoutSkus_FirstMainImageIsSkuPicture()
        {
            string json = Page("mogujie.json");
            int s = json.IndexOf("\"skus\":["), p = json.IndexOf("\"styleKey\"");
            json = json.Substring(0, s) + json.Substring(p);
            var d = Internal("PTTools.MoGuJieTools").Get_ItemInfo(json, 1, 1, 1);
            Assert.Equal(ImgMgj + "a1.jpg", d["商品SKU图"]);
            Assert.False(d.ContainsKey("商品SKU图构造"));
            Assert.False(d.ContainsKey("颜色"));
            Assert.Equal("69.00", d["商品价格"]);
        }

        [Fact]
        public void MoGuJieTools_ColourOnly_NoSizeBox()
        {
            string json = Page("mogujie.json")
                .Replace(",{\"label\":\"尺码\",\"list\":[{\"name\":\"S\",\"sizeId\":21,\"index\":0,\"type\":\"size\"},{\"name\":\"M\",\"sizeId\":22,\"index\":1,\"type\":\"size\"}],\"isDefault\":false}", "")
                .Replace(",\"size\":\"S\",\"styleId\":11,\"sizeId\":21}", ",\"styleId\":11}")
                .Replace(",\"size\":\"S\",\"styleId\":12,\"sizeId\":21}", ",\"styleId\":12}");
            int a = json.IndexOf(",{\"stockId\":\"st2\""), b = json.IndexOf(",{\"stockId\":\"st3\"");
            json = json.Remove(a, b - a);
            a = json.IndexOf(",{\"stockId\":\"st4\""); b = json.IndexOf("],\n\"props\"");
            json = json.Remove(a, b - a);
            var d = Internal("PTTools.MoGuJieTools").Get_ItemInfo(json, 1, 1, 1);

            Assert.Equal("", d["尺码"]);
            Assert.Equal("红色" + FG3 + ImgMgj + "red.jpg" + FG2 + "黑色" + FG3 + ImgMgj + "black.jpg", d["颜色"]);
            Assert.Equal(
                Row("--", "红色", "--", ImgMgj + "red.jpg", "69", "99", "10", "x1", "1") + FG2 + "\r\n" +
                Row("--", "黑色", "--", ImgMgj + "black.jpg", "79", "109", "0", "x3", "1") + FG2 + "\r\n",
                d["商品SKU图构造"]);
        }

        // ---------------------------------------------------------------- TaobaoToolsnew1 (captured Taobao JSON)

        const string ImgTb = "https://img.alicdn.com/imgextra/";

        [Fact]
        public void TaobaoToolsnew1_ParsesCapturedItem()
        {
            var d = new TaobaoToolsnew1().Get_ItemInfo(Page("taobaonew1.txt"), 1, 1, 1);

            Assert.Equal("1", d["商品存在"]);
            Assert.Equal("夏季连衣裙", d["商品标题"]);
            Assert.Equal("50010850", d["TaobaoCateID"]);
            Assert.Equal("6001", d["商品ID"]);
            Assert.Equal(ImgTb + "i1/a1.jpg" + FG2 + ImgTb + "i2/a2.jpg", d["商品主图"]);
            // the property named 颜色... is the colour even when it comes second
            Assert.Equal("红色" + FG3 + "https://img.alicdn.com/imgextra/red.jpg" + FG2 + "黑色" + FG3 + "--", d["颜色"]);
            Assert.Equal("S" + FG2 + "M", d["尺码"]);
            Assert.Equal("129.00", d["原价"]);
            Assert.Equal("99.00-109.00", d["商品价格"]);
            Assert.False(d.ContainsKey("多规格"));
            Assert.Equal(string.Join(FG2,
                Row("20509:28314;1627207:28341", "红色", "S", ImgTb + "red.jpg", "99.00", "129.00", "10", "s1", "1"),
                Row("20509:28315;1627207:28341", "红色", "M", ImgTb + "red.jpg", "99.00", "129.00", "8", "s2", "1"),
                Row("20509:28314;1627207:28340", "黑色", "S", "--", "109.00", "139.00", "0", "s3", "1"),
                Row("20509:28315;1627207:28340", "黑色", "M", "--", "109.00", "--", "5", "s4", "1")),
                d["商品SKU图构造"]);
            // description pictures (text pages and the lazy-load placeholder left out) and properties
            Assert.Equal(ImgTb + "d1.jpg" + FG2 + ImgTb + "d2.jpg", d["商品详情图"]);
            Assert.Equal("货号:A88" + FG2 + "面料:棉", d["商品属性"]);
        }

        [Fact]
        public void TaobaoToolsnew1_NotFoundForms()
        {
            var t = new TaobaoToolsnew1();
            Assert.Equal(new Dictionary<string, string> { { "宝贝不存在", "1" } }, t.Get_ItemInfo("Result_ShangPinBuCunZai", 1, 1, 1));
            Assert.Null(t.Get_ItemInfo("<html>no capture</html>", 1, 1, 1));
            Assert.Equal(new Dictionary<string, string> { { "商品存在", "0" }, { "此宝贝已下架", "1" } },
                t.Get_ItemInfo("TbTopStart{\"data\":{\"trade\":{\"buyEnable\":false}}}TbTopEnd", 1, 1, 1));
        }

        [Fact]
        public void TaobaoToolsnew1_ColourOnly_NoSizeBox()
        {
            string page = Page("taobaonew1.txt")
                .Replace("{\"pid\":\"20509\",\"name\":\"尺码\",\"values\":[{\"vid\":\"28314\",\"name\":\"S\"},{\"vid\":\"28315\",\"name\":\"M\"}]},", "")
                .Replace("20509:28314;", "");
            int a = page.IndexOf(",{\"skuId\":\"s2\""), b = page.IndexOf(",{\"skuId\":\"s3\"");
            page = page.Remove(a, b - a);
            a = page.IndexOf(",{\"skuId\":\"s4\""); b = page.IndexOf("]},\n\"mockData\"");
            page = page.Remove(a, b - a);
            var d = new TaobaoToolsnew1().Get_ItemInfo(page, 1, 1, 1);

            Assert.Equal("红色" + FG3 + "https://img.alicdn.com/imgextra/red.jpg" + FG2 + "黑色" + FG3 + "--", d["颜色"]);
            Assert.False(d.ContainsKey("尺码"));
            Assert.Equal(string.Join(FG2,
                Row("1627207:28341", "红色", "--", ImgTb + "red.jpg", "99.00", "129.00", "10", "s1", "1"),
                Row("1627207:28340", "黑色", "--", "--", "109.00", "139.00", "0", "s3", "1")),
                d["商品SKU图构造"]);
        }
    }
}
