/*
 * Three page parsers share one shape: each takes the HTML text of a product page and returns a
 * dictionary keyed by Chinese field names, such as title, item number, price, main images, detail
 * images, sizes, colours, properties and a SKU layout. Get_ItemInfo is the only working member in
 * each class, and the other I_PtTools members throw NotImplementedException. Each field is found
 * by cutting an outer segment between two marker strings and then an inner list from that segment.
 * Multi-valued fields are joined with "*M*-*FG2*". The last step hands the sizes, colours, SKU
 * pictures and prices to the inherited GetSkuMapStr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PTTools;
using LannoVik.common;

namespace TaoBaoTest.PTTools
{
    /// <summary>
    /// Parser for pages where the title and item number share the "huohao" div and the price
    /// follows "￥&lt;/span&gt;". Unlike the other two classes, it sets both prices to the same
    /// value, gives each colour a picture, and takes a SKU picture from the main images.
    /// </summary>
    public class K3Tools1 : K3CommonTools, I_PtTools
    {
        public bool DownloadPicture(string PicPath, string SavePath)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }

        public global::PTTools.Model.Category_List Get_Category()
        {
            throw new NotImplementedException();
        }

        public global::PTTools.Model.Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sku0, IsGoodId_Code and IsColor_SkuPic are not read. The steps run in a fixed order:
        /// "商品主图" must be added before the colour and SKU-picture steps, because both read it back
        /// from the dictionary by key and would throw KeyNotFoundException if moved earlier. Each
        /// key is added at most once, since a second Add of the same key would throw.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            List<string> list = new List<string>();
            List<string> listColors = new List<string>();
            List<string> listSkuImgs = new List<string>();
            string goodsPrice = "";
            string currentPrice = "";
            string startStr = "class=\"huohao\">";
            string strEnd = "</div>";
            // When no huohao div exists, "商品标题" and "商品货号" are both absent, so callers cannot
            // count on those keys. The title that is stored keeps the "&" part as well.
            List<string> listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                // Removing "amp;" turns "&amp;" into "&". The part after the first "&" is then
                // taken as the item number, so "Coat&A12&x" gives "A12".
                string text = listDatas[0].Replace("货号：", "").Replace("amp;", "");
                dictionary.Add("商品标题", text);
                if (text.Contains("&"))
                {
                    dictionary.Add("商品货号", text.Split('&')[1]);
                }
            }
            startStr = "￥</span>";
            strEnd = "</span>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                // The chained assignment gives currentPrice and goodsPrice the same text, so
                // GetSkuMapStr receives equal prices from this class.
                goodsPrice = (currentPrice = listDatas[0]);
                dictionary.Add("商品价格", goodsPrice);
            }
            startStr = "<ul class=\"tb-thumb\" id=\"thumblist\">";
            strEnd = "</ul>";
            // The main images are read only from inside the thumbnail list, so "big" attributes
            // elsewhere on the page are ignored.
            string wholeStr = Helper.GetZhongjianStr(GoodPageStr, startStr, strEnd, "", "", 1, 1);
            startStr = "big=\"";
            strEnd = "\"";
            listDatas = BaseTools.str_FindStr(wholeStr, startStr, strEnd, 0, iscontainStart: true, iscontainEnd: false, ispositive: false, "", "", "", "");
            string goodMainImgs = "";
            // The joining loop adds the separator only between items: ["a.jpg","b.jpg"] gives
            // "a.jpg*M*-*FG2*b.jpg", and an empty list gives "". The same pattern is used for
            // every multi-valued field below.
            foreach (string item in listDatas)
            {
                if (goodMainImgs != "")
                {
                    goodMainImgs = goodMainImgs + "*M*-*FG2*" + item;
                }
                else
                {
                    goodMainImgs = item;
                }
            }
            dictionary.Add("商品主图", goodMainImgs);
            startStr = "data-url=\"";
            strEnd = "\"";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 0, iscontainStart: true, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count == 0)
            {
                listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
                startStr = "http://img.";
                strEnd = "_750x750.jpg";
                if (listDatas.Count > 0)
                {
                    listDatas = BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "http://img.", "_750x750.jpg", "", "");
                }
                else
                {
                    // Searching "" keeps listDatas a list rather than null, so the join below still
                    // runs and yields "".
                    listDatas = BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "http://img.", "_750x750.jpg", "", "");
                }
            }
            string goodDetailImgs = "";
            foreach (string detailImg in listDatas)
            {
                if (goodDetailImgs != "")
                {
                    goodDetailImgs = goodDetailImgs + "*M*-*FG2*" + detailImg;
                }
                else
                {
                    goodDetailImgs = detailImg;
                }
            }
            dictionary.Add("商品详情图", goodDetailImgs);
            string goodSize = "";
            startStr = "class=\"size_box\">";
            strEnd = "class=\"color_box\">";
            // The size block runs from size_box up to color_box. If the block is missing,
            // listDatas stays the empty result of this search, so the Any test below fails and the
            // sizes become null.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                startStr = " <a href=\"javascript:void(0);\">";
                strEnd = "</a>";
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            }
            // Anchors that are all empty give no size, as a missing size block does.
            if (listDatas.Any(d => d != ""))
            {
                string sizeStr = "";
                for (int i = 0; i < listDatas.Count; i++)
                {
                    if (listDatas[i] != "")
                    {
                        sizeStr = sizeStr + listDatas[i] + ";";
                    }
                }
                // Every kept entry ends with ";", so only the final one is dropped. For example,
                // ["S","","M"] gives "S;M;", then "S;M", which splits into ["S","M"].
                sizeStr = sizeStr.Remove(sizeStr.LastIndexOf(";"), 1);
                // Newline removal and Trim apply to the joined string as a whole. Outer whitespace
                // is cut only from the first and last size, so " S; M" splits into "S" and " M".
                list = ((IEnumerable<string>)sizeStr.Replace("\n", "").Trim().Split(';')).ToList();
            }
            else
            {
                // The sizes are null here rather than an empty list. The guard below and
                // GetSkuMapStr both receive that null.
                list = null;
            }
            if (list != null && list.Count > 0)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    if (goodSize != "")
                    {
                        goodSize = goodSize + "*M*-*FG2*" + list[j];
                    }
                    else
                    {
                        goodSize = list[j];
                    }
                }
            }
            dictionary.Add("商品尺码", goodSize);
            startStr = "class=\"color_box\">";
            strEnd = "class=\"renqi_box\">";
            // The colour block runs from color_box up to renqi_box, so it relies on the same
            // marker that ends the size block.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                startStr = " <a href=\"javascript:void(0);\">";
                strEnd = "</a>";
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            }
            if (listDatas.Count > 0)
            {
                string value = "";
                for (int k = 0; k < listDatas.Count; k++)
                {
                    // Unlike the sizes, empty anchor texts are kept and replaced by the
                    // placeholder "图片色", so the colour count matches the anchor count.
                    if (listDatas[k] == "")
                    {
                        value += "图片色;";
                    }
                    else
                    {
                        value = value + listDatas[k] + ";";
                    }
                }
                // Each iteration appends ";", so the last one always exists. For example,
                // ["Red",""] gives "Red;图片色;", then "Red;图片色".
                value = value.Remove(value.LastIndexOf(";"), 1);
                listColors = ((IEnumerable<string>)value.Replace("\n", "").Trim().Split(';')).ToList();
            }
            else
            {
                // No colour anchors gives null colours and an empty "商品颜色".
                listColors = null;
            }
            string goodColor = "";
            if (listColors != null && listColors.Count > 0)
            {
                // Each colour takes the first main image; with no main image its picture is empty.
                string[] array = Helper.splitSpecial(dictionary["商品主图"], "*M*-*FG2*", removeEndEmptyEntries: true);
                for (int l = 0; l < listColors.Count; l++)
                {
                    if (goodColor != "")
                    {
                        // Entries take the form colour, "*M*-*FG3*", picture. Two colours with the
                        // main image "a.jpg" give "Red*M*-*FG3*a.jpg*M*-*FG2*Blue*M*-*FG3*a.jpg".
                        goodColor = goodColor + "*M*-*FG2*" + listColors[l] + "*M*-*FG3*" + array.FirstOrDefault();
                    }
                    else
                    {
                        goodColor = listColors[l] + "*M*-*FG3*" + array.FirstOrDefault();
                    }
                }
            }
            dictionary.Add("商品颜色", goodColor);
            startStr = "\"propshowbox";
            strEnd = "id=\"downl";
            // The properties are the title attribute values inside the segment that runs from
            // "propshowbox" up to "id=\"downl".
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = "title=\"";
            strEnd = "\">";
            if (listDatas.Count > 0)
            {
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "点击搜索：", "");
            }
            else
            {
                listDatas = BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "点击搜索：", "");
            }
            string goodProperty = "";
            foreach (string propertyItem in listDatas)
            {
                if (goodProperty != "")
                {
                    goodProperty = goodProperty + "*M*-*FG2*" + propertyItem;
                }
                else
                {
                    goodProperty = propertyItem;
                }
            }
            dictionary.Add("商品属性", goodProperty);
            // listSkuImgs has no entries at this point, so it receives the first main image as its only
            // entry, when there is one.
            if (listSkuImgs.Count == 0 && dictionary["商品主图"] != "")
            {
                string[] mainImgs = Helper.splitSpecial(dictionary["商品主图"], "*M*-*FG2*", removeEndEmptyEntries: true);
                listSkuImgs.Add(mainImgs[0]);
            }
            // From this class, the sizes and the colours may each be null, and the SKU pictures
            // hold at most one entry. The returned list is joined with the usual separator.
            List<string> skus = GetSkuMapStr(list, listColors, listSkuImgs, currentPrice, goodsPrice);
            dictionary.Add("商品SKU图构造", string.Join("*M*-*FG2*", skus.ToArray()));
            return dictionary;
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

    /// <summary>
    /// Parser for pages that carry the title in an h1 and the price in an "mprice" span. It uses
    /// data-v attributes for sizes and colours and returns early when no h1 exists.
    /// </summary>
    public class mmggTools : K3CommonTools, I_PtTools
    {
        public bool DownloadPicture(string PicPath, string SavePath)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }

        public global::PTTools.Model.Category_List Get_Category()
        {
            throw new NotImplementedException();
        }

        public global::PTTools.Model.Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            List<string> list = new List<string>();
            List<string> listColors = new List<string>();
            List<string> listSkuImgs = new List<string>();
            string goodsPrice = "";
            string currentPrice = "";
            string startStr = "<h1";
            string strEnd = "/h1>";
            // The title is the text between the first ">" and the next "<" inside the first h1.
            List<string> listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                startStr = ">";
                strEnd = "<";
                listDatas = BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
                dictionary.Add("商品标题", listDatas[0]);
            }
            else
            {
                // With no h1, the method returns at once with only the flag "商品存在"="0". Callers
                // must test for that flag, because every other key is absent.
                dictionary.Add("商品存在", "0");
                return dictionary;
            }
            // The item number is the text between "[" and "]" in the r_title_tip div. When that
            // div is missing, "商品货号" is left out.
            startStr = "<div class=\"r_title_tip\">[";
            strEnd = "]";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                dictionary.Add("商品货号", listDatas[0]);
            }
            startStr = "\"mprice\">";
            strEnd = "</span>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                // Only goodsPrice is set, so currentPrice reaches GetSkuMapStr as "".
                goodsPrice = listDatas[0];
                dictionary.Add("商品价格", goodsPrice);
            }
            else
            {
                // A missing price adds "商品价格存在"="0" but parsing continues, so the other keys are
                // still filled.
                dictionary.Add("商品价格存在", "0");
            }
            startStr = "class=\"box_input_img\"";
            strEnd = "</ul>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "https:", "http:");
            startStr = "src=\"";
            strEnd = "\"";
            // When the outer segment is missing, the inner search runs on "" and gives an empty
            // list, so "商品主图" is still added, as "". The detail, size, colour and property steps
            // below handle a missing block in the same way.
            listDatas = ((listDatas.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            string goodMainImgs = "";
            foreach (string item in listDatas)
            {
                if (goodMainImgs != "")
                {
                    goodMainImgs = goodMainImgs + "*M*-*FG2*" + item;
                }
                else
                {
                    goodMainImgs = item;
                }
            }
            dictionary.Add("商品主图", goodMainImgs);
            startStr = "\"prdouct_info prdouct_select";
            strEnd = "down_info down_select";
            // The detail images come only from the segment that runs from the product select block
            // up to the download block.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "https:", "http:");
            startStr = "data-url=\"";
            strEnd = "\"";
            listDatas = ((listDatas.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            string goodDetailImgs = "";
            foreach (string detailImg in listDatas)
            {
                if (goodDetailImgs != "")
                {
                    goodDetailImgs = goodDetailImgs + "*M*-*FG2*" + detailImg;
                }
                else
                {
                    goodDetailImgs = detailImg;
                }
            }
            dictionary.Add("商品详情图", goodDetailImgs);
            startStr = "尺码：</div>";
            strEnd = "</div>";
            // The sizes are the data-v values after the "尺码：" label, up to the next closing div.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = "data-v=\"";
            strEnd = "\">";
            listDatas = ((listDatas.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            // list keeps this result. listDatas is reassigned to a new result below and does not
            // change it.
            list = listDatas;
            string goodSize = "";
            foreach (string sizeItem in listDatas)
            {
                if (goodSize != "")
                {
                    goodSize = goodSize + "*M*-*FG2*" + sizeItem;
                }
                else
                {
                    goodSize = sizeItem;
                }
            }
            dictionary.Add("商品尺码", goodSize);
            startStr = "颜色分类：</div>";
            strEnd = "</div>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = "data-v=\"";
            strEnd = "\">";
            listDatas = ((listDatas.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            // Unlike K3Tools1, empty colour values are kept as they are, and no picture is
            // attached. The colours are never null here, only possibly empty.
            listColors = listDatas;
            string goodColor = "";
            foreach (string colorItem in listDatas)
            {
                if (goodColor != "")
                {
                    goodColor = goodColor + "*M*-*FG2*" + colorItem;
                }
                else
                {
                    goodColor = colorItem;
                }
            }
            dictionary.Add("商品颜色", goodColor);
            startStr = "\"propsul";
            strEnd = "</div>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", " ", "");
            startStr = "<li>";
            strEnd = "</li>";
            listDatas = ((listDatas.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            string goodProperty = "";
            // Newlines are removed and Trim is applied to each property separately, because li
            // contents often span several lines.
            foreach (string propertyItem in listDatas)
            {
                if (goodProperty != "")
                {
                    goodProperty = goodProperty + "*M*-*FG2*" + propertyItem.Replace("\n", "").Trim();
                }
                else
                {
                    goodProperty = propertyItem.Replace("\n", "").Trim();
                }
            }
            dictionary.Add("商品属性", goodProperty);
            // listSkuImgs stays empty for this page type, so GetSkuMapStr receives no picture entries.
            List<string> skus = GetSkuMapStr(list, listColors, listSkuImgs, currentPrice, goodsPrice);
            dictionary.Add("商品SKU图构造", string.Join("*M*-*FG2*", skus.ToArray()));
            return dictionary;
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

    /// <summary>
    /// Parser for pages that take the title from the title element and the price from the em after
    /// "￥&lt;/font&gt;". It reads main images from single-quoted jqimg attributes.
    /// </summary>
    public class sooxieTools : K3CommonTools, I_PtTools
    {
        public bool DownloadPicture(string PicPath, string SavePath)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }

        public global::PTTools.Model.Category_List Get_Category()
        {
            throw new NotImplementedException();
        }

        public global::PTTools.Model.Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            List<string> list = new List<string>();
            List<string> listColors = new List<string>();
            List<string> listSkuImgs = new List<string>();
            string goodsPrice = "";
            string currentPrice = "";
            string startStr = "<title>";
            string strEnd = "</title>";
            // With no title element, the method returns at once with only "商品存在"="0".
            List<string> listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                string text = listDatas[0];
                // Cuts the title before the item-number label, so "Boot 货号：88" becomes "Boot".
                int num = text.IndexOf("货号：");
                if (num >= 0)
                {
                    text = text.Substring(0, num);
                }
                dictionary.Add("商品标题", text.Trim());
            }
            else
            {
                // With no title element, the method returns with only "商品存在"="0".
                dictionary.Add("商品存在", "0");
                return dictionary;
            }
            // The item number is read from a labelled strong element, not from the title.
            startStr = "<b>货 号：</b><strong>";
            strEnd = "</strong>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                dictionary.Add("商品货号", listDatas[0]);
            }
            startStr = "￥</font><em>";
            strEnd = "</em>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (listDatas.Count > 0)
            {
                goodsPrice = listDatas[0];
                dictionary.Add("商品价格", goodsPrice);
            }
            else
            {
                // A missing price adds "商品价格存在"="0", and parsing goes on with goodsPrice left as
                // "".
                dictionary.Add("商品价格存在", "0");
            }
            startStr = "jqimg='";
            strEnd = "'";
            // The main images are the jqimg values taken from the whole page.
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "https:", "http:");
            if (listDatas.Count > 0)
            {
                string goodMainImgs = "";
                foreach (string item in listDatas)
                {
                    if (goodMainImgs != "")
                    {
                        goodMainImgs = goodMainImgs + "*M*-*FG2*" + item;
                    }
                    else
                    {
                        goodMainImgs = item;
                    }
                }
                // Unlike the other classes, "商品主图" is added only when at least one image is found,
                // so callers must check that this key exists.
                dictionary.Add("商品主图", goodMainImgs);
            }
            startStr = "商品详情</li>";
            strEnd = "class=\"foot";
            // The detail images are searched only between the "商品详情" tab and the element whose
            // class starts with "foot".
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "https:", "http:");
            startStr = "data-url=\"";
            strEnd = "\"";
            listDatas = ((listDatas.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            string goodDetailImgs = "";
            foreach (string detailImg in listDatas)
            {
                if (goodDetailImgs != "")
                {
                    goodDetailImgs = goodDetailImgs + "*M*-*FG2*" + detailImg;
                }
                else
                {
                    goodDetailImgs = detailImg;
                }
            }
            dictionary.Add("商品详情图", goodDetailImgs);
            startStr = "<ul id=\"size\">";
            strEnd = "</ul>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = ")\">";
            strEnd = "</a>";
            // The sizes and colours are anchor texts that follow ")\">", the end of each anchor's
            // script attribute, inside the ul with id size or id color.
            listDatas = ((listDatas.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            list = listDatas;
            string goodSize = "";
            foreach (string sizeItem in listDatas)
            {
                if (goodSize != "")
                {
                    goodSize = goodSize + "*M*-*FG2*" + sizeItem;
                }
                else
                {
                    goodSize = sizeItem;
                }
            }
            dictionary.Add("商品尺码", goodSize);
            startStr = "<ul id=\"color\"";
            strEnd = "</ul>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = ")\">";
            strEnd = "</a>";
            listDatas = ((listDatas.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            listColors = listDatas;
            string goodColor = "";
            foreach (string colorItem in listDatas)
            {
                if (goodColor != "")
                {
                    goodColor = goodColor + "*M*-*FG2*" + colorItem;
                }
                else
                {
                    goodColor = colorItem;
                }
            }
            dictionary.Add("商品颜色", goodColor);
            startStr = "id=\"attributes";
            strEnd = "</ul>";
            listDatas = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = "'>";
            strEnd = "</li>";
            // The properties are li texts in the attributes list. "||" is passed to the search and
            // then stripped from each entry below.
            listDatas = ((listDatas.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "||", "", "", "") : BaseTools.str_FindStr(listDatas[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "||", "", "", ""));
            string goodProperty = "";
            foreach (string propertyItem in listDatas)
            {
                if (goodProperty != "")
                {
                    // Each property has every "||" removed, wherever it occurs in the text.
                    goodProperty = goodProperty + "*M*-*FG2*" + propertyItem.Replace("||", "");
                }
                else
                {
                    goodProperty = propertyItem.Replace("||", "");
                }
            }
            dictionary.Add("商品属性", goodProperty);
            // listSkuImgs is empty here too, so the SKU layout is built from sizes, colours and price
            // alone.
            List<string> skus = GetSkuMapStr(list, listColors, listSkuImgs, currentPrice, goodsPrice);
            dictionary.Add("商品SKU图构造", string.Join("*M*-*FG2*", skus.ToArray()));
            return dictionary;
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
