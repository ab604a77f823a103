/*
 * Turns one saved product page into a dictionary of named text fields for the I_PtTools interface.
 * The page is scanned in a fixed order: title, category and main images, then color and size
 * properties, attributes, item id and 货号. Two further GET requests follow, one for the description
 * images and one for stock and prices. Maps filled in the earlier steps (data-value to color,
 * data-value to size, color to image) are read in the last step, so these steps must keep their
 * order. That step joins them with the price and stock maps into one SKU text block. A saved
 * cookie value, read and cleared through Helper, decides how the stock and price request is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;
using LannoVik.common;
using Newtonsoft.Json;
using System.Data;
using LannoVik;

namespace PTTools
{
    /// <summary>
    /// 天猫相关函数
    /// </summary>
    public class TianMaoTools : BaseToolsCls, I_PtTools
    {
        /// <summary>
        /// Parses a saved product page into a flat dictionary of named fields; multi-value fields
        /// are joined with 颜色链接分割符. Any exception leaves the dictionary empty, so callers never
        /// get a partly filled one.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            // Holds the current search mark (a quoted key such as "stock" or "price") while a
            // value is cut out of a JSON fragment by IndexOf and Substring.
            string jmPriceStr = "";
            string goodID = ""; //商品ID
            // Separates the items of a multi-value field, and also ends each SKU row in 商品SKU图构造.
            string 颜色链接分割符 = "*M*-*FG2*";
            // Separates a color name from its image, and the fields inside each SKU row.
            string 颜色链接与图片分割 = "*M*-*FG3*";
            // Maps a size entry's data-value to its size text; step 603 looks SKU ids up in it.
            Dictionary<string, string> dic_Size = new Dictionary<string, string>();//尺码图片key,尺码val键值对
            // Despite the trailing note, this maps a color entry's data-value to its color name,
            // which step 580 looks up by SKU id.
            Dictionary<string, string> dic_ColorImg = new Dictionary<string, string>();//颜色定价键值对
            // Filled from the promoData block: SKU key to promotional price.
            Dictionary<string, string> dic_sizePrice = new Dictionary<string, string>();//尺码定价键值对
            // Filled from the originalPrice block: SKU key to original price.
            Dictionary<string, string> dic_colorPrice = new Dictionary<string, string>();//颜色定价键值对
            // SKU key to the stock text found after "stock": in the dynStock reply.
            Dictionary<string, string> dic_Num = new Dictionary<string, string>();//库存
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Color name to the first color-swatch image found for that name; read at 627 to give
            // each SKU row an image.
            Dictionary<string, string> dic_sizeColorImg = new Dictionary<string, string>();//尺码的颜色图片
            // These lists are reused by every region, so each region must assign them before
            // reading them.
            List<string> tempList = null;
            List<string> tempList2 = null;
            List<string> tempList3 = null;
            List<string> tempList4 = null;
            string goodTitle = "";//商品title
            try
            {

                #region 验证

                // The 此宝贝已下架 marker is matched only past position 0. When it is found, the method
                // returns at once with 商品存在 = "0" and nothing else parsed.
                if (GoodPageStr.IndexOf("此宝贝已下架") > 0)
                {
                    dic.Add("商品存在", "0");
                    dic.Add("此宝贝已下架", "1");
                    return dic;
                }
                #endregion
                #region 获取标题
                // The title comes from the value attribute of the hidden input named title. With
                // no title, 商品存在 is set to "0" and the method returns before any other field is
                // read.
                string startMark = "name=\"title\" value=\"";
                string endMark = "\" />";
                tempList = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 1, false);
                if (tempList.Count > 0)
                {
                    goodTitle = tempList[0];
                    dic.Add("商品存在", "1");
                    dic.Add("商品标题", goodTitle);
                }
                else
                {
                    dic.Add("商品存在", "0");
                    return dic;
                }
                #endregion



                #region 获取主图
                // TaobaoCateID is optional: when the categoryId mark is absent the key is simply
                // not added.
                startMark = "\"categoryId\":\"";
                endMark = "\"}";
                tempList = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 1, false);
                if (tempList.Count > 0)
                {
                    dic.Add("TaobaoCateID", tempList[0]);
                }
                startMark = "<ul id=\"J_UlThumb\" class=\"tb-thumb tm-clear\">";
                endMark = "</ul>";
                tempList = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 1, false);
                startMark = "<img src=\"";
                endMark = "\"";

                // Assumes the thumbnail list exists; if not, tempList[0] throws and the method
                // returns an empty dictionary.
                tempList = BaseTools.str_FindStr(tempList[0], startMark, endMark, 0, true, false, false, "https:");
                string mainPic = "";
                foreach (string tempStr in tempList)
                {
                    // Thumbnails whose address contains 460x460xz are left out. Every other one
                    // goes through HandleXiaoTu and is joined in page order.
                    if (tempStr.Contains("460x460xz"))
                    {
                        continue;
                    }

                    if (mainPic != "")
                    {

                        mainPic += 颜色链接分割符 + AnalysisTools.Common.Helper.HandleXiaoTu(tempStr);

                    }
                    else
                    {
                        mainPic = AnalysisTools.Common.Helper.HandleXiaoTu(tempStr);
                    }
                }
                dic.Add("商品主图", mainPic);
                #endregion

                #region 获取颜色链接

                // Collects the data-property value of every sale-property list whose class begins
                // like an image list; step 128 turns each value back into a start mark.
                startMark = "<ul data-property=\"";
                endMark = "\" class=\"tm-clear J_TSaleProp tb-img";
                tempList = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 0, true);
                if (tempList != null && tempList.Count > 0)
                {

                    foreach (string temp in tempList)
                    {
                        // Values longer than 10 characters are skipped, so only short property ids
                        // are looked up again.
                        if (temp.Length > 10)
                        {
                            continue;
                        }
                        startMark = "<ul data-property=\"" + temp + "\" class=\"tm-clear J_TSaleProp tb-img";
                        endMark = "</ul>";
                        tempList2 = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 1, false);

                        if (tempList2 != null && tempList2.Count > 0)
                        {
                            startMark = "<li ";
                            endMark = "</li>";
                            tempList3 = BaseTools.str_FindStr(tempList2[0], startMark, endMark, 0);

                            string colorStr = "";
                            foreach (string tempStr in tempList3)
                            {

                                startMark = "<span";
                                endMark = "</span>";
                                // Takes the first span in the entry and drops everything up to its
                                // first ">", leaving the color name. An entry with no span throws,
                                // and the catch then empties the result.
                                string colorName = BaseTools.str_FindStr(tempStr, startMark, endMark, 0)[0];
                                colorName = colorName.Substring(colorName.IndexOf(">") + 1);
                                startMark = "background:url(";
                                endMark = "_40x40q90.jpg)";
                                // Swatch images end in _40x40q90.jpg. That suffix is the end mark,
                                // so the stored address stops just before it.
                                tempList4 = BaseTools.str_FindStr(tempStr, startMark, endMark, 0, false, false, false, "https:");
                                if (colorStr != "")
                                {
                                    colorStr += 颜色链接分割符 + colorName;
                                    if (tempList4 != null && tempList4.Count > 0)
                                    {
                                        colorStr += 颜色链接与图片分割 + tempList4[0];
                                        // When two colors share a name, the first image is kept.
                                        if (!dic_sizeColorImg.ContainsKey(colorName))
                                        {
                                            dic_sizeColorImg.Add(colorName, tempList4[0]);
                                        }
                                    }

                                }
                                else
                                {
                                    colorStr = colorName;
                                    if (tempList4 != null && tempList4.Count > 0)
                                    {
                                        colorStr += 颜色链接与图片分割 + tempList4[0];
                                        if (!dic_sizeColorImg.ContainsKey(colorName))
                                        {
                                            dic_sizeColorImg.Add(colorName, tempList4[0]);
                                        }
                                    }
                                }
                                startMark = "data-value=\"";
                                endMark = "\"";
                                string data_value = BaseTools.str_FindStr(tempStr, startMark, endMark, 0)[0];
                                // Add throws on a repeated data-value, and the whole parse then
                                // fails.
                                dic_ColorImg.Add(data_value, colorName);

                            }

                            // Only the first color list found becomes 颜色. dic_ColorImg still
                            // gathers entries from every list.
                            if (!dic.ContainsKey("颜色"))
                            {
                                dic.Add("颜色", colorStr);
                            }

                        }
                    }

                }
                else
                {
                    // With no color list, a single pseudo-color 图片色 is made from the first main
                    // image. The trailing comma added on the next line is removed again on the
                    // line after, so only the newline, quote and backslash stripping has an
                    // effect.
                    string[] arr = LannoVik.common.Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                    string arr_0 = arr[0].Replace("\n", "").Replace("\"", "").Replace("\\", "") + ",";
                    string colorPic = "";
                    colorPic = "图片色" + 颜色链接与图片分割 + arr_0.Replace(",", "");
                    dic.Add("颜色", colorPic);
                }
                #endregion

                #region 获取尺码元素
                startMark = "<ul data-property=\"";
                endMark = "\" class=\"tm-clear J_TSaleProp   ";
                // Here the class is followed by spaces instead of tb-img, so the image-style color
                // lists from 116 are not matched again.
                tempList = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 0, true);
                if (tempList != null && tempList.Count > 0)
                {
                    string sizeStr = "";
                    foreach (string temp in tempList)
                    {
                        if (temp.Length > 10)
                        {
                            continue;
                        }
                        startMark = "<ul data-property=\"" + temp + "\" class=\"tm-clear J_TSaleProp";
                        endMark = "</ul>";
                        tempList2 = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 1, false);

                        startMark = "<li ";
                        endMark = "</li>";
                        // Indexes the first match without a check, so a property id whose list
                        // cannot be found makes the parse fail.
                        tempList3 = BaseTools.str_FindStr(tempList2[0], startMark, endMark, 0);

                        foreach (string tempStr in tempList3)
                        {
                            startMark = "<span>";
                            endMark = "</span>";
                            string size = BaseTools.str_FindStr(tempStr, startMark, endMark, 0)[0];
                            if (sizeStr != "")
                            {
                                sizeStr += 颜色链接分割符 + size;
                            }
                            else
                            {
                                sizeStr = size;
                            }
                            startMark = "data-value=\"";
                            endMark = "\"";
                            string data_valueSize = BaseTools.str_FindStr(tempStr, startMark, endMark, 0)[0];
                            // An entry whose data-value contains -1:-1 wipes every size gathered
                            // so far and is not added to dic_Size. Sizes after it start a fresh
                            // list.
                            if (data_valueSize.Contains("-1:-1"))
                            {
                                sizeStr = "";
                                continue;
                            }

                            dic_Size.Add(data_valueSize, size);
                        }
                    }
                    if (!dic.ContainsKey("尺码"))
                    {
                        dic.Add("尺码", sizeStr);
                    }
                    // More than two size-style property lists, together with a 颜色 field, mark the
                    // item as 多规格. Step 561 can set the same flag from the SKU keys.
                    if (tempList.Count > 2 && dic.ContainsKey("颜色"))
                    {
                        if (!dic.ContainsKey("多规格"))
                        {
                            dic.Add("多规格", "1");
                        }
                    }

                }
                #endregion

                #region 获取商品属性

                startMark = "<ul id=\"J_AttrUL\">";
                endMark = "</ul>";

                tempList = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 1, false);
                if (tempList != null && tempList.Count > 0)
                {
                    startMark = ">";
                    endMark = "</li>";
                    // Each attribute is the text between ">" and "</li>", with "&nbsp;" passed to
                    // the finder as replacement text.
                    tempList = BaseTools.str_FindStr(tempList[0], startMark, endMark, 0, false, false, false, "", "", "&nbsp;", "");
                    // All attributes become one string joined with 颜色链接分割符. An empty string is
                    // stored when the attribute list is missing, so 商品属性 always exists for the 货号
                    // check below.
                    string pdtAttr = "";
                    foreach (string temp in tempList)
                    {
                        if (pdtAttr != "")
                        {
                            pdtAttr += 颜色链接分割符 + temp;
                        }
                        else
                        {
                            pdtAttr = temp;
                        }
                    }
                    pdtAttr = BaseTools.UnicodeReplace(pdtAttr);

                    dic.Add("商品属性", pdtAttr);
                }
                else
                {
                    dic.Add("商品属性", "");
                }
                #endregion

                #region 货号
                startMark = "g_config={";
                endMark = "}";
                // The itemId mark is looked for inside the g_config block with spaces removed, so
                // itemId : "x" also matches. With no g_config block the whole page is searched
                // instead.
                tempList = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 1, true);
                string g_config = "";
                if (tempList.Count > 0)
                {
                    g_config = tempList[0];
                }
                g_config = g_config.Replace(" ", "");
                startMark = "itemId:\"";
                endMark = "\",";
                if (g_config != "")
                {
                    tempList = BaseTools.str_FindStr(g_config, startMark, endMark, 1, false);
                }
                else
                {
                    tempList = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 1, false);
                }

                // Each attribute is split on an ASCII colon, or failing that a full-width one. The
                // first key seen wins, and the value is only the part between the first and second
                // colon, so "a:b:c" gives "b".
                if (dic["商品属性"].Contains("货号"))
                {
                    Dictionary<string, string> dic_pdtattr = new Dictionary<string, string>();
                    string[] pdtAttrList = dic["商品属性"].Split(new[] { 颜色链接分割符 }, StringSplitOptions.RemoveEmptyEntries);
                    for (int idx = 0; idx < pdtAttrList.Length; idx++)
                    {
                        if (pdtAttrList[idx].Contains(":"))
                        {
                            if (!dic_pdtattr.ContainsKey(pdtAttrList[idx].Split(':')[0]))
                            {
                                dic_pdtattr.Add(pdtAttrList[idx].Split(':')[0], pdtAttrList[idx].Split(':')[1]);
                            }
                        }
                        else if (pdtAttrList[idx].Contains("："))
                        {
                            if (!dic_pdtattr.ContainsKey(pdtAttrList[idx].Split('：')[0]))
                            {
                                dic_pdtattr.Add(pdtAttrList[idx].Split('：')[0], pdtAttrList[idx].Split('：')[1]);
                            }
                        }
                    }
                    // If 货号 appears in the text but no attribute has exactly that key, this lookup
                    // throws and the result ends up empty.
                    dic.Add("商品货号", dic_pdtattr["货号"]);

                }
                if (tempList.Count > 0)
                {
                    goodID = tempList[0];
                    dic.Add("商品ID", tempList[0]);
                }
                // Without a 货号 attribute the item id is used as 商品货号; it is an empty string when
                // no id was found.
                if (!dic.ContainsKey("商品货号"))
                {
                    dic.Add("商品货号", goodID);
                }

                #endregion

                #region 商品详情图
                startMark = "\"descUrl\":\"";
                endMark = "\"";
                tempList = BaseTools.str_FindStr(GoodPageStr, startMark, endMark, 1, false);
                string desc = "";
                string descUrl = "";
                if (tempList.Count > 0)
                {
                    // The found value is made into a request address by prefixing http:, and the
                    // reply is decoded as GBK.
                    descUrl = "http:" + tempList[0];
                    desc = OpenUrl(descUrl, "Get", "", false, null, Encoding.GetEncoding("gbk"));
                    startMark = "src=\"";
                    endMark = "\"";
                    tempList = BaseTools.str_FindStr(desc, startMark, endMark, 0);
                    // When the first reply holds no src attribute at all, the same is tried once
                    // with httpsDescUrl.
                    if (tempList.Count == 0)
                    {
                        List<string> tempList10 = BaseTools.str_FindStr(GoodPageStr, "\"httpsDescUrl\":\"", "\"", 1, false);
                        if (tempList10.Count > 0)
                        {
                            descUrl = "http:" + tempList10[0];
                            desc = OpenUrl(descUrl, "Get", "", false, null, Encoding.GetEncoding("gbk"));
                            startMark = "src=\"";
                            endMark = "\"";
                            tempList = BaseTools.str_FindStr(desc, startMark, endMark, 0);
                        }
                    }


                    string descPic = "";
                    foreach (string temp in tempList)
                    {
                        // One fixed lazy-load placeholder image is dropped. Every other src has
                        // http: turned into https: before joining.
                        if (temp != "https://assets.alicdn.com/kissy/1.0.0/build/imglazyload/spaceball.gif")
                        {
                            if (descPic != "")
                            {
                                descPic += 颜色链接分割符 + temp.Replace("http:", "https:");
                            }
                            else
                            {
                                descPic = temp.Replace("http:", "https:");
                            }
                        }
                    }

                    dic.Add("商品详情图", descPic);
                }
                else
                {
                    dic.Add("商品详情图", "");
                }
                #endregion

                #region 获取SKU构造图
                // The request asks for stock, price, original price and promotion data for goodID;
                // an empty goodID still sends the request.
                descUrl = "https://detailskip.taobao.com/service/getData/1/p2/item/detail/sib.htm?itemId=" + goodID + "&modules=dynStock,price,originalPrice,xmpPromotion";

                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers.Add("Referer", "https://item.taobao.com/item.htm?id=" + goodID);
                string Referer = "https://item.taobao.com/item.htm?id=" + goodID;
                string tianmao_cookie = LannoVik.common.Helper.GetValue("tianmao_cookie");
                // With a saved tianmao_cookie the request goes through HttpHelper with the cookie
                // and referer. Otherwise it goes through OpenUrl with the Referer header.
                if (!string.IsNullOrEmpty(tianmao_cookie))
                {
                    desc = LannoVik.common.HttpHelper.HttpGet(descUrl, "", "gbk", tianmao_cookie, Referer);
                }
                else
                {
                    desc = OpenUrl(descUrl, "Get", "", true, headers, Encoding.GetEncoding("gbk"));
                }
                // The 受限 reply triggers one more OpenUrl request, and the saved cookie is cleared
                // so the next item goes through OpenUrl from the start.
                if (desc.Contains("IP受限，请换IP后继续采集"))
                {
                    desc = OpenUrl(descUrl, "Get", "", true, headers, Encoding.GetEncoding("gbk"));
                    LannoVik.common.Helper.SaveValue("tianmao_cookie", "");
                }
                // This last request runs only when no reply text was received above.
                if (string.IsNullOrEmpty(desc))
                {
                    desc = OpenUrl(descUrl, "Get", "", true, headers, Encoding.GetEncoding("gbk"));
                }

                // Unescapes \" then \\ then \/ so that the plain-quote marks below can match the
                // reply text.
                desc = desc.Replace("\\\"", "\"").Replace("\\\\", "\\").Replace("\\/", "/");

                desc = BaseTools.UnicodeReplace(desc);

                // The price and stock regions run only when the reply holds the code 0 / SUCCESS
                // tail. Otherwise no 商品SKU图构造, 原价 or 商品价格 keys are added.
                if (!(desc.IndexOf("\"code\":0,\"message\":\"SUCCESS\"}") < 0))
                {
                    startMark = "\"originalPrice\"";
                    endMark = "\"dynStock\"";
                    tempList = BaseTools.str_FindStr(desc, startMark, endMark, 1, false);

                    if (tempList != null && tempList.Count > 0)
                    {
                        startMark = "\"def\":{\"price\":\"";
                        endMark = "\"}";
                        tempList2 = BaseTools.str_FindStr(tempList[0], startMark, endMark, 0);
                        // 原价 is the def price of the originalPrice block; the block is cut off
                        // where dynStock starts.
                        dic.Add("原价", tempList2[0]);

                        startMark = "\";";
                        endMark = "}";
                        // Each match starts just after a quote-semicolon pair, so its text begins
                        // with the SKU key. For example, from 1:2;3:4;":{"price":"10.00"} the key
                        // is "1:2;3:4" (before ;") and the price is "10.00": the text starts 8
                        // characters past the price":" mark and ends at the next quote.
                        tempList2 = BaseTools.str_FindStr(tempList[0], startMark, endMark, 0);

                        foreach (string tempText in tempList2)
                        {
                            string s_prices = tempText.Substring(0, tempText.IndexOf(";\""));
                            int start = tempText.IndexOf("price\":\"") + 8;
                            int end = tempText.IndexOf("\"", start);
                            string prices = tempText.Substring(start, end - start);
                            dic_colorPrice.Add(s_prices, prices);
                        }
                    }

                    startMark = "\"sku\"";
                    endMark = "\"promotion\"";
                    tempList = BaseTools.str_FindStr(desc, startMark, endMark, 1, false);
                    if (tempList != null && tempList.Count > 0)
                    {
                        startMark = "\";";
                        endMark = "}";
                        // Stock entries come from the sku section up to promotion. A segment with
                        // no "stock": mark is skipped, and the stock text runs up to the next "}".
                        tempList2 = BaseTools.str_FindStr(tempList[0], startMark, endMark, 0, false, false, false, "", "}");
                        foreach (string tempText in tempList2)
                        {
                            string s_prices = tempText.Substring(0, tempText.IndexOf(";\""));
                            jmPriceStr = "\"stock\":";
                            int priceStartIndex = tempText.IndexOf(jmPriceStr);
                            if (priceStartIndex == -1)
                            {
                                continue;
                            }
                            priceStartIndex = priceStartIndex + jmPriceStr.Length;
                            int priceEndIndex = tempText.IndexOf("}", priceStartIndex);
                            string prices = tempText.Substring(priceStartIndex, priceEndIndex - priceStartIndex);
                            dic_Num.Add(s_prices, prices);
                        }


                    }

                    #region 获取SKU价格
                    startMark = "\"promoData\":{";
                    endMark = "\"saleDetailMap\"";
                    tempList = BaseTools.str_FindStr(desc, startMark, endMark, 1, false);
                    // promoData is read up to saleDetailMap. Its def price becomes 商品价格, and each
                    // per-SKU price ends at the next quote-comma pair.
                    if (tempList != null && tempList.Count > 0)
                    {
                        startMark = "\"def\":";
                        endMark = "}]";
                        tempList2 = BaseTools.str_FindStr(tempList[0], startMark, endMark, 0);
                        if (tempList2 != null && tempList2.Count > 0)
                        {
                            jmPriceStr = "\"price\":\"";
                            int priceStartIndex2 = tempList2[0].IndexOf(jmPriceStr);
                            if (priceStartIndex2 > -1)
                            {
                                priceStartIndex2 = priceStartIndex2 + jmPriceStr.Length;
                                int priceEndIndex2 = tempList2[0].IndexOf("\",", priceStartIndex2);
                                string prices = tempList2[0].Substring(priceStartIndex2, priceEndIndex2 - priceStartIndex2);

                                dic.Add("商品价格", prices);
                            }
                        }

                        startMark = "\";";
                        endMark = "}]";
                        tempList2 = BaseTools.str_FindStr(tempList[0], startMark, endMark, 0, false, false, false, "", "}");
                        foreach (string tempText in tempList2)
                        {
                            string s_prices = tempText.Substring(0, tempText.IndexOf(";\""));
                            jmPriceStr = "\"price\":\"";
                            int priceStartIndex2 = tempText.IndexOf(jmPriceStr);
                            if (priceStartIndex2 == -1)
                            {
                                continue;
                            }
                            priceStartIndex2 = priceStartIndex2 + jmPriceStr.Length;
                            int priceEndIndex2 = tempText.IndexOf("\",", priceStartIndex2);
                            string prices = tempText.Substring(priceStartIndex2, priceEndIndex2 - priceStartIndex2);
                            dic_sizePrice.Add(s_prices, prices);
                        }
                    }

                    #endregion


                    #region 重新梳理SKU构造图数据
                    string dic_jm = "";
                    List<double> price_List = new List<double>();
                    #region 验证是否有多规格
                    string duoguige = "";
                    Dictionary<string, string> dic_rule_chk = new Dictionary<string, string>();
                    // Promotional keys are used when there are any, else original-price keys. The
                    // map chosen here alone decides which SKU rows are written below, so a key
                    // found only in dic_Num produces no row.
                    if (dic_sizePrice.Count > 0)
                    {
                        dic_rule_chk = dic_sizePrice;
                    }
                    else
                    {
                        dic_rule_chk = dic_colorPrice;
                    }

                    if (dic_rule_chk.Count > 0)
                    {
                        foreach (string dic_rule in dic_rule_chk.Keys)
                        {
                            // Splitting on ';' with empties removed counts the properties in a
                            // key. "1:2;3:4" gives 2 and does not count, while "1:2;3:4;5:6" gives
                            // 3 and sets 多规格.
                            string[] dic_rule_arr = dic_rule.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (dic_rule_arr.Length > 2)
                            {
                                duoguige = "1";
                                break;
                            }
                        }

                        if (!string.IsNullOrEmpty(duoguige))
                        {
                            if (!dic.ContainsKey("多规格"))
                            {
                                dic.Add("多规格", "1");
                            }
                        }

                    }
                    #endregion


                    foreach (string dic_rule in dic_rule_chk.Keys)
                    {
                        // -1:-1; entries are removed before splitting, so index 0 to 2 refer only
                        // to real property ids.
                        string[] dic_rule_arr = dic_rule.Replace("-1:-1;", "").Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                        // Each row is the SKU key followed by these fields, each ended by
                        // 颜色链接与图片分割: color name or 图片色, size or "--", color image or "--", price,
                        // price, stock or "0", item id. A final "1", then 颜色链接分割符 and CRLF, closes
                        // the row.
                        dic_jm += dic_rule + 颜色链接与图片分割;
                        string colorStr = "";
                        if (dic_rule_arr != null)
                        {
                            #region 规格图片
                            // The first of the first three property ids that is a known color
                            // data-value supplies the color. The same order is used for the size
                            // just below.
                            if (dic_ColorImg.Count > 0 && dic_ColorImg.ContainsKey(dic_rule_arr[0]))
                            {
                                dic_jm += dic_ColorImg[dic_rule_arr[0]] + 颜色链接与图片分割;
                                colorStr = dic_ColorImg[dic_rule_arr[0]];
                            }
                            else if (dic_ColorImg.Count > 0 && dic_ColorImg.ContainsKey(dic_rule_arr[1]))
                            {
                                dic_jm += dic_ColorImg[dic_rule_arr[1]] + 颜色链接与图片分割;
                                colorStr = dic_ColorImg[dic_rule_arr[1]];
                            }
                            else if (dic_ColorImg.Count > 0 && dic_ColorImg.ContainsKey(dic_rule_arr[2]))
                            {
                                dic_jm += dic_ColorImg[dic_rule_arr[2]] + 颜色链接与图片分割;
                                colorStr = dic_ColorImg[dic_rule_arr[2]];
                            }
                            else
                            {
                                dic_jm += "图片色" + 颜色链接与图片分割;
                            }

                            #endregion

                            #region 尺码图片
                            if (dic_Size.Count > 0 && dic_Size.ContainsKey(dic_rule_arr[0]))
                            {
                                dic_jm += dic_Size[dic_rule_arr[0]] + 颜色链接与图片分割;
                            }
                            else if (dic_Size.Count > 0 && dic_Size.ContainsKey(dic_rule_arr[1]))
                            {
                                dic_jm += dic_Size[dic_rule_arr[1]] + 颜色链接与图片分割;
                            }
                            else if (dic_Size.Count > 0 && dic_Size.ContainsKey(dic_rule_arr[2]))
                            {
                                dic_jm += dic_Size[dic_rule_arr[2]] + 颜色链接与图片分割;
                            }
                            else
                            {
                                dic_jm += "--" + 颜色链接与图片分割;
                            }
                            #endregion
                        }
                        else
                        {
                            dic_jm += "--" + 颜色链接与图片分割 + "--" + 颜色链接与图片分割;
                        }

                        string arr_jm = "--";
                        // colorStr stays empty when no color matched, and the image field then
                        // falls back to "--".
                        if (dic_sizeColorImg.ContainsKey(colorStr))
                        {
                            arr_jm = dic_sizeColorImg[colorStr];
                        }
                        dic_jm += arr_jm + 颜色链接与图片分割;


                        // The first price field prefers the promotional price and the second
                        // prefers the original price. If only one map has the key, both fields get
                        // that price; for example, a promo price of 99.00 alone fills both.
                        if (dic_sizePrice.Count > 0 && dic_sizePrice.ContainsKey(dic_rule))
                        {
                            dic_jm += dic_sizePrice[dic_rule] + 颜色链接与图片分割;
                            price_List.Add(Convert.ToDouble(dic_sizePrice[dic_rule]));
                        }
                        else
                        {
                            if (dic_colorPrice.Count > 0 && dic_colorPrice.ContainsKey(dic_rule))
                            {
                                dic_jm += dic_colorPrice[dic_rule] + 颜色链接与图片分割;
                                price_List.Add(Convert.ToDouble(dic_colorPrice[dic_rule]));
                            }
                            else
                            {
                                dic_jm += "--" + 颜色链接与图片分割;
                            }
                        }

                        if (dic_colorPrice.Count > 0 && dic_colorPrice.ContainsKey(dic_rule))
                        {
                            dic_jm += dic_colorPrice[dic_rule] + 颜色链接与图片分割;
                            price_List.Add(Convert.ToDouble(dic_colorPrice[dic_rule]));
                        }
                        else
                        {
                            if (dic_sizePrice.Count > 0 && dic_sizePrice.ContainsKey(dic_rule))
                            {
                                dic_jm += dic_sizePrice[dic_rule] + 颜色链接与图片分割;
                                price_List.Add(Convert.ToDouble(dic_sizePrice[dic_rule]));
                            }
                            else
                            {
                                dic_jm += "--" + 颜色链接与图片分割;
                            }
                        }

                        if (dic_Num.Count > 0 && dic_Num.ContainsKey(dic_rule))
                        {
                            dic_jm += dic_Num[dic_rule] + 颜色链接与图片分割;
                        }
                        else
                        {
                            // SKUs with no stock entry are written with stock "0".
                            dic_jm += "0" + 颜色链接与图片分割; ;
                        }

                        dic_jm += goodID + 颜色链接与图片分割;

                        dic_jm += "1";
                        dic_jm += 颜色链接分割符 + "\r\n";

                    }
                    dic.Add("商品SKU图构造", dic_jm);
                    #region
                    // When no promotional def price was found, or it is empty, 商品价格 takes the
                    // value of 原价 if that exists.
                    if (!dic.ContainsKey("商品价格"))
                    {
                        if (dic.ContainsKey("原价"))
                        {
                            dic.Add("商品价格", dic["原价"]);
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(dic["商品价格"]))
                        {
                            if (dic.ContainsKey("原价"))
                            {
                                dic["商品价格"] = dic["原价"];
                            }
                        }
                    }
                    #endregion
                    #endregion
                }
                #endregion
            }
            catch (Exception e)
            {
                // A failure part-way gives no fields at all, so a partial item is never taken for a whole one.
                dic.Clear();
            }

            // Reached both after a full parse and after the catch, so the caller gets either every
            // field found or an empty dictionary.
            return dic;
        }
    }
}
