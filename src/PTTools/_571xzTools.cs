/*
 * Scrapes a product page from another wholesale site into the same dictionary shape, cutting
 * values out of raw HTML with BaseTools.str_FindStr and joining lists with "*M*-*FG2*".
 * Get_ItemInfo first fills title, item number, stall entry, price, images and attributes. It then
 * reads the skusMeta script block, where each colour entry carries its own list of sizes with
 * price and num. Records pair the j-th colour name and picture with each of that colour's sizes by
 * position. As in the other parser, the price step may return the TaobaoTools dictionary instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LannoVik.common;
using PTTools.Model;

namespace PTTools
{
    public class _571xzTools : K3CommonTools, I_PtTools
    {
        #region 拉取品牌
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 获取分类
        public Category_List Get_Category()
        {
            throw new NotImplementedException();
        }
        public Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region 分析抓取的商品页面
        /// <summary>
        /// 分析抓取的商品页面GoodPageStr,Sku0:sku层传原始货号，IsGoodId_Code商品ID或货号控制 1为商品ID，IsColor_SkuPic颜色图控制，1为根据规则出，2为详情图第一张出.
        /// </summary>
        /// <param name="GoodPageStr"></param>
        /// <returns></returns>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            // Keys are added with Dictionary.Add, which throws on duplicates, so no section may
            // write a key that an earlier section already wrote.
            Dictionary<string, string> _ItemInfo = new Dictionary<string, string>();
            List<string> _Colors = new List<string>();
            List<string> _Siezes = new List<string>();
            List<string> _Skus = new List<string>();
            string _SkuStr = "";
            string _Sku_Top_imgs = "";//子SKU图的第一个颜色主图
            #region 商品标题
            // The title is the link text inside the goodsTitle block. The first match is read
            // without a count check, so the block must exist.
            string _startStr = "class=\"goodsTitle\">";
            string _endStr = "</div>";
            List<string> _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            if (_itemTitle.Count > 0)
            {
                _startStr = "target=\"_blank\">";
                _endStr = "</a>";
                if (_itemTitle.Count > 0)
                {
                    _itemTitle = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
            }
            _ItemInfo.Add("商品标题", _itemTitle[0]);
            #endregion

            #region 货号
            // The item number is the text of the fcF40 em element, with newlines removed and
            // surrounding whitespace trimmed.
            _startStr = "class=\"fcF40 fs14 arail\">";
            _endStr = "</em>";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            _ItemInfo.Add("商品货号", _itemTitle[0].Replace("\n","").Trim());
            #endregion

            #region 档口号
            // The stall entry is the title attribute of the storeNamebox element; for example,
            // title="A-101"> gives A-101 once the quotes are removed.
            _startStr = "class=\"storeNamebox\"";
            _endStr = "<a";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            if (_itemTitle.Count > 0)
            {
                _startStr = "title=";
                _endStr = ">";
                _itemTitle = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 1, false, false, false, "", "", "", "");
            }
            _ItemInfo.Add("档口号", _itemTitle[0].Replace("\"",""));
            #endregion

            #region 商品描述
            string _itemDes = "";
            _ItemInfo.Add("商品描述", _itemDes);
            #endregion


            #region 商品价格
            // Unless "cb_caijiZouHy" is "1", a Taobao link on the page is downloaded as GBK. If
            // TaobaoTools finds a price there, its dictionary is returned whole, and the title,
            // item number and stall entry above are dropped. The search leaves out the scheme so
            // both http: and https: links match, and the URL is rebuilt with https.
            if (Helper.GetValue("cb_caijiZouHy") != "1")
            {
                _startStr = "//item.taobao.com/item.htm?id=";
                _endStr = "\"";
                List<string> _Ids = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 0, true, false, false, "", "", "", "");
                if (_Ids.Count > 0)
                {
                    string _TaoUrl = "https://item.taobao.com/item.htm?id=" + _Ids[0];
                    TaobaoTools _TaoT = new TaobaoTools();
                    string _TaoCode = HttpHelper.GetWebClient(_TaoUrl, "gbk");
                    if (!string.IsNullOrEmpty(_TaoCode))
                    {
                        Dictionary<string, string> _TaobaoInfo = _TaoT.Get_ItemInfo(_TaoCode, 1, 1, 1);
                        if (_TaobaoInfo.ContainsKey("商品价格"))
                        {
                            return _TaobaoInfo;
                        }
                        else
                        {
                            // Every path that does not return early uses this same fallback price,
                            // the text of the fs18 arail em element.
                            _startStr = "class=\"fs18 arail\">";
                            _endStr = "</em>";
                            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                            _ItemInfo.Add("商品价格", _itemTitle[0]);
                        }
                    }
                    else
                    {
                        _startStr = "class=\"fs18 arail\">";
                        _endStr = "</em>";
                        _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                        _ItemInfo.Add("商品价格", _itemTitle[0]);
                    }
                }
                else
                {
                    _startStr = "class=\"fs18 arail\">";
                    _endStr = "</em>";
                    _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                    _ItemInfo.Add("商品价格", _itemTitle[0]);
                }
            }
            else
            {
                _startStr = "class=\"fs18 arail\">";
                _endStr = "</em>";
                _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                _ItemInfo.Add("商品价格", _itemTitle[0]);
            }
            #endregion

            #region 商品主图
            // Main images are the src= values in the imgTabBox block, with both kinds of quotes
            // and the "_72x72.jpg" suffix removed. For example, "//img/a.jpg_72x72.jpg" becomes
            // //img/a.jpg.
            _startStr = "class=\"imgTabBox\"";
            _endStr = "</div>";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            if (_itemTitle.Count > 0)
            {
                _startStr = "src=";
                _endStr = ">";
                if (_itemTitle.Count > 0)
                {
                    _itemTitle = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
            }
            string _itemTitleStr = "";
            foreach (var item in _itemTitle)
            {
                if (_itemTitleStr != "")
                {
                    _itemTitleStr = _itemTitleStr + "*M*-*FG2*" + item.Replace("_72x72.jpg", "").Replace("'", "").Replace("\"", "");
                }
                else
                {
                    _itemTitleStr = item.Replace("_72x72.jpg", "").Replace("\"", "").Replace("'", "");
                }
            }
            _ItemInfo.Add("商品主图", _itemTitleStr);
            #endregion

            #region 商品详情图
            List<string> _itemDetailImgs = null;
            // Detail images come from the data-original attributes in the detailText block, each
            // cut off where the following class attribute starts, so only the quotes are removed
            // afterwards.
            _startStr = "id=\"detailText\">";
            _endStr = "</div>";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            if (_itemTitle.Count > 0)
            {
                _startStr = "data-original=";
                _endStr = "class";
                if (_itemTitle.Count > 0)
                {
                    _itemDetailImgs = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
            }
            List<string> _itemDetailImgsNew = new List<string>();
            // _itemTitle is non-empty here exactly when the detail block was found, which is also
            // the only case in which _itemDetailImgs was assigned.
            if (_itemTitle.Count > 0)
            {
                for (int i = 0; i < _itemDetailImgs.Count; i++)
                {
                    _itemDetailImgsNew.Add(_itemDetailImgs[i].Replace("\"", ""));
                }
            }
            string _itemDetailImgsStr = "";
            foreach (var item in _itemDetailImgsNew)
            {
                if (_itemDetailImgsStr != "")
                {
                    _itemDetailImgsStr = _itemDetailImgsStr + "*M*-*FG2*" + item;
                }
                else
                {
                    _itemDetailImgsStr = item;
                }
            }
            _ItemInfo.Add("商品详情图", _itemDetailImgsStr);
            #endregion

            #region 商品属性
            // Each li element's text, between its first > and the next <, is one attribute. These
            // texts are first joined with ';'.
            _startStr = "class=\"goodsAttribute\">";
            _endStr = "</div>";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            string _itenInfo = "";//属性
            if (_itemTitle.Count > 0)
            {
                _startStr = "<li";
                _endStr = "/li>";
                if (_itemTitle.Count > 0)
                {
                    _itemTitle = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                    if (_itemTitle.Count > 0)
                    {
                        for (int i = 0; i < _itemTitle.Count; i++)
                        {
                            _startStr = ">";
                            _endStr = "<";
                            List<string> temp = BaseTools.str_FindStr(_itemTitle[i], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                            if (_itenInfo != "")
                            {
                                _itenInfo = _itenInfo + ";" + temp[0];
                            }
                            else
                            {
                                _itenInfo = temp[0];
                            }
                        }
                    }
                }
            }
            // Re-splitting on ';' means a ';' inside an attribute text also splits it. The parts
            // are stripped of quotes and newlines and joined with the FG2 separator. With no
            // attribute block, _itenInfo is empty and the stored value is an empty string.
            List<string> _ss = _itenInfo.Split(';').ToList();
            string _itenInfoStr = "";
            foreach (var item in _ss)
            {
                if (_itenInfoStr != "")
                {
                    _itenInfoStr = _itenInfoStr + "*M*-*FG2*" + item.Replace("'", "").Replace("\"", "").Replace("\n", "");
                }
                else
                {
                    _itenInfoStr = item.Replace("'", "").Replace("\"", "").Replace("\n", "");
                }
            }
            _ItemInfo.Add("商品属性", _itenInfoStr);
            #endregion

            #region sku部分

            // Fields of one SKU record: _Sku_split2 separates the fields and _Sku_split1 ends each
            // record.
            string _Colors_SKU = "";
            string _Colors_tag = "";
            string _Sizes_sku = "";
            string _Size_tag = "";
            string _Sku_skupic = "";
            string _Sku_price = "";
            string _Sku_num = "";
            string _Sku_itemid = "";
            string _Sku_kong = "";
            string _Sku_defalt = "";
            string _Sku_split1 = "*M*-*FG2*";
            string _Sku_split2 = "*M*-*FG3*";

            _startStr = "";
            _endStr = "";
            List<string> _itemSkus = null;

            // Inside the skusMeta script, each "sizes":[ ... ], fragment is one colour's size
            // list, so _itemSkus has one entry per colour.
            _startStr = "skusMeta";
            _endStr = "</script>";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            if (_itemTitle.Count > 0)
            {
                _startStr = "\"sizes\":[";
                _endStr = "],";
                if (_itemTitle.Count > 0)
                {
                    _itemSkus = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
            }
            // _itemSkus is null when "skusMeta" is absent, and then no records are built.
            if (_itemSkus != null && _itemSkus.Count > 0)
            {

                for (int j = 0; j < _itemSkus.Count; j++)
                {
                    _startStr = "\"text\":";
                    _endStr = "}";
                    // temp holds the text after each "text": key in this colour's size list, one
                    // entry per size.
                    List<string> temp = BaseTools.str_FindStr(_itemSkus[j], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                    for (int i = 0; i < temp.Count; i++)
                    {
                        _Colors_tag = "--" + _Sku_split2;
                        _startStr = "skusMeta";
                        _endStr = "</script>";
                        // The skusMeta block is searched again on every pass because _itemTitle is
                        // overwritten by each lookup. The colour name is the j-th "],"text":"..."
                        // match and the picture is the j-th imgSrc match, so both lists must line
                        // up with _itemSkus.
                        _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                        if (_itemTitle.Count > 0)
                        {
                            _startStr = "],\"text\":\"";
                            _endStr = "\"";
                            _itemTitle = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                            _Colors_SKU = _itemTitle[j].Replace("\"", "") + _Sku_split2;
                        }
                        // The size text has braces and quotes removed, so "S" becomes S.
                        _Sizes_sku = temp[i].Replace("}","").Replace("\"", "") + _Sku_split2;
                        _startStr = "skusMeta";
                        _endStr = "</script>";
                        _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                        if (_itemTitle.Count > 0)
                        {
                            _startStr = "\"imgSrc\":";
                            _endStr = ".jpg";
                            _itemTitle = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                        }
                        // When no imgSrc match exists, the first main image is used. Otherwise the
                        // j-th match is used, with ".jpg" added back because the end marker cut it
                        // off.
                        if (_itemTitle.Count > 0)
                        {
                            _Sku_skupic = _itemTitle[j].Replace("\"", "") + ".jpg" + _Sku_split2;
                        }
                        else
                        {
                            string[] temps = Helper.splitSpecial(_ItemInfo["商品主图"], "*M*-*FG2*", true);
                            _Sku_skupic = temps[0] + _Sku_split2;
                        }

                        // price and num are the i-th matches inside this colour's fragment, which
                        // pairs them with the i-th size. The price also fills field 4 of the
                        // record, so positions 4 and 5 carry the same value.
                        _startStr = "\"price\":";
                        _endStr = ",";
                        _itemTitle = BaseTools.str_FindStr(_itemSkus[j], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                        if (_itemTitle.Count > 0)
                        {
                            _Sku_price = _itemTitle[i].Replace("\"", "") + _Sku_split2;
                            _Sku_itemid = _itemTitle[i].Replace("\"", "") + _Sku_split2;
                        }
                        _startStr = "\"num\":";
                        _endStr = ",";
                        _itemTitle = BaseTools.str_FindStr(_itemSkus[j], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                        if (_itemTitle.Count > 0)
                        {
                            _Sku_num = _itemTitle[i].Replace("\"", "") + _Sku_split2;
                        }
                        _Sku_kong = "--" + _Sku_split2;
                        _Sku_defalt = "1";
                        // Record layout: 0 "--", 1 colour, 2 size, 3 picture, 4 price, 5 price, 6
                        // num, 7 "--", 8 "1". This is the same field order the other parser
                        // produces.
                        _SkuStr = _SkuStr + _Colors_tag + _Colors_SKU + _Sizes_sku + _Sku_skupic + _Sku_itemid + _Sku_price + _Sku_num + _Sku_kong + _Sku_defalt + _Sku_split1;
                    }
                }
                // This key is added only when at least one size list was found.
                _ItemInfo.Add("商品SKU图构造", _SkuStr);
            }

            //生成颜色和尺码

            _startStr = "skusMeta";
            // The colour and size summaries are built again from the script block, and both keys
            // are added only when skusMeta is present.
            _endStr = "</script>";
            List<string> _reg = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 0, false, false, false, "", "", "", "");
            if (_reg.Count > 0)
            {
                _startStr = "\"sizes\":[";
                _endStr = "],";
                // Only the first colour's size list is read, so "商品尺码" lists the sizes of that
                // colour, for example S*M*-*FG2*M.
                List<string> _regsize = BaseTools.str_FindStr(_reg[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                string _sizesStr = "";
                if (_regsize.Count > 0)
                {
                    _startStr = "\"text\":";
                    _endStr = "}";
                    _regsize = BaseTools.str_FindStr(_regsize[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                    if (_regsize.Count > 0)
                    {
                        for (int i = 0; i < _regsize.Count; i++)
                        {
                            if (_sizesStr != "")
                            {
                                _sizesStr = _sizesStr + "*M*-*FG2*" + _regsize[i].Replace("\"", "");
                            }
                            else
                            {
                                _sizesStr = _regsize[i].Replace("\"", "");
                            }
                        }
                    }
                }
                _ItemInfo.Add("商品尺码", _sizesStr);

                string _colorsStr = "";
                List<string> _colorSKU = null;
                List<string> _colorSKUPIC = null;
                _startStr = "skusMeta";
                _endStr = "</script>";
                _reg = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 0, false, false, false, "", "", "", "");
                if (_reg.Count > 0)
                {
                    _startStr = "\"imgSrc\":";
                    _endStr = ".jpg";
                    _colorSKUPIC = BaseTools.str_FindStr(_reg[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
                if (_reg.Count > 0)
                {
                    _startStr = "],\"text\":\"";
                    _endStr = "\"";
                    _colorSKU = BaseTools.str_FindStr(_reg[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
                // Names and pictures are paired by index only when their counts match. For
                // example, three colours with two imgSrc entries all get the first main image.
                // Each entry is the name, the FG3 separator, then the picture.
                if (_colorSKUPIC.Count == _colorSKU.Count)
                {
                    for (int i = 0; i < _colorSKU.Count; i++)
                    {
                        if (_colorsStr != "")
                        {
                            _colorsStr = _colorsStr + "*M*-*FG2*" + _colorSKU[i].Replace("\"", "").Replace("}", "") + "*M*-*FG3*" + _colorSKUPIC[i].Replace("\"", "") + ".jpg";
                        }
                        else
                        {
                            _colorsStr = _colorSKU[i].Replace("\"", "").Replace("}", "") + "*M*-*FG3*" + _colorSKUPIC[i].Replace("\"", "") + ".jpg";
                        }

                    }
                }
                else
                {
                    string[] _img0 = Helper.splitSpecial(_ItemInfo["商品主图"], "*M*-*FG2*", true);
                    for (int i = 0; i < _colorSKU.Count; i++)
                    {
                        if (_colorsStr != "")
                        {
                            _colorsStr = _colorsStr + "*M*-*FG2*" + _colorSKU[i].Replace("\"", "").Replace("}", "") + "*M*-*FG3*" + _img0[0];
                        }
                        else
                        {
                            _colorsStr = _colorSKU[i].Replace("\"", "").Replace("}", "") + "*M*-*FG3*" + _img0[0];
                        }
                    }
                }
                _ItemInfo.Add("商品颜色", _colorsStr);
            }

            #endregion
            // The SKU, size and colour keys are absent from the returned dictionary when the page
            // has no skusMeta block.
            return _ItemInfo;
        }
        #endregion

        #region 分析详情URL 获得商品ID
        public Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotImplementedException();
        }
        #endregion


        #region 登录
        public string Login(string uName, string passwd)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
