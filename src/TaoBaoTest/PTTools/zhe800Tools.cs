/*
 * Fetches one product's details from a remote batch-fetch endpoint and flattens the reply into a
 * dictionary of labelled strings. Get_ItemInfo first reads a saved CSRF token and cookie,
 * obtaining a fresh pair when either is empty, then posts the request. If the reply looks like a
 * login or empty-result page, it obtains a new pair, saves it and posts once more. The reply is
 * never parsed as JSON: each field is cut out between a start and an end marker with
 * BaseTools.str_FindStr. The SKU rows reuse the colour entry built earlier, so colours must be
 * extracted before SKUs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PTTools;
using PTTools.Model;
using LannoVik;
using LannoVik.common;

namespace TaoBaoTest.PTTools
{
    /// <summary>
    /// Get_ItemInfo holds the working extraction logic; Getcid and the nested Model_cc types sit
    /// beside it.
    /// </summary>
    public class zhe800Tools : K3CommonTools, I_PtTools
    {
        #region 下载图片
        public bool DownloadPicture(string PicPath, string SavePath) { throw new NotImplementedException(); }
        #endregion

        #region 获取品牌
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 获取类目
        public Category_List Get_Category()
        {
            throw new NotImplementedException();
        }
        public Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 获取产品信息
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            // cc separates items inside one value (images, colours, sizes, attributes, the end of
            // each SKU row), and bb separates the parts of a colour pair or SKU row. Later lines
            // split on these literal strings, so the values must stay in step.
            string cc = "*M*-*FG2*";
            string bb = "*M*-*FG3*";
            //通过给定的URL获得内容
            Dictionary<string, string> goodDetail = new Dictionary<string, string>();//返回的结果集

            // GoodPageStr is placed as the detailUrls form field, and the two bank fields are
            // posted empty.
            string TB_URL = "http://plds.szchengji-inc.com/move/batch/fetch_detail_url_info";
            string TB_Postr = "detailUrls=" + GoodPageStr + "&fetchBankCode=&fetchBankRemarkInfo=";
            // The token and cookie are kept in settings under csfs_token and cookie_ms; a fresh
            // pair is requested only when either one is empty.
            string CSFS_Token = LannoVik.common.Helper.GetValue("csfs_token");
            string COOKIE_MS = LannoVik.common.Helper.GetValue("cookie_ms");
            if (string.IsNullOrEmpty(CSFS_Token) || string.IsNullOrEmpty(COOKIE_MS))
            {
                // The returned text carries the token and cookie joined by "----": part 0 becomes
                // the token and part 1 the cookie. If it is empty or lacks the separator, the
                // current values are kept. A pair obtained here is not saved; only the retry path
                // below saves.
                string Token = AnalysisTools.Common.Helper.GetTokenAndCookie();
                if (!string.IsNullOrEmpty(Token))
                {
                    if (Token.Contains("----"))
                    {
                        CSFS_Token = LannoVik.common.Helper.splitSpecial(Token, "----", true)[0];
                        COOKIE_MS = LannoVik.common.Helper.splitSpecial(Token, "----", true)[1];
                    }
                }
            }
            string Refer = "http://plds.szchengji-inc.com/move/batch/target?copyType=linksCopy";
            Dictionary<string, string> MyHeadersItem = new Dictionary<string, string>();
            // The token travels in the X-CSRF-Token header and the cookie is passed separately to
            // HttpPost, together with the Referer and host values above and gbk encoding.
            MyHeadersItem.Add("X-CSRF-Token", CSFS_Token);
            MyHeadersItem.Add("X-Requested-With", "XMLHttpRequest");
            string TB_Str = LannoVik.common.HttpHelper.HttpPost(TB_URL, TB_Postr, "gbk", COOKIE_MS, Refer, "plds.szchengji-inc.com", MyHeadersItem);
            // A reply containing the authorisation-service text, an empty itemList or the
            // account-login prompt is treated as an expired session. A new pair is obtained,
            // written to settings (if obtaining it failed, the current values are written back),
            // the headers are rebuilt, and the post is repeated once. Its reply is used whatever
            // it contains.
            if (TB_Str.Contains("京东授权服务") || TB_Str.Contains("itemList\":[]") || TB_Str.Contains("登录京东账号"))
            {
                string Token = AnalysisTools.Common.Helper.GetTokenAndCookie();
                if (!string.IsNullOrEmpty(Token))
                {
                    if (Token.Contains("----"))
                    {
                        CSFS_Token = LannoVik.common.Helper.splitSpecial(Token, "----", true)[0];
                        COOKIE_MS = LannoVik.common.Helper.splitSpecial(Token, "----", true)[1];
                    }
                }
                LannoVik.common.Helper.SaveValue("csfs_token", CSFS_Token);
                LannoVik.common.Helper.SaveValue("cookie_ms", COOKIE_MS);
                MyHeadersItem = new Dictionary<string, string>();
                MyHeadersItem.Add("X-CSRF-Token", CSFS_Token);
                MyHeadersItem.Add("X-Requested-With", "XMLHttpRequest");
                TB_Str = LannoVik.common.HttpHelper.HttpPost(TB_URL, TB_Postr, "gbk", COOKIE_MS, Refer, "plds.szchengji-inc.com", MyHeadersItem);
            }
            // Only a reply containing "success" anywhere is parsed; otherwise the empty dictionary
            // is returned.
            if (TB_Str.Contains("success"))
            {
                // Any exception during extraction is swallowed, so callers can receive a partial
                // dictionary holding only the entries added before the failure, without
                // "商品SKU图构造".
                try
                {
                    //设置商品标题
                    string startStr = "\"title\":";
                    string endStr = ",";
                    // Each single field is read from the marker up to the next comma. Surrounding
                    // quotes are removed, and the title and description also pass through
                    // BaseTools.UnicodeReplace.
                    List<string> title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (title.Count > 0)
                    {
                        goodDetail.Add("商品标题", BaseTools.UnicodeReplace(title[0]).Replace("\"", ""));
                    }
                    //商品描述
                    startStr = "\"adContent\":";
                    endStr = ",";
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (title.Count > 0)
                    {
                        goodDetail.Add("商品描述", BaseTools.UnicodeReplace(title[0]).Replace("\"", ""));
                    }

                    //商品ID
                    startStr = "\"itemId\":";
                    endStr = ",";
                    // The ID and both prices skip UnicodeReplace and only lose their quotes, so
                    // they stay as the raw text found in the reply.
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (title.Count > 0)
                    {
                        goodDetail.Add("商品ID", title[0].Replace("\"", ""));
                    }
                    //商品原价
                    startStr = "\"jdPrice\":";
                    endStr = ",";
                    // jdPrice becomes the original price and costPrice the selling price. Both are
                    // copied into every SKU row further down.
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (title.Count > 0)
                    {
                        goodDetail.Add("商品原价", title[0].Replace("\"", ""));
                    }
                    //商品价格
                    startStr = "\"costPrice\":";
                    endStr = ",";
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (title.Count > 0)
                    {
                        goodDetail.Add("商品价格", title[0].Replace("\"", ""));
                    }
                    //商品主图
                    startStr = "\"wareImgUrls\":[";
                    endStr = "],";
                    // The text inside the wareImgUrls brackets is split on commas and cleaned of
                    // backslashes and quotes. For example, "a.jpg","b.jpg" becomes
                    // a.jpg*M*-*FG2*b.jpg.
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (title.Count > 0)
                    {
                        string[] titleImgUrl = title[0].Split(',');
                        string TBImgUrl = "";
                        foreach (var item in titleImgUrl)
                        {
                            string imgitem = item;
                            if (TBImgUrl != "")
                            {
                                TBImgUrl += cc + imgitem.Replace(@"\", "").Replace("\"", "");
                            }
                            else
                            {
                                TBImgUrl = imgitem.Replace(@"\", "").Replace("\"", ""); ;
                            }
                        }
                        goodDetail.Add("商品主图", TBImgUrl);
                    }
                    //商品详情
                    startStr = "\"notes\":";
                    endStr = "\"notesImgUrls\"";
                    // The notes text runs up to "notesImgUrls". Removing backslashes turns escaped
                    // src=\" into src=" so the attribute search below can match it.
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (title.Count > 0)
                    {
                        string description = BaseTools.UnicodeReplace(title[0]).Replace(@"\", "");
                        startStr = "src=\"";
                        endStr = "\"";
                        List<string> title2 = BaseTools.str_FindStr(description, startStr, endStr, 0, false, false, false, "", "", "", "");
                        if (title2.Count > 0)
                        {
                            string Imgitem = "";
                            foreach (string item in title2)
                            {
                                string imgitem = item;
                                if (item.Contains(".gif"))
                                {
                                    continue;
                                }
                                if (imgitem.IndexOf("http:") != 0 && imgitem.IndexOf("https:") != 0)
                                {
                                    imgitem = "https:" + imgitem;
                                }
                                if (Imgitem != "")
                                {
                                    Imgitem += cc + imgitem;
                                }
                                else
                                {
                                    Imgitem = imgitem;
                                }
                            }
                            goodDetail.Add("商品详情图", Imgitem);
                        }
                    }
                    //获取颜色
                    startStr = "\"colorMap\":";
                    endStr = "\"sizeMap\"";
                    // The colour text runs from colorMap up to sizeMap, and "[]," marks an empty
                    // list. Names and image lists are gathered separately across the whole map and
                    // paired only by position.
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    string colors = "";
                    if (title.Count > 0 && title[0] != "[],")
                    {
                        string colorsJson = BaseTools.UnicodeReplace(title[0]).Replace("\\", "");
                        startStr = "\"name\":";
                        endStr = ",";
                        List<string> colorArr = BaseTools.str_FindStr(colorsJson, startStr, endStr, 0, false, false, false, "", "", "", "");
                        startStr = "\"imgUrls\":[";
                        endStr = "]";
                        List<string> colorImgArr = BaseTools.str_FindStr(colorsJson, startStr, endStr, 0, false, false, false, "", "", "", "");
                        if (colorArr.Count > 0 && colorImgArr.Count > 0)
                        {
                            // Pairs are built only when name and image counts match. For example,
                            // names red and blue with images u1 and u2 give
                            // red*M*-*FG3*u1*M*-*FG2*blue*M*-*FG3*u2. Unequal non-zero counts add
                            // "颜色" as an empty string.
                            if (colorArr.Count == colorImgArr.Count)
                            {
                                for (int c = 0; c < colorArr.Count; c++)
                                {
                                    if (colors != "")
                                    {
                                        colors += cc + colorArr[c].Replace(",", "").Replace("\"", "") + bb + colorImgArr[c].Split(',')[0].Replace("\"", "");
                                    }
                                    else
                                    {
                                        colors = colorArr[c].Replace(",", "").Replace("\"", "") + bb + colorImgArr[c].Split(',')[0].Replace("\"", "");
                                    }
                                }
                            }
                            goodDetail.Add("颜色", colors);
                        }
                        else if (colorArr.Count == 0)
                        {
                            // Indexing "商品主图" throws when no main images were found, which ends
                            // extraction through the catch block.
                            string[] MainImgUrls = LannoVik.common.Helper.splitSpecial(goodDetail["商品主图"], "*M*-*FG2*", true);
                            colors = "图片色" + bb + MainImgUrls[0];
                            goodDetail.Add("颜色", colors);
                        }
                    }
                    else
                    {
                        string[] MainImgUrls = LannoVik.common.Helper.splitSpecial(goodDetail["商品主图"], "*M*-*FG2*", true);
                        colors = "图片色" + bb + MainImgUrls[0];
                        goodDetail.Add("颜色", colors);
                    }
                    //获取尺码
                    startStr = "\"sizeMap\":";
                    endStr = "\"itemUrl\"";
                    // Sizes are read from sizeMap up to itemUrl. Each name is cleaned of
                    // backslashes, "}" and quotes and joined with cc. An empty or missing map
                    // stores "".
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    string sizes = "";
                    if (title.Count > 0 && title[0] != "[],")
                    {
                        startStr = "\"name\":";
                        endStr = ",";
                        // Size names are searched in the sizeMap text only.
                        List<string> sizeArr = BaseTools.str_FindStr(title[0], startStr, endStr, 0, false, false, false, "", "", "", "");
                        for (int c = 0; c < sizeArr.Count; c++)
                        {
                            // The SKU rows below take their size from the SKU key, not from this
                            // list.
                            string sizeitem = BaseTools.UnicodeReplace(sizeArr[c]).Replace(@"\", "").Replace("}", "");
                            if (sizes != "")
                            {
                                sizes += cc + sizeitem.Replace("\"", "");
                            }
                            else
                            {
                                sizes = sizeitem.Replace("\"", "");
                            }
                        }
                        goodDetail.Add("尺码", sizes);
                    }
                    else
                    {
                        goodDetail.Add("尺码", "");
                    }
                    //获取商品属性
                    startStr = "\"sourceAttrs\":";
                    endStr = "\"brandName\"";
                    // The attribute text runs from sourceAttrs to brandName and is trimmed of
                    // trailing commas and braces. It is split wherever a quote is followed by a
                    // comma, which is the end of a string value.
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (title.Count > 0)
                    {
                        string Shuxing = BaseTools.UnicodeReplace(title[0]).Replace(@"\", "").TrimEnd(',', '}');
                        var son = Shuxing.Replace("\",", "|").Split('|');
                        string sons = "";
                        for (int c = 0; c < son.Length; c++)
                        {
                            if (sons != "")
                            {
                                // Each piece drops &yen;, quotes and "{" and is trimmed. For
                                // example, {"材质":"棉" becomes 材质:棉, and the pieces are joined with
                                // cc.
                                sons += cc + son[c].Replace("&yen;", "").Replace("\"", "").Replace("{", "").Trim();
                            }
                            else
                            {
                                sons = son[c].Replace("&yen;", "").Replace("\"", "").Replace("{", "").Trim();
                            }
                        }
                        goodDetail.Add("商品属性", sons);
                    }
                    //获取商品SKU
                    string SkuStr = "";
                    string AllSKuStr = "";
                    startStr = "\"skuMap\":{";
                    endStr = "\"fetchBankDetailId\"";
                    // The SKU text runs from skuMap up to fetchBankDetailId with backslashes
                    // removed. Each entry is the text between "; and },.
                    title = BaseTools.str_FindStr(TB_Str, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (title.Count > 0)
                    {
                        string skujson = BaseTools.UnicodeReplace(title[0]).Replace(@"\", "");
                        startStr = "\";";
                        endStr = "},";
                        title = BaseTools.str_FindStr(skujson, startStr, endStr, 0, false, false, false, "", "", "", "");

                        if (title.Count > 0)
                        {
                            for (int k = 0; k < title.Count; k++)
                            {
                                // Each SKU row holds, separated by bb: "--", colour, size, colour
                                // image, price, original price, stock, "--", "1". The row ends with cc
                                // and CRLF. Empty colour becomes "图片色" and empty size becomes
                                // "--".
                                SkuStr = "--" + bb;
                                // The entry is split on ';': part 0 is used as the colour name and
                                // part 1 as the size. An entry with fewer than two parts gets
                                // neither field, so its row is shorter and colorName stays empty.
                                string[] aa = title[k].Split(';');
                                string colorName = "";
                                if (aa.Length > 1)
                                {
                                    if (aa[0] == "")
                                    {
                                        SkuStr = SkuStr + "图片色" + bb;
                                        colorName = "图片色";
                                    }
                                    else
                                    {
                                        SkuStr = SkuStr + aa[0] + bb;
                                        colorName = aa[0];
                                    }
                                    if (aa[1] == "")
                                    {
                                        SkuStr = SkuStr + "--" + bb;
                                    }
                                    else
                                    {
                                        SkuStr = SkuStr + aa[1] + bb;
                                    }
                                }
                                // The colour image is found by comparing the colour name with the
                                // names in the "颜色" pairs; the last match wins, and "--" is used
                                // when none matches. A "图片色" row therefore picks up the fallback
                                // pair's main image.
                                string cId = "--";
                                if (goodDetail.ContainsKey("颜色"))
                                {
                                    string[] gdcolor = LannoVik.common.Helper.splitSpecial(goodDetail["颜色"], "*M*-*FG2*", true);
                                    for (int c = 0; c < gdcolor.Length; c++)
                                    {
                                        string[] pgdc = LannoVik.common.Helper.splitSpecial(gdcolor[c], "*M*-*FG3*", true);
                                        if (pgdc[0] == colorName.Replace(bb, ""))
                                        {
                                            cId = pgdc[1];
                                        }
                                    }
                                }
                                SkuStr = SkuStr + cId + bb;
                                if (goodDetail.ContainsKey("商品价格"))
                                {
                                    // Price and original price come from the item-level entries,
                                    // so every row carries the same values; "--" stands in when an
                                    // entry is missing or empty.
                                    if (!string.IsNullOrEmpty(goodDetail["商品价格"]))
                                    {
                                        SkuStr = SkuStr + goodDetail["商品价格"] + bb;
                                    }
                                    else
                                    {
                                        SkuStr = SkuStr + "--" + bb;
                                    }
                                }
                                else
                                {
                                    SkuStr = SkuStr + "--" + bb;
                                }
                                if (goodDetail.ContainsKey("商品原价"))
                                {
                                    if (!string.IsNullOrEmpty(goodDetail["商品原价"]))
                                    {
                                        SkuStr = SkuStr + goodDetail["商品原价"] + bb;
                                    }
                                    else
                                    {
                                        SkuStr = SkuStr + "--" + bb;
                                    }
                                }
                                else
                                {
                                    SkuStr = SkuStr + "--" + bb;
                                }
                                startStr = "\"stock\":";
                                endStr = "}";
                                // The outer search consumed the closing brace, so "}" is appended
                                // to give the stock value an end marker. An empty match writes
                                // stock "0".
                                List<string> skustock = BaseTools.str_FindStr(title[k] + "}", startStr, endStr, 0, false, false, false, "", "", "", "");
                                if (string.IsNullOrEmpty(skustock[0]))
                                {
                                    SkuStr = SkuStr + "0" + bb;
                                }
                                else
                                {
                                    SkuStr = SkuStr + skustock[0] + bb;
                                }
                                SkuStr += "--" + bb + "1";
                                // A finished row looks like
                                // --*M*-*FG3*红*M*-*FG3*XL*M*-*FG3*u1*M*-*FG3*99*M*-*FG3*129*M*-*FG3*5*M*-*FG3*--*M*-*FG3*1*M*-*FG2*
                                // followed by CRLF, and rows are concatenated.
                                SkuStr = SkuStr + cc + "\r\n";
                                AllSKuStr += SkuStr;
                            }
                        }
                    }
                    // This entry is added even when no SKU rows were built, but only if no earlier
                    // step threw.
                    goodDetail.Add("商品SKU图构造", AllSKuStr);
                }
                catch (Exception error) { }
            }
            return goodDetail;
        }

        /// <summary>
        /// Removes the *M*-*FG3* marker from sizename, splits size_zu on ';' into name:value pairs,
        /// and returns the value of the first pair whose name matches. For example, "XL*M*-*FG3*"
        /// with "S:1;XL:2" gives "2", and no match gives "". A matching pair without ':' throws
        /// IndexOutOfRangeException.
        /// </summary>
        private string Getcid(string sizename, string size_zu)
        {
            string cid = "";
            string size1name = sizename.Replace("*M*-*FG3*", "");
            string[] size_zu1 = size_zu.Split(';');
            if (size_zu1.Length > 0)
            {
                for (int i = 0; i < size_zu1.Length; i++)
                {
                    if (size_zu1[i].Split(':')[0] == size1name)
                    {
                        cid = size_zu1[i].Split(':')[1];
                        break;
                    }
                }
            }
            return cid;
        }
        #endregion

        #region 按照商品序号获取

        public Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID) { throw new NotImplementedException(); }
        #endregion

        #region 初始化访问可能用到的COOKIE
        public string Login(string uName, string passwd) { throw new NotImplementedException(); }
        #endregion

        /// <summary>
        /// Nested type shapes for Json.NET: m_id_0 holds prop_1, which has no members so its
        /// content is dropped on deserialization, and a prop_2 array of value entries.
        /// </summary>
        public class Model_cc
        {
            public M_Id_0 m_id_0 { get; set; }

            public class M_Id_0
            {
                public Prop_1 prop_1 { get; set; }
                public Prop_2[] prop_2 { get; set; }
            }

            public class Prop_1
            {
            }

            /// <summary>
            /// Each value entry carries its IDs, names, picture, default flag and a property block.
            /// </summary>
            public class Prop_2
            {
                public Property1 property { get; set; }
                public string c_id { get; set; }
                public string vId { get; set; }
                public string vPicture { get; set; }
                public string pId { get; set; }
                public string pName { get; set; }
                public string vName { get; set; }
                public string vDefault { get; set; }
            }

            /// <summary>
            /// Prices stay as strings, and only activeProductCount is typed as a number, so a
            /// non-numeric value there makes Json.NET throw.
            /// </summary>
            public class Property1
            {
                public int activeProductCount { get; set; }
                public string curPrice { get; set; }
                public string orgPrice { get; set; }
                public string sellerClassNum { get; set; }
                public string shelf { get; set; }
                public string pinPrice { get; set; }
            }
        }
    }
}
