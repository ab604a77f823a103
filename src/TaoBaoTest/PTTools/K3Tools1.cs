using System;
using System.Collections.Generic;
using System.Linq;
using PTTools;
using LannoVik.common;

namespace TaoBaoTest.PTTools
{
    /// <summary>
    /// Fills Get_ItemInfo from the page HTML. Every other interface member throws
    /// NotImplementedException, so callers can use this class only for page parsing.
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
        /// Returns a map keyed by the Chinese field names. List fields are joined with "*M*-*FG2*",
        /// and a missing field is stored as "" rather than left out.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            List<string> list3 = new List<string>();
            string text5 = "";
            string text6 = "";
            string startStr = "class=\"huohao\">";
            string strEnd = "</div>";
            List<string> list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                // Removing "amp;" turns "&amp;" into "&". The part after the first "&" is then
                // taken as the item number, so "Coat&A12&x" gives "A12".
                string text = list4[0].Replace("货号：", "").Replace("amp;", "");
                dictionary.Add("商品标题", text);
                if (text.Contains("&"))
                {
                    dictionary.Add("商品货号", text.Split('&')[1]);
                }
            }
            startStr = "￥</span>";
            strEnd = "</span>";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                // The same price string goes into both price arguments of GetSkuMapStr.
                text5 = (text6 = list4[0]);
                dictionary.Add("商品价格", text5);
            }
            startStr = "<ul class=\"tb-thumb\" id=\"thumblist\">";
            strEnd = "</ul>";
            // The search is limited to the thumblist block so that big=" attributes elsewhere on
            // the page are not taken as main images.
            string wholeStr = Helper.GetZhongjianStr(GoodPageStr, startStr, strEnd, "", "", 1, 1);
            startStr = "big=\"";
            strEnd = "\"";
            list4 = BaseTools.str_FindStr(wholeStr, startStr, strEnd, 0, iscontainStart: true, iscontainEnd: false, ispositive: false, "", "", "", "");
            string text7 = "";
            foreach (string item in list4)
            {
                if (text7 != "")
                {
                    // Items are joined with the field separator, so "a","b" becomes "a*M*-*FG2*b"
                    // and an empty list gives "".
                    text7 = text7 + "*M*-*FG2*" + item;
                }
                else
                {
                    text7 = item;
                }
            }
            dictionary.Add("商品主图", text7);
            startStr = "data-url=\"";
            strEnd = "\"";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 0, iscontainStart: true, iscontainEnd: false, ispositive: false, "", "", "", "");
            // This second pass runs only when the first search for data-url finds nothing. It
            // looks for 750x750 image links inside the first match.
            if (list4.Count == 0)
            {
                list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
                startStr = "http://img.";
                strEnd = "_750x750.jpg";
                if (list4.Count > 0)
                {
                    list4 = BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "http://img.", "_750x750.jpg", "", "");
                }
                else
                {
                    // Searching "" keeps list4 a list rather than null, so the join below still
                    // runs and yields "".
                    list4 = BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "http://img.", "_750x750.jpg", "", "");
                }
            }
            string text8 = "";
            foreach (string item2 in list4)
            {
                if (text8 != "")
                {
                    text8 = text8 + "*M*-*FG2*" + item2;
                }
                else
                {
                    text8 = item2;
                }
            }
            dictionary.Add("商品详情图", text8);
            string text9 = "";
            startStr = "class=\"size_box\">";
            strEnd = "class=\"color_box\">";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                // Only anchors with this exact leading space and href text inside the size block
                // are taken as size names.
                startStr = " <a href=\"javascript:void(0);\">";
                strEnd = "</a>";
                list4 = BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            }
            if (list4.Count > 0)
            {
                string text10 = "";
                for (int i = 0; i < list4.Count; i++)
                {
                    // Empty anchor texts are skipped for sizes, unlike colours below.
                    if (list4[i] != "")
                    {
                        text10 = text10 + list4[i] + ";";
                    }
                }
                // Drops the trailing ";" so that Split does not produce an empty last entry. For
                // example, "S;M;" becomes "S;M" and splits to ["S","M"].
                text10 = text10.Remove(text10.LastIndexOf(";"), 1);
                // Newlines are removed and the whole string is trimmed, but spaces inside each
                // entry are kept.
                list = ((IEnumerable<string>)text10.Replace("\n", "").Trim().Split(';')).ToList();
            }
            else
            {
                // Null, not an empty list, marks "no sizes". Both the check below and GetSkuMapStr
                // receive it as null.
                list = null;
            }
            if (list != null && list.Count > 0)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    if (text9 != "")
                    {
                        text9 = text9 + "*M*-*FG2*" + list[j];
                    }
                    else
                    {
                        text9 = list[j];
                    }
                }
            }
            dictionary.Add("商品尺码", text9);
            startStr = "class=\"color_box\">";
            strEnd = "class=\"renqi_box\">";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                startStr = " <a href=\"javascript:void(0);\">";
                strEnd = "</a>";
                list4 = BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            }
            if (list4.Count > 0)
            {
                string value = "";
                for (int k = 0; k < list4.Count; k++)
                {
                    // An empty colour label becomes "图片色", so every colour anchor still gives
                    // exactly one entry.
                    if (list4[k] == "")
                    {
                        value += "图片色;";
                    }
                    else
                    {
                        value = value + list4[k] + ";";
                    }
                }
                value = value.Remove(value.LastIndexOf(";"), 1);
                list2 = ((IEnumerable<string>)value.Replace("\n", "").Trim().Split(';')).ToList();
            }
            else
            {
                list2 = null;
            }
            string text11 = "";
            if (list2 != null && list2.Count > 0)
            {
                // array[0] assumes 商品主图 holds at least one image. That field must therefore be
                // filled before this point.
                string[] array = Helper.splitSpecial(dictionary["商品主图"], "*M*-*FG2*", removeEndEmptyEntries: true);
                for (int l = 0; l < list2.Count; l++)
                {
                    if (text11 != "")
                    {
                        // Each colour is paired with the first main image using "*M*-*FG3*". For
                        // example, colours Red and Blue with main images i1 and i2 give
                        // "Red*M*-*FG3*i1*M*-*FG2*Blue*M*-*FG3*i1".
                        text11 = text11 + "*M*-*FG2*" + list2[l] + "*M*-*FG3*" + array[0];
                    }
                    else
                    {
                        text11 = list2[l] + "*M*-*FG3*" + array[0];
                    }
                }
            }
            dictionary.Add("商品颜色", text11);
            startStr = "\"propshowbox";
            strEnd = "id=\"downl";
            // The attribute block runs from "propshowbox" to the download element. Only the first
            // such block is read.
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = "title=\"";
            strEnd = "\">";
            if (list4.Count > 0)
            {
                list4 = BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "点击搜索：", "");
            }
            else
            {
                list4 = BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "点击搜索：", "");
            }
            string text12 = "";
            foreach (string item3 in list4)
            {
                if (text12 != "")
                {
                    text12 = text12 + "*M*-*FG2*" + item3;
                }
                else
                {
                    text12 = item3;
                }
            }
            dictionary.Add("商品属性", text12);
            // list3 has no entries at this point, so it receives the first main image as its only
            // entry. This needs the same non-empty 商品主图 as above.
            if (list3.Count == 0)
            {
                string[] array2 = Helper.splitSpecial(dictionary["商品主图"], "*M*-*FG2*", removeEndEmptyEntries: true);
                list3.Add(array2[0]);
            }
            // Sizes, colours, the picture list and the price build the SKU layout. Its entries are
            // stored joined with the field separator.
            List<string> list5 = GetSkuMapStr(list, list2, list3, text6, text5);
            dictionary.Add("商品SKU图构造", string.Join("*M*-*FG2*", list5.ToArray()));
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
    /// Parser for a second supplier's page layout. As in K3Tools1, only Get_ItemInfo is
    /// implemented.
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
            List<string> list2 = new List<string>();
            List<string> list3 = new List<string>();
            string text5 = "";
            string text6 = "";
            // The title is the text between the first ">" and "<" inside the first h1 element.
            string startStr = "<h1";
            string strEnd = "/h1>";
            List<string> list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                startStr = ">";
                strEnd = "<";
                list4 = BaseTools.str_FindStr(list4[0], startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
                dictionary.Add("商品标题", list4[0]);
            }
            else
            {
                // With no h1, the method returns at once with only the flag "商品存在"="0". Callers
                // must test for that flag, because every other key is absent.
                dictionary.Add("商品存在", "0");
                return dictionary;
            }
            // The item number is the text inside the square brackets that open the r_title_tip
            // div.
            startStr = "<div class=\"r_title_tip\">[";
            strEnd = "]";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                dictionary.Add("商品货号", list4[0]);
            }
            startStr = "\"mprice\">";
            strEnd = "</span>";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                text5 = list4[0];
                dictionary.Add("商品价格", text5);
            }
            else
            {
                // A missing price adds "商品价格存在"="0" but parsing continues, so the other keys are
                // still filled.
                dictionary.Add("商品价格存在", "0");
            }
            startStr = "class=\"box_input_img\"";
            strEnd = "</ul>";
            // The last two arguments are the same "https:"/"http:" pair used for image blocks
            // throughout. This search and the later image searches pass it.
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "https:", "http:");
            startStr = "src=\"";
            strEnd = "\"";
            // When the image block is absent, searching "" yields an empty list, so 商品主图 becomes
            // "".
            list4 = ((list4.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            string text7 = "";
            foreach (string item in list4)
            {
                if (text7 != "")
                {
                    text7 = text7 + "*M*-*FG2*" + item;
                }
                else
                {
                    text7 = item;
                }
            }
            dictionary.Add("商品主图", text7);
            startStr = "\"prdouct_info prdouct_select";
            strEnd = "down_info down_select";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "https:", "http:");
            startStr = "data-url=\"";
            strEnd = "\"";
            list4 = ((list4.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            string text8 = "";
            foreach (string item2 in list4)
            {
                if (text8 != "")
                {
                    text8 = text8 + "*M*-*FG2*" + item2;
                }
                else
                {
                    text8 = item2;
                }
            }
            dictionary.Add("商品详情图", text8);
            startStr = "尺码：</div>";
            strEnd = "</div>";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            // Size and colour values come from the data-v attributes within the block that follows
            // their labels.
            startStr = "data-v=\"";
            strEnd = "\">";
            list4 = ((list4.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            // list keeps this result. list4 is reassigned to a new result below and does not
            // change it.
            list = list4;
            string text10 = "";
            foreach (string item3 in list4)
            {
                if (text10 != "")
                {
                    text10 = text10 + "*M*-*FG2*" + item3;
                }
                else
                {
                    text10 = item3;
                }
            }
            dictionary.Add("商品尺码", text10);
            startStr = "颜色分类：</div>";
            strEnd = "</div>";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = "data-v=\"";
            strEnd = "\">";
            // Colours here carry no image suffix, unlike K3Tools1, so 商品颜色 holds plain names only.
            list4 = ((list4.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            list2 = list4;
            string text11 = "";
            foreach (string item4 in list4)
            {
                if (text11 != "")
                {
                    text11 = text11 + "*M*-*FG2*" + item4;
                }
                else
                {
                    text11 = item4;
                }
            }
            dictionary.Add("商品颜色", text11);
            startStr = "\"propsul";
            strEnd = "</div>";
            // The " " argument is passed only for the attribute block on this page type.
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", " ", "");
            startStr = "<li>";
            strEnd = "</li>";
            list4 = ((list4.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            string text12 = "";
            foreach (string item5 in list4)
            {
                if (text12 != "")
                {
                    // Each attribute li has its newlines removed and is trimmed, because the
                    // markup spreads one attribute over several lines.
                    text12 = text12 + "*M*-*FG2*" + item5.Replace("\n", "").Trim();
                }
                else
                {
                    text12 = item5.Replace("\n", "").Trim();
                }
            }
            dictionary.Add("商品属性", text12);
            // list3 stays empty for this page type, so GetSkuMapStr receives no picture entries.
            List<string> list5 = GetSkuMapStr(list, list2, list3, text6, text5);
            dictionary.Add("商品SKU图构造", string.Join("*M*-*FG2*", list5.ToArray()));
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
    /// Parser for a third supplier's page layout. As in the other two classes, only Get_ItemInfo is
    /// implemented.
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
            List<string> list2 = new List<string>();
            List<string> list3 = new List<string>();
            string text5 = "";
            string text6 = "";
            // The title comes from the document's title element and not from the page body.
            string startStr = "<title>";
            string strEnd = "</title>";
            List<string> list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                string text = list4[0];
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
            startStr = "<b>货 号：</b><strong>";
            strEnd = "</strong>";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                dictionary.Add("商品货号", list4[0]);
            }
            startStr = "￥</font><em>";
            strEnd = "</em>";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            if (list4.Count > 0)
            {
                text5 = list4[0];
                dictionary.Add("商品价格", text5);
            }
            else
            {
                // A missing price is marked with "商品价格存在"="0", and parsing carries on.
                dictionary.Add("商品价格存在", "0");
            }
            startStr = "jqimg='";
            strEnd = "'";
            // Main images are read from the single-quoted jqimg attributes anywhere on the page.
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "https:", "http:");
            // 商品主图 is added only when at least one jqimg is found. Unlike every other field, it
            // can therefore be absent, so readers of the map must use a check rather than the
            // indexer.
            if (list4.Count > 0)
            {
                string text7 = "";
                foreach (string item in list4)
                {
                    if (text7 != "")
                    {
                        text7 = text7 + "*M*-*FG2*" + item;
                    }
                    else
                    {
                        text7 = item;
                    }
                }
                dictionary.Add("商品主图", text7);
            }
            startStr = "商品详情</li>";
            // The detail images are limited to the stretch between the "商品详情" tab and the footer,
            // so data-url values elsewhere are not picked up.
            strEnd = "class=\"foot";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "https:", "http:");
            startStr = "data-url=\"";
            strEnd = "\"";
            list4 = ((list4.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            string text8 = "";
            foreach (string item2 in list4)
            {
                if (text8 != "")
                {
                    text8 = text8 + "*M*-*FG2*" + item2;
                }
                else
                {
                    text8 = item2;
                }
            }
            dictionary.Add("商品详情图", text8);
            startStr = "<ul id=\"size\">";
            strEnd = "</ul>";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            // ")\">" matches the close of the anchor's opening tag, whose attribute ends in a
            // call. The text from there up to "</a>" is the size or colour name.
            startStr = ")\">";
            strEnd = "</a>";
            list4 = ((list4.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            list = list4;
            string text10 = "";
            foreach (string item3 in list4)
            {
                if (text10 != "")
                {
                    text10 = text10 + "*M*-*FG2*" + item3;
                }
                else
                {
                    text10 = item3;
                }
            }
            dictionary.Add("商品尺码", text10);
            startStr = "<ul id=\"color\"";
            strEnd = "</ul>";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = ")\">";
            strEnd = "</a>";
            list4 = ((list4.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "") : BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", ""));
            list2 = list4;
            string text11 = "";
            foreach (string item4 in list4)
            {
                if (text11 != "")
                {
                    text11 = text11 + "*M*-*FG2*" + item4;
                }
                else
                {
                    text11 = item4;
                }
            }
            dictionary.Add("商品颜色", text11);
            startStr = "id=\"attributes";
            strEnd = "</ul>";
            list4 = BaseTools.str_FindStr(GoodPageStr, startStr, strEnd, 1, iscontainStart: false, iscontainEnd: false, ispositive: false, "", "", "", "");
            startStr = "'>";
            strEnd = "</li>";
            // The "||" argument is passed to this attribute search only. Each item then has "||"
            // stripped, so the stored attribute text never contains it.
            list4 = ((list4.Count <= 0) ? BaseTools.str_FindStr("", startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "||", "", "", "") : BaseTools.str_FindStr(list4[0], startStr, strEnd, 0, iscontainStart: false, iscontainEnd: false, ispositive: false, "||", "", "", ""));
            string text12 = "";
            foreach (string item5 in list4)
            {
                if (text12 != "")
                {
                    text12 = text12 + "*M*-*FG2*" + item5.Replace("||", "");
                }
                else
                {
                    text12 = item5.Replace("||", "");
                }
            }
            dictionary.Add("商品属性", text12);
            // list3 is empty here too, so the SKU layout is built from sizes, colours and price
            // alone.
            List<string> list5 = GetSkuMapStr(list, list2, list3, text6, text5);
            dictionary.Add("商品SKU图构造", string.Join("*M*-*FG2*", list5.ToArray()));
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
