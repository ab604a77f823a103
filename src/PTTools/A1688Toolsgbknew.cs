/*
 * Copies a product listing by posting the product page address to a remote copy-search endpoint
 * and turning its JSON-like reply into a flat dictionary with Chinese keys. Get_ItemInfo does the
 * work. It makes sure a stored cookie exists, posts the request and retries when the result list
 * is empty. It then cuts the title, ID, images, attributes, description images and price out of
 * the reply with start and end markers, and deserializes the SKU block into XDModel. Lists inside
 * a value are joined with the FG2 marker, and the fields inside a SKU row or colour entry with
 * FG3. The other members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Data.OleDb;
using Newtonsoft.Json;
using System.Windows.Forms;


namespace PTTools
{
    /// <summary>
    /// Inherits BaseToolsCls, but members declared here with the same signature, Get_Category() and
    /// Get_ItemInfoByGoodID(string), hide the base versions, so calls on this type throw instead of
    /// returning empty results.
    /// </summary>
    public class A1688Toolsgbknew : BaseToolsCls, I_PtTools
    {
        /// <summary>
        /// Get_Brands, Login and both category lookups throw NotSupportedException; only
        /// Get_ItemInfo returns data.
        /// </summary>
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Hides the BaseToolsCls version that returns an empty Category_List, so a call on this
        /// type throws instead.
        /// </summary>
        public Model.Category_List Get_Category()
        {
            throw new NotSupportedException();
        }

        public Model.Category_List Get_Category(string cateID)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Splits on 'u', drops the piece before the first 'u' and parses each later piece as a hex
        /// code cast to a char. For example, "u0041u0042" gives the pieces "", "0041" and "0042",
        /// which produce "AB". Any piece holding non-hex characters, such as a backslash or other
        /// text, makes int.Parse throw a FormatException.
        /// </summary>
        private static string UnicodeToString(string unicode)
        {
            string res = "";
            string[] strs = unicode.Split('u');
            for (int i = 1; i < strs.Length; i++)
            {
                res += (char)(int.Parse(strs[i], System.Globalization.NumberStyles.HexNumber));
            }
            return res;
        }
        #region 淘宝DetailInfo采集
        /// <summary>
        /// Returns an empty dictionary when the reply is empty or lacks "success":true. It returns
        /// only 商品存在=0 when no title is found, and otherwise the full set of fields. Keys read
        /// later in the method, 商品主图 and 商品价格, are written earlier in the same pass.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            LannoVik.Program.WriteLog("1688采集进入", "1");
            LannoVik.Program.WriteLog("1688采集源码", GoodPageStr);
            string cookie = LannoVik.common.Helper.GetValue("cookie_xd");
            // The stored cookie_xd value is only fetched fresh when none is saved yet; it is then
            // read back below, so the POST always uses the stored value.
            if (string.IsNullOrEmpty(cookie))
            {
                string Token = LannoVik.common.Helper.GetTokenAndCookie("1");
                LannoVik.common.Helper.SaveValue("cookie_xd", Token);
            }
            // The product page address is URL-encoded into a JSON item-URL search parameter, which
            // is itself already URL-encoded, asking for the first page of up to 10 results with
            // automatic category matching.
            string url = "http://jdcopy.huoyuan88.cn/se/item/copy_search_result";
            string postData = "pageSize=10&autoMatchCate=true&tbCategoryid=&currentPage=1&searchItemParam=%7B%22itemSearchType%22%3A%22ITEM_URL_SEARCH%22%2C%22itemUrlContent%22%3A%22" + System.Web.HttpUtility.UrlEncode(GoodPageStr) + "%22%7D";
            cookie = LannoVik.common.Helper.GetValue("cookie_xd");
            string Js = LannoVik.common.HttpHelper.HttpPost22(url, "POST", postData, "", cookie, "");
            // A reply containing that favicon address makes the code refresh and save the token,
            // but this reply is kept. A new request is sent only if the empty-items check below
            // also triggers.
            if (Js.Contains("www.jd.com/favicon.ico"))
            {
                string Token = LannoVik.common.Helper.GetTokenAndCookie("1");
                LannoVik.common.Helper.SaveValue("cookie_xd", Token);
            }
            if (Js.Contains("items\":[]"))
            {
                // Up to 15 further posts are made, each re-reading cookie_xd so that a refreshed
                // token is used. The loop stops at the first reply whose items list is not empty;
                // if all 15 replies come back empty, the last one is parsed as is.
                for (int i = 0; i < 15; i++)
                {
                    cookie = LannoVik.common.Helper.GetValue("cookie_xd");
                    Js = LannoVik.common.HttpHelper.HttpPost22(url, "POST", postData, "", cookie, "");
                    if (!Js.Contains("items\":[]"))
                    {
                        break;
                    }
                }
            }
            LannoVik.Program.WriteLog("1688采集源码", Js);
            Dictionary<string, string> Result = new Dictionary<string, string>();
            // Any other reply, including an empty string, skips all parsing and returns a
            // dictionary with no keys at all, not even 商品存在.
            if (Js != "" && Js.Contains("\"success\":true"))
            {
                // FG2 separates list items and ends each SKU row; FG3 separates the fields within
                // a SKU row and within each colour entry.
                string InfoSignatures_AttributesName = "*M*-*FG2*";
                string InfoSignatures_AttributesName1 = "*M*-*FG3*";
                List<string> GoodsName = null, ItemImages = null, TaobaoDescriptionNr = null, TaobaoProps = null, TaobaoSkus = null;

                // The reply goes through BaseTools.UnicodeReplace and every \" becomes a bare
                // quote, so the quote-based start and end markers below match whether or not the
                // quotes were escaped.
                Js = BaseTools.UnicodeReplace(Js).Replace("\\\"", "\"");
                string start, end;
                start = "\"title\":";
                end = "\",";
                // Only the first "title": in the reply is taken. The end marker is quote-comma, so
                // the value keeps its opening quote, which is stripped below.
                GoodsName = BaseTools.str_FindStr(Js, start, end, 1, false, false, false, "", "", "", "");//商品名称
                if (GoodsName.Count > 0)
                {
                    // Strips a fixed site-name suffix, line breaks, span tags and every space,
                    // including spaces inside the title, so "a b" becomes "ab".
                    string Info = GoodsName[0].Replace(" - 阿里巴巴", "").Replace("\n", "").Replace("\r", "").Replace("<span>", "").Replace("</span>", "").Replace(" ", "");
                    Result.Add("商品存在", "1");
                    Result.Add("商品标题", Info.Replace("\"", ""));
                }
                else
                {
                    Result.Add("商品存在", "0");
                    // No other field is parsed without a title; callers can tell this case apart
                    // by 商品存在 being "0".
                    return Result;
                }
                start = "\"id\":";
                end = ",";
                // The first "id": up to the next comma is stored as cut. Unlike the title, its
                // quotes are not removed, so a quoted ID keeps them.
                GoodsName = BaseTools.str_FindStr(Js, start, end, 1, false, false, false, "", "", "", "");//商品ID
                if (GoodsName.Count > 0)
                {
                    Result.Add("商品ID", GoodsName[0]);
                }
                start = "\"itemImages\":[";
                end = "]";
                ItemImages = BaseTools.str_FindStr(Js, start, end, 1, false, false, false, "", "", "", "");//商品主图
                if (ItemImages != null && ItemImages.Count > 0)
                {
                    string[] strTmp = ItemImages[0].Split(new char[] { ',' });
                    string retStr = "";
                    for (int i = 0; i < strTmp.Length; i++)
                    {
                        if (retStr != "")
                        {
                            //判断截取出来的是否包含http:或https:
                            if (!strTmp[i].Contains("https:") && !strTmp[i].Contains("http:"))
                            {
                                retStr = retStr + InfoSignatures_AttributesName + "https:" + strTmp[i].Replace("\"", "").Replace("\\", "");
                            }
                            else
                            {
                                retStr = retStr + InfoSignatures_AttributesName + strTmp[i].Replace("\"", "").Replace("\\", "");
                            }
                        }
                        else
                        {
                            //判断截取出来的是否包含http:或https:
                            if (!strTmp[i].Contains("https:") && !strTmp[i].Contains("http:"))
                            {
                                retStr = "https:" + strTmp[i].Replace("\"", "").Replace("\\", "");
                            }
                            else
                            {
                                retStr = strTmp[i].Replace("\"", "").Replace("\\", "");
                            }

                        }
                    }
                    Result.Add("商品主图", retStr);
                }
                start = "\"props\":";
                end = "},";
                TaobaoProps = BaseTools.str_FindStr(Js, start, end, 1, false, false, false, "", "", "", "");//商品属性
                if (TaobaoProps != null && TaobaoProps.Count > 0)
                {
                    // The entries are turned into key:value text with quotes, braces and &yen;
                    // removed, and joined with FG2.
                    string[] tmpStrs = TaobaoProps[0].Replace("\",", "|").Split(new char[] { '|' });
                    string retStr = "";
                    for (int i = 0; i < tmpStrs.Length; i++)
                    {
                        if (retStr != "")
                        {
                            retStr = retStr + InfoSignatures_AttributesName + tmpStrs[i].Replace("&yen;", "").Replace("\"", "").Replace("{", "").Trim();
                        }
                        else
                        {
                            retStr = tmpStrs[i].Replace("&yen;", "").Replace("\"", "").Replace("{", "").Trim();
                        }
                    }
                    // The joined attribute text goes through UnicodeReplace a second time, after
                    // the cleanup, before it is stored.
                    retStr = BaseTools.UnicodeReplace(retStr);
                    Result.Add("商品属性", retStr);
                }
                // The item number is taken from any attribute whose name contains 货号 except 订货号,
                // the last such one when there are several. Each entry is split on ':'; an entry
                // without a colon gets an empty value, and a repeated name keeps its last value.
                if (Result.ContainsKey("商品属性"))
                {
                    if (Result["商品属性"].Contains("货号"))
                    {
                        Dictionary<string, string> detailPropsGH = new Dictionary<string, string>();
                        string[] adetailProp = Result["商品属性"].Split(new string[] { "*M*-*FG2*" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < adetailProp.Length; i++)
                        {
                            detailPropsGH[adetailProp[i].Split(':')[0]] = (adetailProp[i] + ":").Split(':')[1];
                            if (adetailProp[i].Contains("货号"))
                            {
                                if (adetailProp[i].Split(':')[0] != "订货号")
                                    Result["商品货号"] = detailPropsGH[adetailProp[i].Split(':')[0]];
                            }
                        }
                    }
                }

                start = "\"desc\":";
                // The description is cut at the literal descImageUrls key. Every src="..." inside
                // it is then collected (mode 0 here and in the SKU search, against mode 1
                // elsewhere), so 商品详情图 gets all detail images.
                end = "descImageUrls";
                TaobaoDescriptionNr = BaseTools.str_FindStr(Js, start, end, 1, false, false, false, "", "", "", "");//商品详情图
                if (TaobaoDescriptionNr.Count > 0)
                {
                    start = "src=\"";
                    end = "\"";
                    // The captured value excludes the surrounding quotes, so only backslashes are
                    // stripped from each image address below.
                    TaobaoDescriptionNr = BaseTools.str_FindStr(TaobaoDescriptionNr[0], start, end, 0, false, false, false, "", "", "", "");
                    string retStr = "";
                    if (TaobaoDescriptionNr.Count > 0)
                    {
                        for (int i = 0; i < TaobaoDescriptionNr.Count; i++)
                        {
                            if (retStr != "")
                            {
                                //判断截取出来的是否包含http:或https:
                                if (!TaobaoDescriptionNr[i].Contains("https:") && !TaobaoDescriptionNr[i].Contains("http:"))
                                {
                                    retStr = retStr + InfoSignatures_AttributesName + "https:" + TaobaoDescriptionNr[i].Replace("\\", "");
                                }
                                else
                                {
                                    retStr = retStr + InfoSignatures_AttributesName + TaobaoDescriptionNr[i].Replace("\\", "");
                                }
                            }
                            else
                            {
                                //判断截取出来的是否包含http:或https:
                                if (!TaobaoDescriptionNr[i].Contains("https:") && !TaobaoDescriptionNr[i].Contains("http:"))
                                {
                                    retStr = "https:" + TaobaoDescriptionNr[i].Replace("\\", "");
                                }
                                else
                                {
                                    retStr = TaobaoDescriptionNr[i].Replace("\\", "");
                                }
                            }
                        }
                    }
                    // When the description holds no src attributes, 商品详情图 is still added as an
                    // empty string. The key is absent only when no "desc": fragment was found.
                    Result.Add("商品详情图", retStr);
                }

                start = "\"discountPrice\":";
                end = ",";
                List<string> TaobaoItemPrice = BaseTools.str_FindStr(Js, start, end, 1, false, false, false, "", "", "", "");

                if (TaobaoItemPrice.Count > 0)
                {
                    // For a range such as "1.50-3.00", splitting on '-' gives "1.50" and "3.00",
                    // and 3.00 becomes both 原价 and 商品价格. A single value is used as is. Both keys
                    // are missing when no discountPrice is found.
                    if (TaobaoItemPrice[0].Contains("-"))
                    {
                        Result.Add("原价", TaobaoItemPrice[0].Replace("\"", "").Split(new char[] { '-' })[1]);
                        Result.Add("商品价格", TaobaoItemPrice[0].Replace("\"", "").Split(new char[] { '-' })[1]);
                    }
                    else
                    {
                        Result.Add("原价", TaobaoItemPrice[0].Replace("\"", ""));
                        Result.Add("商品价格", TaobaoItemPrice[0].Replace("\"", ""));
                    }
                }
                // aa holds the SKU row being built; bb accumulates all rows and is stored as
                // 商品SKU图构造.
                string aa = "";
                string bb = "";
                start = "\"skus\":[";
                end = "\"sourceItemCateid\"";
                // Everything from "skus":[ to "sourceItemCateid" is taken. The code below rebuilds
                // {"skus":[ ... and removes the last comma so the fragment parses as JSON.
                // Example: ...}],"sourceItemCateid" becomes ...}]}. Without a match, or with no
                // comma in it, no SKUs are read.
                TaobaoSkus = BaseTools.str_FindStr(Js, start, end, 0, false, false, false, "", "}", "", "");//SKU&价格
                // Starts with an empty skus array, so the loops below run zero times when no
                // usable SKU fragment is found.
                XDModel model = new XDModel { skus = new XDModel.Sku[0] };
                if (TaobaoSkus != null && TaobaoSkus.Count > 0 && TaobaoSkus[0].LastIndexOf(",") >= 0)
                {
                    string strTest = "{\"skus\":[" + TaobaoSkus[0].Remove(TaobaoSkus[0].LastIndexOf(","), 1);
                    model = JsonConvert.DeserializeObject<XDModel>(strTest);
                }
                // isHaveSku collects one "colour name|image" pair per colour for 颜色; szieArr
                // collects size names for 尺码.
                List<string> isHaveSku = new List<string>();
                List<string> szieArr = new List<string>();
                if (model.skus.Length > 0)
                {
                    // Each SKU takes one of three branches. With size children, it gets one row
                    // per size. With none but with a colour or size name, it gets one row for
                    // itself. With neither, it gets one row labelled 图片色 with "--" as the size.
                    for (int i = 0; i < model.skus.Length; i++)
                    {
                        if (model.skus[i].sizeSkus.Length > 0)
                        {
                            // s[0] is the first piece that splitSpecial returns for the FG2-joined
                            // main images; it is used whenever a colour has no image of its own.
                            string[] s = LannoVik.common.Helper.splitSpecial(Result["商品主图"], InfoSignatures_AttributesName, true);
                            // The literal colour name 图片色, like a missing colour image, pairs the
                            // colour with the first main image instead of its own URL.
                            if (model.skus[i].colorName == "图片色" || model.skus[i].colorImageUrl == null)
                            {
                                isHaveSku.Add(model.skus[i].colorName + "|" + s[0]);
                            }
                            else
                            {
                                isHaveSku.Add(model.skus[i].colorName + "|" + model.skus[i].colorImageUrl);
                            }
                            for (int j = 0; j < model.skus[i].sizeSkus.Length; j++)
                            {
                                // Size names are taken only from the first SKU's sizeSkus, so a
                                // size that appears only under a later colour is not listed in 尺码.
                                if (i == 0)
                                {
                                    szieArr.Add(model.skus[i].sizeSkus[j].originalSizeName);
                                }
                                aa = "--" + InfoSignatures_AttributesName1;
                                aa = aa + model.skus[i].sizeSkus[j].colorName + InfoSignatures_AttributesName1;
                                aa = aa + model.skus[i].sizeSkus[j].originalSizeName + InfoSignatures_AttributesName1;
                                //判断截取出来的是否包含http:或https:
                                if (model.skus[i].colorImageUrl == null)
                                {
                                    aa = aa + s[0] + InfoSignatures_AttributesName1;
                                }
                                else
                                {
                                    if (!model.skus[i].colorImageUrl.Contains("http:") && !model.skus[i].colorImageUrl.Contains("https:"))
                                    {
                                        aa = aa + "https:" + model.skus[i].colorImageUrl + InfoSignatures_AttributesName1;
                                    }
                                    else
                                    {
                                        aa = aa + model.skus[i].colorImageUrl + InfoSignatures_AttributesName1;
                                    }
                                }
                                aa = aa + model.skus[i].sizeSkus[j].discountPrice + InfoSignatures_AttributesName1;
                                aa = aa + model.skus[i].sizeSkus[j].price + InfoSignatures_AttributesName1;
                                aa = aa + model.skus[i].sizeSkus[j].stockCount + InfoSignatures_AttributesName1;
                                aa = aa + "--" + InfoSignatures_AttributesName1;
                                aa += "1";
                                aa = aa + InfoSignatures_AttributesName + "\r\n";
                                bb += aa;
                            }
                        }
                        else if (model.skus[i].sizeSkus.Length == 0 && (model.skus[i].colorName != null || model.skus[i].sizeName != null))
                        {
                            string[] s = LannoVik.common.Helper.splitSpecial(Result["商品主图"], InfoSignatures_AttributesName, true);
                            if (model.skus[i].colorImageUrl == null)
                            {
                                if (model.skus[i].colorName == null)
                                {
                                    if (i == 0)
                                        isHaveSku.Add("图片色|" + s[0]);
                                }
                                else
                                    isHaveSku.Add(model.skus[i].colorName + "|" + s[0]);
                            }
                            else
                            {
                                if (model.skus[i].colorName == null)
                                {
                                    if (i == 0)
                                        isHaveSku.Add("图片色|" + s[0]);
                                }
                                else
                                    isHaveSku.Add(model.skus[i].colorName + "|" + model.skus[i].colorImageUrl);
                            }
                            // szieArr receives originalSizeName, while the row below writes
                            // sizeName, so 尺码 and the row text can differ.
                            if (model.skus[i].sizeName != null)
                                szieArr.Add(model.skus[i].originalSizeName.ToString());

                            aa = "--" + InfoSignatures_AttributesName1;
                            if (model.skus[i].colorName != null)
                                aa = aa + model.skus[i].colorName + InfoSignatures_AttributesName1;
                            else
                                aa = aa + "图片色" + InfoSignatures_AttributesName1;
                            if (model.skus[i].sizeName != null)
                                aa = aa + model.skus[i].sizeName + InfoSignatures_AttributesName1;
                            else
                                aa = aa + "--" + InfoSignatures_AttributesName1;
                            //判断截取出来的是否包含http:或https:
                            if (model.skus[i].colorImageUrl == null)
                            {
                                aa = aa + s[0] + InfoSignatures_AttributesName1;
                            }
                            else
                            {
                                if (!model.skus[i].colorImageUrl.Contains("http:") && !model.skus[i].colorImageUrl.Contains("https:"))
                                {
                                    aa = aa + "https:" + model.skus[i].colorImageUrl + InfoSignatures_AttributesName1;
                                }
                                else
                                {
                                    aa = aa + model.skus[i].colorImageUrl + InfoSignatures_AttributesName1;
                                }
                            }
                            // Discount price, price and stock come from the SKU itself here;
                            // object-typed values that are null concatenate as empty strings.
                            aa = aa + model.skus[i].discountPrice + InfoSignatures_AttributesName1;
                            aa = aa + model.skus[i].price + InfoSignatures_AttributesName1;
                            aa = aa + model.skus[i].stockCount + InfoSignatures_AttributesName1;
                            aa = aa + "--" + InfoSignatures_AttributesName1;
                            aa += "1";
                            aa = aa + InfoSignatures_AttributesName + "\r\n";
                            bb += aa;
                        }
                        else
                        {
                            // Reached only when a SKU has no size children and both its colour and
                            // size names are null. No size is added to 尺码, and the row's size
                            // field is "--".
                            if (model.skus[i].colorName == "图片色" || model.skus[i].colorImageUrl == null)
                            {
                                string[] s = LannoVik.common.Helper.splitSpecial(Result["商品主图"], InfoSignatures_AttributesName, true);
                                if (string.IsNullOrWhiteSpace(model.skus[i].colorName))
                                {
                                    isHaveSku.Add("图片色|" + s[0]);
                                }
                                else
                                {
                                    isHaveSku.Add(model.skus[i].colorName + "|" + s[0]);
                                }
                            }
                            else
                            {
                                isHaveSku.Add(model.skus[i].colorName + "|" + model.skus[i].colorImageUrl);
                            }
                            aa = "--" + InfoSignatures_AttributesName1;
                            if (string.IsNullOrWhiteSpace(model.skus[i].colorName))
                            {
                                aa = aa + "图片色" + InfoSignatures_AttributesName1;
                            }
                            else
                            {
                                aa = aa + model.skus[i].colorName + InfoSignatures_AttributesName1;
                            }
                            aa = aa + "--" + InfoSignatures_AttributesName1;
                            //判断截取出来的是否包含http:或https:

                            if (model.skus[i].colorName == "图片色" || (string.IsNullOrWhiteSpace(model.skus[i].colorName)) || model.skus[i].colorImageUrl == null)
                            {
                                string[] s = LannoVik.common.Helper.splitSpecial(Result["商品主图"], InfoSignatures_AttributesName, true);
                                aa = aa + s[0] + InfoSignatures_AttributesName1;
                            }
                            else
                            {
                                if (!model.skus[i].colorImageUrl.Contains("http:") && !model.skus[i].colorImageUrl.Contains("https:"))
                                {
                                    aa = aa + "https:" + model.skus[i].colorImageUrl + InfoSignatures_AttributesName1;
                                }
                                else
                                {
                                    aa = aa + model.skus[i].colorImageUrl + InfoSignatures_AttributesName1;
                                }
                            }
                            // A null discount price falls back to 商品价格, the product-level price
                            // taken from the first discountPrice in the reply.
                            if (model.skus[i].discountPrice == null)
                            {
                                aa = aa + Result["商品价格"] + InfoSignatures_AttributesName1;
                            }
                            else
                            {
                                aa = aa + model.skus[i].discountPrice + InfoSignatures_AttributesName1;
                            }
                            aa = aa + model.skus[i].price + InfoSignatures_AttributesName1;
                            aa = aa + model.skus[i].stockCount + InfoSignatures_AttributesName1;
                            aa = aa + "--" + InfoSignatures_AttributesName1;
                            aa += "1";
                            aa = aa + InfoSignatures_AttributesName + "\r\n";
                            bb += aa;
                        }
                    }
                }

                // Added even when no SKU produced a row, so the key is present, as an empty
                // string, once parsing gets this far.
                Result.Add("商品SKU图构造", bb);

                string strKeyValue = "";
                if (isHaveSku.Count > 0)
                {
                    for (int a = 0; a < isHaveSku.Count; a++)
                    {
                        if (strKeyValue != "")
                        {
                            //判断截取出来的是否包含http:或https:
                            if (!isHaveSku[a].Split('|')[1].Contains("http:") && !isHaveSku[a].Split('|')[1].Contains("https:"))
                            {
                                strKeyValue = strKeyValue + InfoSignatures_AttributesName + isHaveSku[a].Split('|')[0] + InfoSignatures_AttributesName1 + "https:" + isHaveSku[a].Split('|')[1];
                            }
                            else
                            {
                                strKeyValue = strKeyValue + InfoSignatures_AttributesName + isHaveSku[a].Split('|')[0] + InfoSignatures_AttributesName1 + isHaveSku[a].Split('|')[1];
                            }

                        }
                        else
                        {
                            if (!isHaveSku[a].Split('|')[1].Contains("http:") && !isHaveSku[a].Split('|')[1].Contains("https:"))
                            {
                                strKeyValue = isHaveSku[a].Split('|')[0] + InfoSignatures_AttributesName1 + "https:" + isHaveSku[a].Split('|')[1];
                            }
                            else
                            {
                                strKeyValue = isHaveSku[a].Split('|')[0] + InfoSignatures_AttributesName1 + isHaveSku[a].Split('|')[1];
                            }

                        }
                    }
                }
                else
                {
                    // With no colour entries at all, 颜色 holds a single 图片色 entry paired with the
                    // first main image.
                    string[] s = LannoVik.common.Helper.splitSpecial(Result["商品主图"], InfoSignatures_AttributesName, true);
                    strKeyValue = "图片色" + InfoSignatures_AttributesName1 + s[0];
                }
                Result.Add("颜色", strKeyValue);
                string SizeList = "";
                // 尺码 is the collected sizes joined with FG2, duplicates included, or an empty
                // string when none were found.
                if (szieArr.Count > 0)
                {
                    for (int a = 0; a < szieArr.Count; a++)
                    {
                        if (SizeList != "")
                        {
                            SizeList = SizeList + InfoSignatures_AttributesName + szieArr[a];
                        }
                        else
                        {
                            SizeList = szieArr[a];
                        }
                    }
                }
                Result.Add("尺码", SizeList);

                LannoVik.Program.WriteLog("1688采集完成", "1");
            }
            return Result;
        }


        /// <summary>
        /// Has the same parameters as the BaseToolsCls method but returns a List, so it hides that
        /// method; calls on this type throw.
        /// </summary>
        public List<string> Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotSupportedException();
        }
        #endregion
        public string Login(string uName, string passwd)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Explicit interface implementation, so calls made through I_PtTools land here and throw
        /// rather than returning the empty dictionary of BaseToolsCls.
        /// </summary>
        Dictionary<string, string> I_PtTools.Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotSupportedException();
        }

        #region 绑定区

        /// <summary>
        /// Maps a JSON object whose skuProps member holds an inner skuProps array of property
        /// groups, each with named values and optional image URLs. Skumap has no members, so
        /// whatever sits under skuMap is dropped when Json.NET deserializes into it.
        /// </summary>
        public class GetSKuModel
        {
            public Skuprops skuProps { get; set; }
            public class Skuprops
            {
                public string payAmount { get; set; }
                public string countdown { get; set; }
                public string installmentOffer { get; set; }
                public string isConsignMarketOffer { get; set; }
                public string isCybMicroSupply { get; set; }
                public string isEMallOffer { get; set; }
                public string isPreheatOffer { get; set; }
                public string channelStockAmount { get; set; }
                public string requestSK { get; set; }
                public string sellerLoginId { get; set; }
                public string sellerMemberId { get; set; }
                public string sellerUserId { get; set; }
                public string isBuyerLogin { get; set; }
                public string token { get; set; }
                public Skuprop[] skuProps { get; set; }
                public Skumap skuMap { get; set; }
                public string previewImageUrl { get; set; }
                public string offerId { get; set; }
                public string offerSubject { get; set; }
                public string showPromotionDiscount { get; set; }
                public string isPromotionOffer4PC { get; set; }
                public string beginAmount { get; set; }
                public string totalCanBookCount { get; set; }
                public string isSupportMix { get; set; }
                public string hasConsignPrice { get; set; }
                public string hasConsignReation { get; set; }
                public string mixAmount { get; set; }
                public string mixNumber { get; set; }
                public string mixBegin { get; set; }
                public string unit { get; set; }
                public string sellScale { get; set; }
                public string sellUnit { get; set; }
                public string promotionLimitCount { get; set; }
                public string personLimitCount { get; set; }
                public string isOfferSupportOnlineTrade { get; set; }
                public string isOfferDetailShielding { get; set; }
                public string isHottiming { get; set; }
                public string isRunning { get; set; }
                public string pageScene { get; set; }
                public string displayPrice { get; set; }
                public string promotionDisplayPrice { get; set; }
                public string flow { get; set; }
                public string activityBtnCartBackgroundColor { get; set; }
                public string activityBtnCartBackgroundImage { get; set; }
                public string visitorPicAuth { get; set; }
                public string visitorPriceAuth { get; set; }
            }

            public class Skumap
            {
            }

            public class Skuprop
            {
                public string prop { get; set; }
                public Value[] value { get; set; }
            }

            public class Value
            {
                public string imageUrl { get; set; }
                public string name { get; set; }
            }

        }

        /// <summary>
        /// Target of the SKU fragment rebuilt in Get_ItemInfo; only skus is read at the top level.
        /// Many fields are typed object and are written into rows by string concatenation, so a
        /// JSON number prints in its .NET text form and a null prints as nothing.
        /// </summary>
        public class XDModel
        {
            public Sku[] skus { get; set; }
            public class Sku
            {
                public object capacity { get; set; }
                public object colorId { get; set; }
                public string colorImageUrl { get; set; }
                public string[] colorImageUrls { get; set; }
                public string colorName { get; set; }
                public object colorRectangleImageUrls { get; set; }
                public object costPrice { get; set; }
                public object detailUrl { get; set; }
                public object discountPrice { get; set; }
                public bool existSizeSku { get; set; }
                public bool fission { get; set; }
                public object heightPrice { get; set; }
                public object id { get; set; }
                public object lowPrice { get; set; }
                public object marketPrice { get; set; }
                public string originalColorName { get; set; }
                public object originalSizeName { get; set; }
                public object outerCode { get; set; }
                public object pingouPrice { get; set; }
                public object price { get; set; }
                public object propValue { get; set; }
                public object properties { get; set; }
                public bool singleColorSku { get; set; }
                public bool singleSizeSku { get; set; }
                public object sizeId { get; set; }
                public object sizeName { get; set; }
                public int sizeSkuLength { get; set; }
                /// <summary>
                /// Get_ItemInfo reads Length on this array for every SKU, so each SKU in the
                /// fragment needs a sizeSkus array, even an empty one.
                /// </summary>
                public Sizesku[] sizeSkus { get; set; }
                public string skuName { get; set; }
                public int stockCount { get; set; }
                public object subTitle { get; set; }
                public object transparentImageUrl { get; set; }
                public bool unsale { get; set; }
            }

            public class Sizesku
            {
                public object capacity { get; set; }
                public object colorId { get; set; }
                public object colorImageUrl { get; set; }
                public object colorImageUrls { get; set; }
                public string colorName { get; set; }
                public object colorRectangleImageUrls { get; set; }
                public object costPrice { get; set; }
                public object detailUrl { get; set; }
                /// <summary>
                /// A float here, unlike the object-typed Sku.discountPrice, so an absent value
                /// leaves 0 and the row shows 0 rather than an empty field.
                /// </summary>
                public float discountPrice { get; set; }
                public bool existSizeSku { get; set; }
                public bool fission { get; set; }
                public float heightPrice { get; set; }
                public long id { get; set; }
                public float lowPrice { get; set; }
                public float marketPrice { get; set; }
                public string originalColorName { get; set; }
                public string originalSizeName { get; set; }
                public object outerCode { get; set; }
                public object pingouPrice { get; set; }
                public object price { get; set; }
                public object propValue { get; set; }
                public object properties { get; set; }
                public bool singleColorSku { get; set; }
                public bool singleSizeSku { get; set; }
                public object sizeId { get; set; }
                public string sizeName { get; set; }
                public int sizeSkuLength { get; set; }
                public object[] sizeSkus { get; set; }
                public string skuName { get; set; }
                public int stockCount { get; set; }
                public object subTitle { get; set; }
                public object transparentImageUrl { get; set; }
                public bool unsale { get; set; }
            }
        }
        #endregion
    }
}
