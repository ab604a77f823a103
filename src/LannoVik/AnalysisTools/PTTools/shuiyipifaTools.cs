/*
 * Scrapes a product web page into the same named string fields and packed SKU format used by the
 * other I_PtTools implementations; every member other than Get_ItemInfo throws
 * NotImplementedException. Each field is found with BaseTools.str_FindStr, which returns the
 * fragments lying between a start marker and an end marker. Most lookups first cut out a page
 * block and then search that block for repeated fragments. List entries are joined with
 * "*M*-*FG2*" and entry parts with "*M*-*FG3*". The SKU rows copy the already stored original
 * price, so that key must be added before the rows are built.
 */
using PTTools;
using PTTools.Model;
using System;
using System.Collections.Generic;
namespace LannoVik.AnalysisTools.PTTools
{
    /// <summary>
    /// Implements I_PtTools by inheriting K3CommonTools; only Get_ItemInfo is implemented.
    /// </summary>
    public class shuiyipifaTools : K3CommonTools, I_PtTools
    {
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }

        public Category_List Get_Category()
        {
            throw new NotImplementedException();
        }

        public Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The title, original price and price lookups leave the field empty when a page is
        /// missing those markers.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            // The title, description, original price, price, main image, detail image, attribute
            // and SKU keys are always added. Size and colour are added only when the page has a
            // goods-spec block.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            List<string> list1 = new List<string>();
            List<string> list2 = new List<string>();
            List<string> list3 = new List<string>();
            // SKU accumulates one packed row per table fragment found further down.
            string SKU = "";
            //商品标题
            string start;
            string end;
            start = "class=\"now\">";
            end = "</span>";
            // The title is the text after the "now" class marker up to the closing span, with
            // double quotes removed.
            List<string> tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            dic.Add("商品标题", tempList.Count > 0 ? tempList[0].Replace("\"", "") : "");
            //商品描述
            string goodDescreption = "";
            dic.Add("商品描述", goodDescreption);
            //商品原价
            start = "class=\"mktprice1\">";
            end = "</i>";
            tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            // The currency sign, newlines and double quotes are removed, so a fragment such as "￥
            // 59.00" becomes "59.00".
            dic.Add("商品原价", tempList.Count > 0 ? tempList[0].Replace("￥", "").Replace("\n", "").Replace("\"", "").Trim() : "");
            //商品价格
            start = "class=\"saleprice\">";
            end = "</span>";
            tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            dic.Add("商品价格", tempList.Count > 0 ? tempList[0].Replace("￥", "").Replace("\n", "").Replace("\"", "").Trim() : "");
            //商品主图
            start = "class=\"goods-detail-pic-thumbnail pics\"";
            end = " </div>";
            tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempList.Count > 0)
            {
                start = "b_src=";
                end = "c_src=";
                if (tempList.Count > 0)
                {
                    tempList = BaseTools.str_FindStr(tempList[0], start, end);
                }
            }
            // The quotes left around each attribute value are stripped before the fragments are
            // joined with "*M*-*FG2*".
            string goodPic = "";
            foreach (var item1 in tempList)
            {
                if (goodPic != "")
                {
                    goodPic += "*M*-*FG2*" + item1.Replace("\"", "");
                }
                else
                {
                    goodPic = item1.Replace("\"", "");
                }
            }
            dic.Add("商品主图", goodPic);
            //商品详情图
            start = "id=\"goods-intro\"";
            end = "</div>";
            tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempList.Count > 0)
            {
                // Each detail image is the text from src=" up to the "storager" marker inside the
                // goods-intro block.
                start = "src=\"";
                end = "storager";
                if (tempList.Count > 0)
                {
                    tempList = BaseTools.str_FindStr(tempList[0], start, end);
                }
            }

            string goodDitailPic = "";
            foreach (var item1 in tempList)
            {
                if (goodDitailPic != "")
                {
                    goodDitailPic += "*M*-*FG2*" + item1.Replace("\"", "");
                }
                else
                {
                    goodDitailPic = item1.Replace("\"", "");
                }
            }
            dic.Add("商品详情图", goodDitailPic);
            //商品属性
            string goodAttribute = "";
            start = "class=\"goodsprop_ultra clearfix\"";
            end = "class=\"body indent\"";
            // The attribute block runs from the goodsprop marker to the "body indent" marker, and
            // each entry inside it lies between "<span>" and "</a>".
            tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempList.Count > 0)
            {
                start = "<span>";
                end = "</a>";
                if (tempList.Count > 0)
                {
                    tempList = BaseTools.str_FindStr(tempList[0], start, end);
                }

                for (int i = 0; i < tempList.Count; i++)
                {
                    start = "</span>";
                    end = ">";
                    // For each entry, the first fragment between "</span>" and ">" is removed
                    // together with the leftover "</span>" and ">" marks, and the remaining text
                    // becomes one attribute.
                    List<string> temp2 = BaseTools.str_FindStr(tempList[i], start, end);
                    if (goodAttribute != "")
                    {
                        goodAttribute = goodAttribute + "*M*-*FG2*" + tempList[i].Replace(temp2[0], "").Replace("</span>", "").Replace(">", "");
                    }
                    else
                    {
                        goodAttribute += tempList[i].Replace(temp2[0], "").Replace("</span>", "").Replace(">", "");
                    }
                }
            }
            dic.Add("商品属性", goodAttribute);
            //商品SKU图构造
            string tempSkutu = "", tempSku_颜色备用 = "", tempSku_颜色 = "", tempSku_仿图 = "", tempSku_原价 = "", tempSku_价格 = "", tempSku_尺码 = "", tempSku_数量 = "", tempSku_限制数 = "", tempSku_标记 = "";
            string skuControlMarker = "*M*-*FG2*", skuPostionMarker = "*M*-*FG3*";
            // The SKU table is the part of the page between the tobuy form and the dialog content.
            // Each row fragment starts at "<td>" and runs up to the next "<tr product=".
            start = "name=\"tobuy\"";
            end = "class=\"dialog-content\"";
            tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempList.Count > 0)
            {
                start = "<td>";
                end = "<tr product=";
                if (tempList.Count > 0)
                {
                    tempList = BaseTools.str_FindStr(tempList[0], start, end);
                }
            }

            //SKU图构造
            for (int i = 0; i < tempList.Count; i++)
            {
                // As in the marketplace rows, the second field is the colour and the third is the
                // size.
                tempSku_颜色备用 = "--" + skuPostionMarker;
                // The size is the text after "&nbsp;" up to the end of its cell; "--" is used when
                // there is none.
                start = "&nbsp;";
                end = "</td>";
                List<string> tempList4 = BaseTools.str_FindStr(tempList[i], start, end);
                if (tempList4.Count > 0)
                {
                    tempSku_尺码 = tempList4[0] + skuPostionMarker;
                }
                else
                {
                    tempSku_尺码 = "--" + skuPostionMarker;
                }

                // The colour is the left-aligned cell text before its image tag, with "、" removed.
                start = "<td style=\"text-align:left\">";
                end = "<img";
                List<string> tempList5 = BaseTools.str_FindStr(tempList[i], start, end);
                if (tempList5.Count > 0)
                {
                    tempSku_颜色 = tempList5[0].Replace("、", "") + skuPostionMarker;
                }
                else
                {
                    tempSku_颜色 = "--" + skuPostionMarker;
                }

                // The image field is the row's src attribute value without quotes, or "--" when
                // the row has none.
                start = "src=";
                end = "/>";
                List<string> tempList6 = BaseTools.str_FindStr(tempList[i], start, end);
                if (tempList6.Count > 0)
                {
                    tempSku_仿图 = tempList6[0].Replace("\"", "") + skuPostionMarker;
                }
                else
                {
                    tempSku_仿图 = "--" + skuPostionMarker;
                }

                // Every row gets the same page-wide original price, so an empty page price gives
                // an empty field here.
                tempSku_原价 = dic["商品原价"] + skuPostionMarker;
                start = "￥";
                end = "</td>";
                // The price is the text after the currency sign up to the end of the cell.
                List<string> tempList7 = BaseTools.str_FindStr(tempList[i], start, end);
                if (tempList7.Count > 0)
                {
                    tempSku_价格 = tempList7[0].Replace("\"", "") + skuPostionMarker;
                }
                else
                {
                    tempSku_价格 = "--" + skuPostionMarker;
                }

                start = "class='store'>";
                end = "</td>";
                List<string> tempList8 = BaseTools.str_FindStr(tempList[i], start, end);
                if (tempList8.Count > 0)
                {
                    tempSku_数量 = tempList8[0].Replace("\"", "") + skuPostionMarker;
                }
                else
                {
                    // When a row has no store cell, the stock defaults to 200.
                    tempSku_数量 = "200" + skuPostionMarker;
                }

                tempSku_限制数 = "--" + skuPostionMarker;
                tempSku_标记 = "1";
                // The field order matches the marketplace rows: placeholder, colour, size, image,
                // price, original price, stock, limit, flag, then the row separator.
                tempSkutu = tempSku_颜色备用 + tempSku_颜色 + tempSku_尺码 + tempSku_仿图 + tempSku_价格 + tempSku_原价 + tempSku_数量 + tempSku_限制数 + tempSku_标记 + skuControlMarker;
                SKU += tempSkutu;
            }
            dic.Add("商品SKU图构造", SKU);
            //商品尺码
            start = "id=\"goods-spec\"";
            end = "</div>";
            tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempList.Count > 0)
            {
                start = "<nobr>";
                end = "</nobr>";
                if (tempList.Count > 0)
                {
                    tempList = BaseTools.str_FindStr(tempList[0], start, end);
                }
                string goodSKU = "";
                if (tempList.Count > 0 && tempList[0] != null)
                {
                    for (int i = 0; i < tempList.Count; i++)
                    {
                        if (goodSKU != "")
                        {
                            goodSKU = goodSKU + "*M*-*FG2*" + tempList[i];
                        }
                        else
                        {
                            goodSKU = tempList[i];
                        }
                    }
                }
                dic.Add("商品尺码", goodSKU);
            }
            //商品颜色
            start = "id=\"goods-spec\"";
            end = "</div>";
            tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
            if (tempList.Count > 0)
            {
                start = "alt=\"";
                end = "title";
                if (tempList.Count > 0)
                {
                    list1 = BaseTools.str_FindStr(tempList[0], start, end);
                }
                start = "id=\"goods-spec\"";
                end = "</div>";
                tempList = BaseTools.str_FindStr(GoodPageStr, start, end, 1);
                if (tempList.Count > 0)
                {
                    start = "src=\"";
                    end = "alt";
                    if (tempList.Count > 0)
                    {
                        list2 = BaseTools.str_FindStr(tempList[0], start, end);
                    }
                }
                string goodColor = "";
                //商品颜色跟图集一样
                if (list1.Count > 0 && list2.Count > 0 && list1.Count == list2.Count)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        if (goodColor != "")
                        {
                            goodColor = goodColor + "*M*-*FG2*" + list1[i].Replace("\"", "") + "*M*-*FG3*" + list2[i].Replace("\"", "");
                        }
                        else
                        {
                            goodColor = list1[i].Replace("\"", "") + "*M*-*FG3*" + list2[i].Replace("\"", "");
                        }
                    }
                }
                else if (list1.Count > 0 && list2.Count == 0)
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        if (goodColor != "")
                        {
                            goodColor = goodColor + "*M*-*FG2*" + list1[i].Replace("\"", "");
                        }
                        else
                        {
                            goodColor = list1[i].Replace("\"", "");
                        }
                    }
                }
                dic.Add("商品颜色", goodColor);
            }
            return dic;
        }

        public Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotImplementedException();
        }

        public string Login(string uName, string passwd)
        {
            throw new NotImplementedException();
        }


    }
}
