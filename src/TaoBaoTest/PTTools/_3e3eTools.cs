/*
 * Turns another site's product page into the same Chinese-keyed dictionary, with list items joined
 * by "*M*-*FG2*". Get_ItemInfo reads the title and item code from the <title> tag and the price
 * from the og:product:price meta tag. It takes main and detail images from src attributes, sizes
 * and colours from their attribute lists, and name:value attributes from the details block. The
 * raw size and colour lists go to GetSkuMapStr, whose results make up the SKU field. A missing
 * title ends parsing early with "商品存在" set to "0".
 */
using PTTools;
using Model = PTTools.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TaoBaoTest.PTTools
{
    public class _3e3eTools : K3CommonTools, I_PtTools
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
        /// As an explicit interface implementation, this method can be called only through an
        /// I_PtTools reference, not through a _3e3eTools variable.
        /// </summary>
        Dictionary<string, string> I_PtTools.Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            List<string> listColors = new List<string>();
            List<string> listSizes = new List<string>();
            List<string> listSkus = new List<string>();

            string GoodsPrice = "";
            string GoodsItemID = "";

            //标题
            string startStr = "<title>";
            // The title is the text before the fixed site suffix. If it contains '&', the title is
            // the part before the first '&' and the item code the part after it, up to any second
            // '&'. Example: "裙子&A12" gives "裙子" and "A12".
            string endStr = "-童装批发采购_生意网</title>";
            List<string> listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                dict.Add("商品标题", listDatas[0]);
                if (listDatas[0].Contains("&"))
                {
                    // The indexer overwrites the full title, because Add has already stored it
                    // under this key.
                    dict["商品标题"] = listDatas[0].Split('&')[0];
                    dict.Add("商品货号", listDatas[0].Split('&')[1]);
                }
            }
            else
            {
                dict.Add("商品存在", "0");
                return dict;
            }
            
            //商城售价
            startStr = "og:product:price";
            endStr = ">";
            // The price is the content attribute of the og:product:price meta tag. When it is
            // missing, "商品价格存在" = "0" is added and GoodsPrice stays empty for the SKU step.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            startStr = "content=\"";
            endStr = "\"";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
            }
                else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            if (listDatas.Count > 0)
            {
                GoodsPrice = listDatas[0];
                dict.Add("商品价格", GoodsPrice);
            }
            else
            {
                dict.Add("商品价格存在", "0");
            }
            //商品主图
            startStr = "<ul class=\"small-img-list";
            endStr = "</ul>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "_220", "_750");
            startStr = "src=\"";
            endStr = "\"";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            string Pics = "";
            // Every src in the first small-img-list block becomes one main image, in page order.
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

            startStr = "<div class=\"product-details-content\">";
            endStr = "</div>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "https:", "http:");
            startStr = "src=\"";
            endStr = "\"";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            string gooddesc = "";
            // Detail images are the src values inside the first product-details-content div,
            // joined in page order.
            foreach (string str in listDatas)
            {
                if (gooddesc != "")
                {
                    gooddesc = gooddesc + "*M*-*FG2*" + str;
                }
                else
                {
                    gooddesc = str;
                }
            }
            dict.Add("商品详情图", gooddesc);

            startStr = "<span>身高</span>";
            endStr = "</ul>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            startStr = "class=\"details-attribute-li-size\">";
            endStr = "</li>";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            // listSizes and listColors keep the unjoined lists for GetSkuMapStr. The joined
            // strings only go into the dictionary.
            listSizes = listDatas;
            string GoodSize = "";
            foreach (string str in listDatas)
            {
                if (GoodSize != "")
                {
                    GoodSize = GoodSize + "*M*-*FG2*" + str;
                }
                else
                {
                    GoodSize = str;
                }
            }
            dict.Add("商品尺码", GoodSize);

            startStr = "<span>颜色</span>";
            endStr = "</ul>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", "", "");
            startStr = "class=\"details-attribute-li-color\">";
            endStr = "</li>";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            listColors = listDatas;

            string goodcolor = "";
            foreach (string str in listDatas)
            {
                if (goodcolor != "")
                {
                    goodcolor = goodcolor + "*M*-*FG2*" + str;
                }
                else
                {
                    goodcolor = str;
                }
            }
            dict.Add("商品颜色", goodcolor);

            startStr = "<div class=\"details-item\">";
            endStr = "</div>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, endStr, 1, false, false, false, "", "", " ", "");
            List<string> list = new List<string>();
            startStr = "<liclass=\"details-attribute-item\"";
            endStr = "</li>";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, endStr, 0, false, false, false, "", "", "", "");
                if (listDatas.Count > 0)
                {
                    for (int i = 0; i < listDatas.Count; i++)
                    {
                        string startStr2 = "title=\"";
                        string endStr2 = "\">";
                        // aa is the value of the title attribute. It is used only when the entry
                        // contains a link.
                        string aa = AnalysisTools.Common.Helper.GetZhongjianStr(listDatas[i], startStr2, endStr2, "", "", 1, 1);
                        string qq = "";

                        // Without a link, "<aclass=" is appended so the end marker exists and the
                        // whole text after ">" is kept, e.g. "材质：棉" becomes "材质:棉". With a link,
                        // the label before the link loses its colon and gains ":" plus the title
                        // value, e.g. "品牌：" and title X give "品牌:X".
                        if (!listDatas[i].Contains("<aclass="))
                        {
                            startStr2 = ">";
                            endStr2 = "<aclass=";
                            qq = AnalysisTools.Common.Helper.GetZhongjianStr(listDatas[i] + "<aclass=", startStr2, endStr2, "", "", 1, 1);
                            list.Add(qq.Replace("\n", "").Replace("：", ":"));
                        }
                        else
                        {
                            startStr2 = ">";
                            endStr2 = "<aclass=";
                            qq = AnalysisTools.Common.Helper.GetZhongjianStr(listDatas[i], startStr2, endStr2, "", "", 1, 1);
                            list.Add(qq.Replace("\n", "").Replace("：", "") + ":" + aa);
                        }
                    }
                }
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, endStr, 0, false, false, false, "", "", "", "");
            }
            string goodProperty = "";
            foreach (string str in list)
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
            dict.Add("商品属性", goodProperty);
            List<string> skus = new List<string>();
            // Sizes, colours and the page price are passed to GetSkuMapStr. Each returned string
            // is one SKU record, and the records are joined with FG2.
            skus = GetSkuMapStr(listSizes, listColors, listSkus, GoodsItemID, GoodsPrice);
            //字段SKU串重映射，根据实际应用实行
            dict.Add("商品SKU图构造", string.Join("*M*-*FG2*", skus.ToArray()));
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
