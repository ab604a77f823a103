/*
 * Reads a third site's product page into the shared Chinese-keyed dictionary and builds one SKU
 * record per colour. Get_ItemInfo takes the item code block as both title and code. It then reads
 * the price, main images from big attributes, detail images from data-url attributes, colour names
 * from anchors, and attributes from the "点击搜索：" titles. Every SKU record reuses the page price and
 * the first main image, has a fixed quantity of "200", and sets size and merchant code to "--".
 */
using PTTools;
using Model = PTTools.Model;
using System;
using System.Collections.Generic;

namespace TaoBaoTest.PTTools
{
   public class bao66Tools:K3CommonTools,I_PtTools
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
        /// Unlike the other sites, a missing title does not stop parsing. Missing price, colour
        /// and main image sections are treated as empty.
        /// </summary>
        Dictionary<string, string> I_PtTools.Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            //标题、货号
            string startStr = "class=\"huohao\">";
            string endStr = "</div>";
            List<string> listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                // The same huohao text is stored as both the title and the item code.
                dict.Add("商品标题", listDatas[0]);
                dict.Add("商品货号", listDatas[0]);
            }

            startStr = "class=\"msg_price\">";
            endStr = "</div>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                startStr = "</span>";
                endStr = "</span>";
                // The price is the text between the first "</span>" and the next "</span>" inside
                // the first msg_price block.
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 1, false, false, false, "", "", "", "");
                if (listDatas.Count > 0)
                {
                    dict.Add("商品价格", listDatas[0]);
                }
            }
            List<string> listSize = new List<string>();
            List<string> listColor = new List<string>();
            List<string> listSku = new List<string>();
            string SKUMapStr = "";
            string sprice = "";
            // Stays empty if no price was found above.
            if (dict.ContainsKey("商品价格")) sprice = dict["商品价格"];

            startStr = "class=\"thumbnail_box\">";
            endStr = "class=\"detailed_info\"";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            // Main images come from the big attribute of each thumbnail. When there are none,
            // "商品主图" is not added.
            if (listDatas.Count > 0)
            {
                startStr = " big=\"";
                endStr = "\">";
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
                if (listDatas.Count > 0)
                {
                    string Pics = "";
                    foreach (string str in listDatas)
                    {
                        if (Pics != "")
                        {
                            Pics = Pics + "*M*-*FG2*" + str;
                        }
                        else
                        {
                            Pics = str;
                        }
                    }
                    dict.Add("商品主图", Pics);
                }
            }

            //商品详情图
            //先获取描述的元素
            startStr = "id=\"productmemo\"";
            endStr = "id=\"shoot-info\"";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                startStr = "data-url=\"";
                endStr = "/>";
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            // Both a missing productmemo section and a section without data-url leave listDatas
            // empty, and in either case "商品详情图" is not added.
            if (listDatas.Count > 0)
            {
                string descpics = "";
                foreach (string str in listDatas)
                {
                    if (descpics != "")
                    {
                        // Each match runs up to "/>", so it includes the closing quote of the
                        // attribute, which is removed here.
                        descpics = descpics + "*M*-*FG2*" + str.Replace("\"", "");
                    }
                    else
                    {
                        descpics = str.Replace("\"", "");
                    }
                }
                dict.Add("商品详情图", descpics);
            }

            //商品颜色
            startStr = "class=\"color_box\">";
            endStr = "class=\"renqi_box\">";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");

            if (listDatas.Count > 0)
            {
                startStr = "<a href=\"javascript:void(0);\">";
                endStr = "</a>";
                // Colour names are the anchor texts inside the first color_box block. Without any,
                // "商品颜色" is not added, and no SKU records are built.
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
                string tempProp = "";
                if (listDatas.Count > 0)
                {
                    for (int j = 0; j < listDatas.Count; j++)
                    {
                        if (tempProp != "")
                        {
                            tempProp = tempProp + "*M*-*FG2*" + listDatas[j];
                        }
                        else
                        {
                            tempProp = listDatas[j];
                        }
                    }
                    dict.Add("商品颜色", tempProp);
                }
            }

            //商品属性
            startStr = "id=\"propsul";
            endStr = "</div>";
            // Attributes ("名称:值") are taken from the "点击搜索：" titles.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 0, false, false, false, "", "", "", "");
            startStr = "title=\"点击搜索：";
            endStr = "\"";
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
                    goodProperty = goodProperty + "*M*-*FG2*" + str.Trim();
                }
                else
                {
                    goodProperty = str.Trim();
                }
            }
            // "商品属性" is always added, even as an empty string.
            dict.Add("商品属性", goodProperty);


            //价格
            List<string> Sku_Prices = new List<string>();
            string tempSize = "";
            string tempColor = "";
            string tempSkuPic = "";
            string tempPriceSku = "";
            string tempPriceTaobao = "";
            string tempPriceTmall = "";
            string tempPriceJD = "";
            string tempQuanTi = "";
            string tempClotheClassify = "";
            string tempClotheClassify1 = "--" + "*M*-*FG3*";
            string tempMiniCartNum = "1";
            string tempScore = "";
            string tempWeight = "";
            // Here tempEndStr is the field separator FG3 and tempEndStr2 the record terminator
            // FG2, the reverse of their roles in zhaojiafangTools.
            string tempEndStr = "*M*-*FG3*";
            string tempEndStr2 = "*M*-*FG2*";

            //颜色
            string[] splColor = dict.ContainsKey("商品颜色") ? LannoVik.common.Helper.splitSpecial(dict["商品颜色"], "*M*-*FG2*", true) : new string[0];
            //商品大图
            string[] splBigPic = dict.ContainsKey("商品主图") ? LannoVik.common.Helper.splitSpecial(dict["商品主图"], "*M*-*FG2*", true) : new string[0];
            // With no colours, the loop is skipped and "商品SKU图构造" is added as an empty string.
            if (splColor.Length > 0)
            {
                for (int i = 0; i < splColor.Length; i++)
                {
                    tempSize = "--" + tempEndStr;
                    tempColor = splColor[i].Replace("\"", "") + tempEndStr;
                    tempClotheClassify = "--" + tempEndStr;
                    // Every record uses the first main image. With no main images, this field is
                    // empty but keeps its separator.
                    tempSkuPic = (splBigPic.Length > 0 ? splBigPic[0] : "") + tempEndStr;
                    tempPriceSku = sprice + tempEndStr;
                    tempPriceTaobao = sprice + tempEndStr;
                    tempQuanTi = "200" + tempEndStr;
                    tempMiniCartNum = "1";
                    // Example for colour 红, price 39 and image p.jpg:
                    // "--*M*-*FG3*红*M*-*FG3*--*M*-*FG3*p.jpg*M*-*FG3*39*M*-*FG3*39*M*-*FG3*200*M*-*FG3*--*M*-*FG3*1*M*-*FG2*".
                    SKUMapStr = SKUMapStr + tempClotheClassify1 +
                                                            tempColor +
                                                             tempSize +
                                                             tempSkuPic +
                                                            tempPriceTaobao +
                                                            tempPriceSku +
                                                            tempQuanTi +
                                                            tempClotheClassify +
                                                            tempMiniCartNum + tempEndStr2;
                }
            }

            dict.Add("商品SKU图构造", SKUMapStr);
            return dict;
        }

        Dictionary<string, string> I_PtTools.Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotImplementedException();
        }

        public string Login(string uName, string passwd)
        {
            throw new NotImplementedException();
        }
    }
}
