/*
 * Turns one site's product page HTML into a dictionary of Chinese-keyed fields: main images,
 * title, item code, price, detail images, colours, sizes, attributes and a packed SKU string.
 * Get_ItemInfo finds each section between start and end markers with BaseTools.str_FindStr. It
 * joins list values with "*M*-*FG2*" and the fields inside one entry with "*M*-*FG3*". For the SKU
 * pass it reads the page's specs_storage script and maps each entry's colour and size ids back to
 * labels with Getskuyanse and Getskuchima, which search the raw spec fragments kept in list0 and
 * list1. Getskutu then looks each colour name up in the "商品颜色" value built earlier, so colours
 * must be parsed before the SKU loop runs.
 */
using PTTools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LannoVik.AnalysisTools.PTTools
{
    using Model = global::PTTools.Model;
    public class zhaojiafangTools:K3CommonTools,I_PtTools
    {
        public bool DownloadPicture(string PicPath, string SavePath)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }

        public Model.Category_List Get_Category()
        {
            throw new NotImplementedException();
        }

        public Model.Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Parsing is strictly sequential, and later steps read keys written by earlier ones: the
        /// SKU loop needs "商品主图" and, when present, "商品颜色". Dictionary.Add throws on a duplicate
        /// key, so each key may be added only once on any path.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            List<string> listColors = new List<string>();
            List<string> listSizes = new List<string>();
            List<string> listSkus = new List<string>();

            string SkuYanSePath = "";
            string GoodsItemID = "";
            string startStr = "goods_image: [";
            string endStr = "]";
            // Only the first match is used. Its text is the bracketed image list, in which quoted
            // URLs are separated by commas.
            List<string> listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            startStr = " image:";
            endStr = "',";
            string Pics = "";
            if (listDatas.Count > 0)
            {
                string[] picSpl = listDatas[0].Split(',');
                foreach (string pic in picSpl)
                {
                    if (Pics != "")
                    {
                        Pics = Pics + "*M*-*FG2*" + pic.Replace("\"", "").Replace("\\", "");
                    }
                    else
                    {
                        Pics = pic.Replace("\"", "").Replace("\\", "");
                    }
                }
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            // This runs before any early return, so "商品主图" is always present, even as an empty
            // string. The SKU loop's image fallback depends on that.
            dict.Add("商品主图", Pics);

            startStr = "<li style=\"color:#666\">";
            endStr = "</li>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            // A missing title marks the page as absent. The method then returns with only "商品主图"
            // and "商品存在" = "0", and no other section is parsed.
            if (listDatas.Count > 0)
            {
                dict.Add("商品标题", listDatas[0]);
            }
            else
            {
                dict.Add("商品存在", "0");
                return dict;
            }
            string goodscode = "";

            startStr = "商品编号：</span>";
            endStr = "</span>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                // Removes the span wrapper and newline-plus-space leftovers, so only the bare code
                // text is kept.
                goodscode = listDatas[0].Replace("<span class=\"c4\">", "").Replace("\n ", "").Trim();
                dict.Add("商品货号", goodscode);
            }

            startStr = "desc='规格-尺码'>";
            endStr = "id=\"gd-checkedlist\"";
            // The price comes from the size block, where each size's price sits between "¥" and
            // the closing </li>.
            listDatas = BaseTools.str_FindStr(GoodPageStr.Trim(), startStr, endStr, 1, false, false, false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                startStr = "¥";
                endStr = "</li>";
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
                if (listDatas.Count > 0)
                {
                    // A range is built from the first and last match, not from the minimum and
                    // maximum. Example: 58, 58, 68 gives "58-68", and 58, 68, 58 gives "58". A
                    // single match adds no price here and leaves it to the specs_storage path
                    // below.
                    if (listDatas.Count > 1)
                    {
                        string str = listDatas[0];
                        string str2 = listDatas[listDatas.Count - 1];
                        if (str == str2)
                        {
                            dict.Add("商品价格", str);
                        }
                        else
                        {
                            dict.Add("商品价格", str + "-" + str2);
                        }
                    }
                }
            }
            string GoodsType = "";



            //商品类型
            //商品类型
            dict.Add("商品类型", GoodsType);
            string goodsdesc = "";
            dict.Add("商品描述", goodsdesc);
            startStr = "{goods_body";
            endStr = "});";
            // Detail images are the src values inside the goods_body script object, and only its
            // first match is searched.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            startStr = "src=";
            endStr = ".jpg";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "http://", ".jpg", "", "");
            }
            string gooddesc = "";
            foreach (string str in listDatas)
            {
                if (gooddesc != "")
                {
                    gooddesc += "*M*-*FG2*" + str.Replace("\n", "").Replace("\\", "").Replace("\"", "").Trim() + ".jpg";
                }
                else
                {
                    gooddesc = str.Replace("\n", "").Replace("\\", "").Replace("\"", "").Trim() + ".jpg";
                }
            }
            dict.Add("商品详情图", gooddesc);

            // list0 and list1 keep the raw "data-specid=…" fragments for colours and sizes. The
            // SKU loop later searches them by spec id to turn ids into labels.
            List<string> list0 = new List<string>();
            List<string> list1 = new List<string>();
            //商品颜色
            startStr = "desc='规格-颜色";
            endStr = "</div></div>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            startStr = "data-specid=";
            endStr = "/span>";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
                List<string> descColors = new List<string>();
                list0 = listDatas;
                if (listDatas.Count > 0)
                {
                    for (int i = 0; i < listDatas.Count; i++)
                    {
                        startStr = ">";
                        endStr = "<";
                        // A colour's label is the text between the first ">" and the next "<" in
                        // its fragment. A fragment without such text adds no label, which can
                        // leave descColors shorter than the swatch list.
                        List<string> aa = BaseTools.str_FindStr(listDatas[i], startStr, endStr, 0, false, false, false, "", "", "", "");
                        if (aa.Count > 0)
                        {
                            descColors.Add(aa[0]);
                        }
                    }
                    startStr = "desc='规格-颜色";
                    endStr = "</div></div>";
                    // The colour block is searched a second time to collect the swatch image URLs
                    // from its src attributes. They line up with descColors by position.
                    listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (listDatas.Count > 0)
                    {
                        startStr = "src=";
                        endStr = ">";
                        listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
                    }
                    string colors = "";
                    listColors = listDatas;
                    // Names and swatch images are paired by position, so "商品颜色" is only added when
                    // both counts are equal. When it is absent, each SKU below falls back to the
                    // first main image.
                    if (descColors.Count == listDatas.Count)
                    {
                        for (int i = 0; i < descColors.Count; i++)
                        {
                            if (colors != "")
                            {
                                colors = colors + "*M*-*FG2*" + descColors[i].Replace("\n", "").Replace("\"", "").Trim() + "*M*-*FG3*" + listDatas[i].Replace("\"", "").Replace("w/100/h/100/ignore-error/1/", "");
                            }
                            else
                            {
                                colors = descColors[i].Replace("\n", "").Replace("\"", "").Trim() + "*M*-*FG3*" + listDatas[i].Replace("\"", "").Replace("w/100/h/100/ignore-error/1/", "");
                            }
                        }
                        dict.Add("商品颜色", colors);
                    }
                }
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            //商品尺码
            startStr = "desc='规格-尺码'>";
            endStr = " id=\"gd-checkedlist\"";
            // This end marker has a leading space, unlike the price search above, but it selects
            // the same size block.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            startStr = "data-specid=";
            endStr = "/li>";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
                List<string> sizes = new List<string>();
                list1 = listDatas;
                if (listDatas.Count > 0)
                {
                    // Size labels are read the same way as colour labels: the text between the
                    // first ">" and "<" of each fragment.
                    for (int i = 0; i < listDatas.Count; i++)
                    {
                        startStr = ">";
                        endStr = "<";
                        List<string> aa = BaseTools.str_FindStr(listDatas[i], startStr, endStr, 0, false, false, false, "", "", "", "");
                        if (aa.Count > 0)
                        {
                            sizes.Add(aa[0]);
                        }
                    }
                }
                string GoodSize = "";
                foreach (string str in sizes)
                {
                    if (GoodSize != "")
                    {
                        GoodSize = GoodSize + "*M*-*FG2*" + str.Replace("\n", "").Trim();
                    }
                    else
                    {
                        GoodSize = str.Replace("\n", "").Trim();
                    }
                    // Entries in listSizes are cleaned of newlines and trimmed, like the joined
                    // "商品尺码" value.
                    listSizes.Add(str.Replace("\n", "").Trim());
                }
                dict.Add("商品尺码", GoodSize);
            }
            else
            {
                string Goodsize = "";
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
                // Without a size block, "商品尺码" is still added as an empty string.
                dict.Add("商品尺码", Goodsize);
            }
            startStr = "nc-goods-sort";
            endStr = "</ul>";
            // Only the first "nc-goods-sort" list is used. Each <li> text becomes one attribute
            // entry exactly as found.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 0, false, false, false, "", "", "", "");
            startStr = "<li>";
            endStr = "</li>";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            string goodProperty = "";
            foreach (string str in listDatas)
            {
                if (goodProperty != "")
                {
                    goodProperty = goodProperty + "*M*-*FG2*" + str;
                }
                else
                {
                    goodProperty = str;
                }
            }

            dict.Add("商品属性", goodProperty);

            startStr = "specs_storage = ";
            endStr = "var checked_specs";
            listDatas = BaseTools.str_FindStr(GoodPageStr.Trim(), startStr, endStr, 1, false, false, false, "", "", "", "");
            List<string> Sku_Prices = new List<string>();
            if (listDatas.Count > 0)
            {
                string temp = listDatas[0].Replace("{", "").Replace("};", "").Replace("\"", "");
                temp = System.Text.RegularExpressions.Regex.Unescape(temp);
                Sku_Prices = temp.Split(',').ToList();
            }


            //获取最高价价格
            if (!dict.ContainsKey("商品价格"))
            {
                //数字集合
                List<double> listDouble = new List<double>();
                //商品价格
                if (Sku_Prices.Count > 0)
                {
                    for (int i = 0; i < Sku_Prices.Count; i++)
                    {
                        string startStr1 = "¥";
                        string endStr1 = ":";
                        string tempPrice = LannoVik.common.Helper.GetZhongjianStr(Sku_Prices[i], startStr1, endStr1, "", "", 1, 0);
                        listDouble.Add(Convert.ToDouble(tempPrice));
                    }
                }
                //先进行排序
                listDouble.Sort();
                string miniPrice = "";
                string maxPrice = "";
                // With exactly one price, that value is used. With none, no price is added, so a
                // page that has neither a price range nor specs_storage has no price.
                if (listDouble.Count > 1)
                {
                    //取第一个值
                    miniPrice = listDouble[0].ToString();
                    //取最后一个值
                    maxPrice = listDouble[listDouble.Count - 1].ToString();
                    if (miniPrice != "" && maxPrice != "" && miniPrice != maxPrice)
                    {
                        dict.Add("商品价格", miniPrice + "-" + maxPrice);
                    }
                    else
                    {
                        dict.Add("商品价格", miniPrice);
                    }
                }
                else if (listDouble.Count == 1)
                {
                    miniPrice = listDouble[0].ToString();
                    dict.Add("商品价格", miniPrice);
                }
            }

            string SKUMapStr = "";
            string tempColor = "";
            string tempSize = "";
            string tempSkuPic = "";
            string tempPriceSku = "";
            string tempPriceTaobao = "";
            string tempPriceTmall = "";
            string tempPriceJD = "";
            string tempClotheClassify1 = "--" + "*M*-*FG3*";
            string tempMiniCartNum = "1";
            string tempEndStr = "*M*-*FG2*";
            string tempEndStr2 = "*M*-*FG3*";
            string tempQuanTi = "";
            string tempClotheClassify = "";
            string tempScore = "";
            string tempWeight = "";
            // Each entry must have at least four ':'-separated fields: [0] is "colourId|sizeId",
            // [2] the quantity and [3] the price with "¥". An entry with fewer fields throws
            // IndexOutOfRangeException.
            for (int i = 0; i < Sku_Prices.Count; i++)
            {
                string[] tempSkuStr = Sku_Prices[i].Split(':');
                tempColor = "--" + tempEndStr2;
                string[] temps = tempSkuStr[0].Split('|');
                // The colour id is the part before '|'. If no colour fragment contains it, the
                // colour is written as "图片色".
                tempColor = Getskuyanse(temps[0], list0);
                if (tempColor != "")
                {
                    tempColor += tempEndStr2;
                }
                else
                {
                    tempColor = "图片色" + tempEndStr2;
                }
                // The size id is optional. If there is no part after '|' or no fragment matches,
                // the size field is "--".
                if (tempSkuStr[0].Split('|').Length > 1)
                {
                    tempSize = Getskuchima(tempSkuStr[0].Split('|')[1], list1);
                    if (tempSize != "")
                    {
                        tempSize += tempEndStr2;
                    }
                    else
                    {
                        tempSize = "--" + tempEndStr2;
                    }
                }
                else
                {
                    tempSize = "--" + tempEndStr2;
                }
                // The FG3 suffix is removed so the bare name can be compared with the names in
                // "商品颜色". With no such key, or no matching name, the first main image is used
                // instead.
                tempSkuPic = dict.ContainsKey("商品颜色") ? Getskutu(tempColor.Replace("*M*-*FG3*",""), dict["商品颜色"]) : "";
                if (tempSkuPic != "")
                {
                    tempSkuPic += tempEndStr2;
                }
                else
                {
                    string[] temppicmain = LannoVik.common.Helper.splitSpecial(dict["商品主图"], "*M*-*FG2*", true);
                    tempSkuPic = temppicmain[0] + tempEndStr2;
                }
                // The same stripped price is used for both the Taobao price and the SKU price
                // fields.
                tempPriceSku = tempSkuStr[3].Replace("¥", "") + tempEndStr2;
                tempPriceTaobao = tempSkuStr[3].Replace("¥", "") + tempEndStr2;
                tempQuanTi = tempSkuStr[2] + tempEndStr2;
                tempClotheClassify = "--" + tempEndStr2;
                tempMiniCartNum = "1";
                // Example record for colour 红, size M, image p.jpg, price 59 and quantity 100:
                // "--*M*-*FG3*红*M*-*FG3*M*M*-*FG3*p.jpg*M*-*FG3*59*M*-*FG3*59*M*-*FG3*100*M*-*FG3*--*M*-*FG3*1*M*-*FG2*".
                SKUMapStr = SKUMapStr + tempClotheClassify1 + // 规格1（可选）
                                        tempColor + // 颜色值
                                         tempSize + // 尺码值
                                         tempSkuPic + // SKU图
                                         tempPriceTaobao + // 淘宝价
                                         tempPriceSku + // SKU价
                                         tempQuanTi + // 可卖量
                                         tempClotheClassify + // 商家编码（可选）
                                         tempMiniCartNum + // 最小购买量
                                         tempEndStr; // 结束
            }
            dict.Add("商品SKU图构造", SKUMapStr);
            return dict;
        }

        public Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotImplementedException();
        }



        public string Login(string uName, string passwd)
        {
            throw new NotImplementedException();
        }



        /// <summary>
        /// Returns the label (the text between "&gt;" and "&lt;") of the first fragment that
        /// contains yanse anywhere in its text. If there is none, it returns "".
        /// </summary>
        public string Getskuyanse(string yanse, List<string> list)
        {
            string newSInfo = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Contains(yanse))
                {
                    string startStr = ">";
                    string endStr = "<";
                    List<string> listDatas = BaseTools.str_FindStr(list[i], startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (listDatas.Count > 0)
                    {
                        newSInfo = listDatas[0];
                        break;
                    }
                }
            }
            return newSInfo;
        }

        /// <summary>
        /// Uses the same substring lookup as Getskuyanse, applied to size ids and the size
        /// fragments in list1.
        /// </summary>
        public string Getskuchima(string chima, List<string> list)
        {
            string newSInfo = "";
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Contains(chima))
                {
                    string startStr = ">";
                    string endStr = "<";
                    List<string> listDatas = BaseTools.str_FindStr(list[i], startStr, endStr, 1, false, false, false, "", "", "", "");
                    if (listDatas.Count > 0)
                    {
                        newSInfo = listDatas[0];
                        break;
                    }
                }
            }
            return newSInfo;
        }

        /// <summary>
        /// Searches the "name*M*-*FG3*image" colour pairs for one whose name equals skutu and returns
        /// its image part. A pair without FG3 is skipped.
        /// </summary>
        public string Getskutu(string skutu,string skuyansetu)
        {
            string Skupic = "";

            // If no pair matches, "" is returned and the caller falls back to the first main
            // image.
            string[] splSkuPic = LannoVik.common.Helper.splitSpecial(skuyansetu, "*M*-*FG2*", true);
            for (int i = 0; i < splSkuPic.Length; i++)
            {
                string[] splpic = LannoVik.common.Helper.splitSpecial(splSkuPic[i], "*M*-*FG3*", true);
                if (splpic.Length > 1 && splpic[0].Trim() == skutu.Replace("\n", "").Replace("\"", "").Trim())
                {
                    Skupic = splpic[1].Replace("\"","");
                    break;
                }
            }

            return Skupic;
        }

    }
}
