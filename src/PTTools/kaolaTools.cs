/*
 * Turns the raw source of a product page into a dictionary of string fields with Chinese keys: an
 * existence flag, title, item code, main and detail images, price, colours, sizes, colour images,
 * attributes and a built SKU table. Each section finds a region between a start and end marker
 * with BaseTools.str_FindStr, often narrows it with a second marker pair, then joins the hits with
 * the separator *M*-*FG2*. The sections must run in this order because later ones read earlier
 * results back from the dictionary: the colour fallback reads 商品主图, and the SKU table splits 商品颜色,
 * 商品尺码, 商品主图 and 商品SKU图. A page that is delisted or has no title returns early with only 商品存在 set
 * to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LannoVik.common;
using LitJson;
using PTTools.Model;
namespace PTTools
{
    partial class kaolaTools :K3CommonTools, I_PtTools
    {
        /// <summary>
        /// 获取宝贝详情
        /// </summary>
        /// <param name="GoodPageStr">宝贝页源码</param>
        /// <returns>获取宝贝信息</returns>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            string goods_code = "";
            // Separator placed between the values of every multi-value field (images, colours,
            // sizes, attributes, SKU entries); the SKU table later uses *M*-*FG3* to separate the
            // fields inside one entry.
            string qiefen_str = "*M*-*FG2*";
            List<Dictionary<string, string>> SKUList0 = new List<Dictionary<string, string>>();
            Dictionary<string, string> ItemInfoDic = new Dictionary<string, string>();
            List<string> strTempList = null;
            List<string> strTempList2 = null;
            List<string> strTempList4 = null;
            List<string> strTempList3_1 = new List<string>();
            List<string> strTempList3_2 = new List<string>();
            List<string> strTempList3_3 = new List<string>();
            string price = "";
            string oldprice = "";


            string temp_str_start;
            string temp_str_end;
            string rr_str;
            List<string> temp_List;

            #region 判断是否删除
            // A page containing the delisted marker stops here, so the caller gets a dictionary
            // holding only the existence flag and none of the other keys.
            if (GoodPageStr.IndexOf("已下架") > 0)
            {
                ItemInfoDic.Add("商品存在", "0");    //判断商品是否存在 1 存在  0 不存在或下架
                return ItemInfoDic;
            }
            #endregion

            #region 取标题
            temp_str_start = "product-title\">";
            temp_str_end = "</dt>";
            // The title is the first region between the product-title opening and the closing dt
            // tag, with HTML tags removed before whitespace is cleaned.
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            if (strTempList.Count > 0)
            {
                // Plain spaces are stripped before &nbsp; is expanded, so only the entity ends up
                // as spacing in the title.
                string item_title = BaseTools.RemoveHTMLTag(strTempList[0]).Replace("\r", "").Replace("\n", "").Replace(" ", "").Replace("&nbsp;", "  ");
                // The existence flag becomes 1 only once a title is found; a page without the
                // title marker is treated the same as a delisted one.
                ItemInfoDic.Add("商品存在", "1");
                ItemInfoDic.Add("商品标题", item_title);//宝贝标题
            }
            else
            {
                ItemInfoDic.Add("商品存在", "0");
                return ItemInfoDic;
            }

            #endregion

            #region 取款式编码
            temp_str_start = "货号：";
            temp_str_end = "</span>";
            // The item code is looked for first after the 货号 label, and the inner text between ">
            // and </ inside that span is taken; when that label is missing, the text after 商品编码 up
            // to </li> is used instead.
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "</span>", "", "");
            if (strTempList.Count > 0)
            {
                temp_str_start = "\">";
                temp_str_end = "</";
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
                goods_code = strTempList.Count > 0 ? strTempList[0] : "";   //款式编码
            }
            else
            {
                temp_str_start = "商品编码：";
                temp_str_end = "</li>";
                strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
                if (strTempList.Count > 0 && strTempList != null)
                {
                    goods_code = strTempList[0];   //款式编码
                }
            }
            // 商品货号 is always added, as an empty string when neither label matched.
            ItemInfoDic.Add("商品货号", goods_code);
            

            #endregion

            #region 取商品主图
            temp_str_start = "webImageList";
            temp_str_end = ", //";
            // Main images come from the script block that starts at webImageList and ends at ",
            // //"; every "imageUrl": value inside it, up to the next closing brace, becomes one
            // image.
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            if (strTempList.Count > 0)
            {
                temp_str_start = "\"imageUrl\":";
                temp_str_end = "}";
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }
            else
            {
                strTempList = BaseTools.str_FindStr("", temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }
            string imgStr = "";
            foreach (string sTempStr in strTempList)
            {
                if (imgStr != "")
                {
                    // Both single and double quotes are stripped, because each captured value is
                    // still the quoted JSON string.
                    imgStr = imgStr + qiefen_str + sTempStr.Replace("'", "").Replace("\"", "");
                }
                else
                {
                    imgStr = sTempStr.Replace("'", "").Replace("\"", "");
                }
            }
            ItemInfoDic.Add("商品主图", imgStr);
            #endregion

            #region 提取宝贝详情图
            temp_str_start = "goodsDetailContent";
            temp_str_end = "specialGoodsDescription:";
            // The detail HTML sits as an escaped JSON string in the "detail" field of
            // goodsDetailContent, so its attribute quotes appear as backslash-quote pairs.
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            if (strTempList.Count > 0)
            {
                temp_str_start = "\"detail\":\"";
                temp_str_end = "\"factoryGoods\"";
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            }
            // Because of that escaping, an image address is the text after src=\ up to the next
            // backslash; if either outer search failed, the list is already empty and the check
            // below skips it.
            temp_str_start = "src=\\";
            temp_str_end = "\\";
            if (strTempList.Count > 0)
            {
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }
            else
            {
                strTempList = BaseTools.str_FindStr("", temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }
            string imgStr_2 = "";
            foreach (string sTempStr in strTempList)
            {
                if (sTempStr.Contains("http:") || sTempStr.Contains("https:"))
                {
                    if (imgStr_2 != "")
                    {
                        imgStr_2 = imgStr_2 + qiefen_str + sTempStr.Replace("\"", "").Replace("\n", "").Trim();
                    }
                    else
                    {
                        imgStr_2 = sTempStr.Replace("\"", "").Replace("\n", "").Trim();
                    }
                }
                else
                {
                    if (imgStr_2 != "")
                    {
                        imgStr_2 = imgStr_2 + qiefen_str + "http:" + sTempStr.Replace("\"", "").Replace("\n", "").Trim();
                    }
                    else
                    {
                        imgStr_2 = "http:" + sTempStr.Replace("\"", "").Replace("\n", "").Trim();
                    }
                }
            }
            ItemInfoDic.Add("商品详情图", imgStr_2);
            #endregion

            #region 提取宝贝价格

            temp_str_start = "$addGoods";
            temp_str_end = "]);";
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            if (strTempList.Count > 0)
            {
                temp_str_start = "// 商品ID";
                temp_str_end = "// 商品售价";
                // The price is the text between the 商品ID and 商品售价 markers inside the $addGoods
                // script call.
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            }
            // Newlines, tabs and commas are removed, so a captured "\n\t129.00,\n\t" becomes
            // 129.00; the price is empty when either marker is missing.
            price = strTempList.Count > 0 ? strTempList[0].Replace("\n", "").Replace("\t", "").Replace(",", "").Trim() : "";
           
            oldprice = price;
            // Both price keys receive the same captured value.
            ItemInfoDic.Add("商品原价", price);
            ItemInfoDic.Add("商品价格", oldprice);
            #endregion

            #region 颜色
            temp_str_start = "subPropertyNameInfoList\":[]},{";
            temp_str_end = "\"subPropertyNameInfoList\":[]}]";
            // The colour region runs from the end of one property entry with an empty
            // subPropertyNameInfoList to the closing of the list, and each propertyValue string
            // inside it becomes one colour name.
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            temp_str_start = "propertyValue\":\"";
            temp_str_end = "\"";
            if (strTempList.Count > 0)
            {
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }
            else
            {
                strTempList = BaseTools.str_FindStr("", temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }
            rr_str = "";
            foreach (string sTempStr in strTempList)
            {
                if (rr_str != "")
                {
                    rr_str = rr_str + qiefen_str + sTempStr.Replace("\n", "").Trim();
                }
                else
                {
                    rr_str = sTempStr.Replace("\n", "").Trim();
                }
                strTempList3_3.Add(sTempStr.Replace("\n", "").Trim());
            }
            // When no colour is found, a single placeholder colour 图片色 is used, joined by
            // *M*-*FG3* to the first main image.
            if (rr_str == "")
            {
                string[] tem_str = LannoVik.common.Helper.splitSpecial(ItemInfoDic["商品主图"], qiefen_str, true);
                rr_str = "图片色*M*-*FG3*" + tem_str[0];
            }
            ItemInfoDic.Add("商品颜色", rr_str);
            #endregion

            #region 尺寸
            temp_str_start = "尺码</span>";
            temp_str_end = "</ul>";
            // Sizes are the span texts in the list that follows the 尺码 label, up to its closing
            // </ul>; 商品尺码 is empty when the label is absent.
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            temp_str_start = "<span>";
            temp_str_end = "</span>";
            if (strTempList.Count > 0)
            {
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }
            else
            {
                strTempList = BaseTools.str_FindStr("", temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }

            string csStr = "";
            strTempList3_1 = strTempList;
            foreach (string sTempStr in strTempList)
            {
                if (csStr != "")
                {
                    csStr = csStr + qiefen_str + sTempStr.Replace("\n", "").Trim();
                }
                else
                {
                    csStr = sTempStr.Replace("\n", "").Trim();
                }
            }
            ItemInfoDic.Add("商品尺码", csStr);
            #endregion

            #region 颜色图
            temp_str_start = "颜色</span>";
            temp_str_end = "</ul>";
            string yt = "";
            // Colour images are the src values in the list after the 颜色 label; each one gets http:
            // prepended with no scheme check, unlike the detail images above.
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            temp_str_start = "src=\"";
            temp_str_end = "\"";
            if (strTempList.Count > 0)
            {
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }
            else
            {
                strTempList = BaseTools.str_FindStr("", temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }
            strTempList3_2 = strTempList;//取出sku颜色图片列表

            foreach (string sTempStr in strTempList)
            {
                if (yt != "")
                {
                    yt = yt + qiefen_str + "http:" + sTempStr + "";
                }
                else
                {
                    yt = "http:" + sTempStr + "";
                }
            }
            ItemInfoDic.Add("商品SKU图", yt);
            #endregion

            #region 提取宝贝的基本属性
            temp_str_start = "goods_parameter\">";
            temp_str_end = "</ul>";
            // 商品属性 is only added when the goods_parameter block exists, so callers may find this
            // key missing.
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            if (strTempList != null && strTempList.Count > 0)
            {
                temp_str_start = "\">";
                temp_str_end = "</li>";
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
                string sx_str = "";
                if (strTempList.Count > 0)
                {

                    for (int s = 0; s < strTempList.Count; s++)
                    {
                        // Full-width colons are turned into ASCII colons so each attribute reads
                        // as name:value; every item is followed by a separator, and the Substring
                        // below removes the last one.
                        sx_str = sx_str + strTempList[s].Replace("：", ":").Trim() + qiefen_str;
                    }
                    sx_str=sx_str.Substring(0, sx_str.Length - qiefen_str.Length);
                }
                // UnicodeReplace runs even when no items were found, in which case it receives an
                // empty string.
                sx_str = BaseTools.UnicodeReplace(sx_str);
                ItemInfoDic.Add("商品属性", sx_str);
            }
            #endregion
            #region 构造sku地址部分

            temp_str_start = "sku_data = '";
            temp_str_end = "';";
            List<String> temp_list = new List<String>();
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            if (strTempList.Count > 0)
            {
                temp_str_start = "\"price\":";
                temp_str_end = ",";
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 0, false, false, false, "", "", "", "");
            }

            string sellerCid = "";
            string productID = "";
            string quantity = "";
            string specialId = "";
            string price_str = "";
            string activityId = "";
            string shuxing_str = "";
            qiefen_str = "*M*-*FG2*";
            string qiefen_str2 = "*M*-*FG3*";

            // Each colour entry pairs with the colour image (商品SKU图) at the same index in the loop
            // below; without one the main image at that index is used, or the first past the last.
            string[] nnn_2 = LannoVik.common.Helper.splitSpecial(ItemInfoDic["商品颜色"], qiefen_str, true);
            string[] imgs = LannoVik.common.Helper.splitSpecial(ItemInfoDic["商品主图"], qiefen_str, true);
            string[] skuImgs = LannoVik.common.Helper.splitSpecial(ItemInfoDic["商品SKU图"], qiefen_str, true);

            temp_str_start = "$addGoods";
            temp_str_end = "]);";
            strTempList = BaseTools.str_FindStr(GoodPageStr, temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            if (strTempList.Count > 0)
            {
                temp_str_start = "// 品牌名";
                temp_str_end = "// 商品库存状态1或是0";
                // The stock flag is the text between the 品牌名 and 商品库存状态1或是0 markers in the same
                // $addGoods call.
                strTempList = BaseTools.str_FindStr(strTempList[0], temp_str_start, temp_str_end, 1, false, false, false, "", "", "", "");
            }
            string kuchun = "";
            if (strTempList.Count > 0)
            {
                // After stripping whitespace, commas and quotes, a value of exactly 1 gives a
                // stock count of 200 and anything else gives 0; if the markers are missing, the
                // count stays an empty string.
                if (strTempList[0].Replace("\n", "").Replace("\t", "").Replace(",", "").Replace("'", "").Trim() == "1")
                {
                    kuchun = "200";
                }
                else
                {
                    kuchun = "0";
                }
            }

            // One entry is built for each colour and size pair, so 2 colours and 3 sizes give 6
            // entries, in colour-major order.
            for (int i = 0; i < nnn_2.Length; i++)
            {
                string[] nnn = LannoVik.common.Helper.splitSpecial(ItemInfoDic["商品尺码"], qiefen_str, true);

                for (int j = 0; j < nnn.Length; j++)
                {
                    // Entry fields, joined by *M*-*FG3*, are: --, colour, size, image, price
                    // twice, stock, -- and 1. With colour 红, size S, image a.jpg, price 99 and
                    // stock 200, the entry is
                    // --*M*-*FG3*红*M*-*FG3*S*M*-*FG3*a.jpg*M*-*FG3*99*M*-*FG3*99*M*-*FG3*200*M*-*FG3*--*M*-*FG3*1*M*-*FG2*,
                    // so the joined string ends with a separator.
                    shuxing_str = shuxing_str + "--"+qiefen_str2
                        +nnn_2[i] + qiefen_str2
                        +nnn[j] + qiefen_str2
                        +(i < skuImgs.Length ? skuImgs[i] : imgs[i < imgs.Length ? i : 0]) + qiefen_str2
                        +price + qiefen_str2
                        +price + qiefen_str2
                        +kuchun + qiefen_str2
                        +"--"+qiefen_str2
                        +"1"
                        +qiefen_str;
                }
            }
            // If the loops produced no entries, a single fallback entry is added with colour 图片色,
            // size --, and the first main image.
            if (shuxing_str == "")
            {
                shuxing_str = "--" + qiefen_str2
                        + "图片色" + qiefen_str2
                        + "--" + qiefen_str2
                        + imgs[0] + qiefen_str2
                        + price + qiefen_str2
                        + price + qiefen_str2
                        + kuchun + qiefen_str2
                        + "--" + qiefen_str2
                        + "1"
                        + qiefen_str;
            }
            ItemInfoDic.Add("商品SKU图构造", shuxing_str);
            #endregion

            // No earlier step adds 商品描述, and the title is always present at this point because the
            // method returns when it is missing, so the description ends up as a copy of the
            // title.
            if (!ItemInfoDic.ContainsKey("商品描述"))
            {
                if (ItemInfoDic.ContainsKey("商品标题"))
                {
                    ItemInfoDic["商品描述"] = ItemInfoDic["商品标题"];
                }
            }

            return ItemInfoDic;
        }
    }
}
