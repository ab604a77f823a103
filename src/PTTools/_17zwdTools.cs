/*
 * Scrapes one product page from raw HTML into a dictionary keyed by Chinese field names. Each
 * value is cut out with BaseTools.str_FindStr between a start marker and an end marker.
 * Get_ItemInfo runs its sections in a fixed order and reuses _startStr, _endStr and the _itemTitle
 * list as scratch for every lookup. Multi-valued fields are joined with "*M*-*FG2*", and SKU
 * records also put "*M*-*FG3*" between their fields. The price step can hand the whole job to
 * TaobaoTools and return that parser's dictionary instead. The main-image entry must be filled
 * before the SKU section, because the SKU section falls back to its first picture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LannoVik.common;
using PTTools.Model;

namespace PTTools
{
    public class _17zwdTools : K3CommonTools, I_PtTools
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
            // Every key is added with Dictionary.Add, which throws on a duplicate key, so each
            // section must write a key that no earlier section has written.
            Dictionary<string, string> _ItemInfo = new Dictionary<string, string>();
            List<string> _Colors = new List<string>();
            List<string> _Siezes = new List<string>();
            List<string> _Skus = new List<string>();
            string _SkuStr = "";
            string _Sku_Top_imgs = "";//子SKU图的第一个颜色主图
            #region 商品标题
            // The title is the first fragment between the p-title class attribute and the next
            // closing div. The page must contain it, because index 0 is read without a count
            // check.
            string _startStr = "class=\"p-title\">";
            string _endStr = "</div>";
            List<string> _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            _ItemInfo.Add("商品标题", _itemTitle[0]);
            #endregion

            #region 商品描述
            string _itemDes = "";
            _ItemInfo.Add("商品描述", _itemDes);
            #endregion


            #region 商品价格
            // Unless the "cb_caijiZouHy" setting is "1", a Taobao item link on the page takes
            // priority. That page is downloaded as GBK and parsed by TaobaoTools. If the result
            // has a "商品价格" key, the Taobao dictionary is returned as the whole result, and the
            // title and description stored above are dropped. A null or empty download, or a
            // Taobao result without a price, falls through to this page's own price.
            if (Helper.GetValue("cb_caijiZouHy") != "1")
            {
                _startStr = "https://item.taobao.com/item.htm?id=";
                _endStr = "\"";
                // Only the first id found is used; each match runs up to the closing quote of the
                // link.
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
                            // Every path that does not return early ends in this same lookup: the
                            // text inside the goods-pifa-price span.
                            _startStr = "id=\"goods-pifa-price\">";
                            _endStr = "</span>";
                            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                            _ItemInfo.Add("商品价格", _itemTitle[0]);
                        }
                    }
                    else
                    {
                        _startStr = "id=\"goods-pifa-price\">";
                        _endStr = "</span>";
                        _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                        _ItemInfo.Add("商品价格", _itemTitle[0]);
                    }
                }
                else
                {
                    _startStr = "id=\"goods-pifa-price\">";
                    _endStr = "</span>";
                    _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                    _ItemInfo.Add("商品价格", _itemTitle[0]);
                }
            }
            else
            {
                _startStr = "id=\"goods-pifa-price\">";
                _endStr = "</span>";
                _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
                _ItemInfo.Add("商品价格", _itemTitle[0]);
            }
            #endregion

            #region 商品主图
            // Main images are the src=" values in the small-image container. Each fragment ends at
            // the tag's closing bracket, so the closing quote is stripped below together with the
            // "_50x50.jpg" thumbnail suffix. For example, //img/a.jpg_50x50.jpg followed by a
            // quote becomes //img/a.jpg.
            _startStr = "class=\"item-small-img-containre\">";
            _endStr = "</div>";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            if (_itemTitle.Count > 0)
            {
                _startStr = "src=\"";
                _endStr = ">";
                if (_itemTitle.Count > 0)
                {
                    _itemTitle = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
            }
            // If the container is missing, _itemTitle is the empty result of the container search,
            // and "商品主图" is stored as an empty string. The SKU section later reads that string for
            // its fallback picture.
            string _itemTitleStr = "";
            foreach (var item in _itemTitle)
            {
                if (_itemTitleStr != "")
                {
                    _itemTitleStr = _itemTitleStr + "*M*-*FG2*" + item.Replace("_50x50.jpg", "").Replace("\"", "");
                }
                else
                {
                    _itemTitleStr = item.Replace("_50x50.jpg", "").Replace("\"", "");
                }
            }
            _ItemInfo.Add("商品主图", _itemTitleStr);
            #endregion

            #region 商品详情图
            List<string> _itemDetailImgs = null;
            // Detail images are the src values inside the detail container. The container is cut
            // off at the first following <div, so images placed after a nested div are not
            // collected.
            _startStr = "class=\"details-right-allTB-image-container\">";
            _endStr = "<div";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            if (_itemTitle.Count > 0)
            {
                _startStr = "src=\"";
                _endStr = "\"";
                if (_itemTitle.Count > 0)
                {
                    _itemDetailImgs = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
            }
            List<string> _itemDetailImgsNew = new List<string>();
            // _itemDetailImgs stays null when the detail container is not found, so the list
            // is only read when that block is present.
            if (_itemDetailImgs != null && _itemDetailImgs.Count > 0)
            {
                for (int i = 0; i < _itemDetailImgs.Count; i++)
                {
                    string itemdetailimg = _itemDetailImgs[i].Replace("\"", "");
                    _itemDetailImgsNew.Add(itemdetailimg);
                }
            }
            string _itemDetailImgsStr = "";
            foreach (var item in _itemDetailImgsNew)
            {
                if (_itemDetailImgsStr != "")
                {
                    // Any "alt= /" text is removed while joining; quotes were already stripped in
                    // the loop above.
                    _itemDetailImgsStr = _itemDetailImgsStr + "*M*-*FG2*" + item.Replace("alt= /", "");
                }
                else
                {
                    _itemDetailImgsStr = item.Replace("alt= /", "");
                }
            }
            _ItemInfo.Add("商品详情图", _itemDetailImgsStr);
            #endregion

            #region 商品属性
            // Attributes are the text of each details-right-content-item div between the
            // details-right-content block and the zj-outside marker.
            _startStr = "class=\"details-right-content\"";
            _endStr = "class=\"zj-outside\"";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            if (_itemTitle.Count > 0)
            {
                _startStr = "class=\"details-right-content-item\">";
                _endStr = "</div>";
                if (_itemTitle.Count > 0)
                {
                    _itemTitle = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
            }
            int _ii = 0;//序号
            int _iii = 0;//序号
            string _itenInfo = "";//属性
            // Single quotes, double quotes and newlines are removed from each attribute. When the
            // outer block is absent, _itemTitle is the empty search result and "商品属性" is stored as
            // an empty string.
            foreach (var item in _itemTitle)
            {
                if (_itenInfo != "")
                {
                    _itenInfo = _itenInfo + "*M*-*FG2*" + item.Replace("'", "").Replace("\"", "").Replace("\n", "");
                }
                else
                {
                    _itenInfo = item.Replace("'", "").Replace("\"", "").Replace("\n", "");
                }
            }
            _ItemInfo.Add("商品属性", _itenInfo);
            #endregion

            #region sku部分

            // These per-SKU fields are rebuilt on every loop pass and appended to _SkuStr.
            // _Sku_split2 separates the fields of one record and _Sku_split1 ends each record.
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
            string _Sku_skupic_one = "";
            string _Sku_define_detail = "";
            string _Sku_defalt_zero = "";
            string _Sku_pricetemp_one = "";


            // The SKU list is the text between the "sku" and "total" keys of the page's embedded
            // data. It is cut into one {...} fragment per SKU object, and each fragment becomes
            // one record.
            _startStr = "\"sku\"";
            _endStr = "\"total\"";
            _itemTitle = BaseTools.str_FindStr(GoodPageStr, _startStr, _endStr, 1, false, false, false, "", "", "", "");
            if (_itemTitle.Count > 0)
            {
                _startStr = "{";
                _endStr = "}";
                if (_itemTitle.Count > 0)
                {
                    _itemTitle = BaseTools.str_FindStr(_itemTitle[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                }
            }


            for (int i = 0; i < _itemTitle.Count; i++)
            {
                List<string> _pl = null;
                string _width = "";
                string _height = "";
                // properties holds property id pairs separated by ';', such as "p1:v1;p2:v2"
                // including its quotes. properties_name repeats each pair followed by a readable
                // value.
                _startStr = "\"properties\":";
                _endStr = ",";
                _pl = BaseTools.str_FindStr(_itemTitle[i], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                if (_pl.Count > 0)
                {
                    string[] _ps = _pl[0].Split(';');
                    _startStr = "\"properties_name\":";
                    _endStr = ",";
                    _pl = BaseTools.str_FindStr(_itemTitle[i], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                    #region 获取尺码与颜色
                    // Example with two properties: properties is "p1:v1;p2:v2" and properties_name
                    // is "p1:v1:Red;p2:v2:M". Searching from "p1:v1: yields Red;p2:v2:M. Removing
                    // p2:v2 and every colon leaves Red;M, so _width is Red and _height is M. Only
                    // the first two parts are used, and colons inside the values are lost as well.
                    if (_ps.Length > 1)
                    {
                        _startStr = "\"" + _ps[0].Replace("\"", "") + ":";
                        _endStr = "\"";
                        List<string> ftf = BaseTools.str_FindStr(_pl[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                        string ff = "";
                        if (ftf.Count > 0)
                        {
                            ff = BaseTools.UnicodeReplace(ftf[0].Replace(_ps[1].Replace("\"", ""), "").Replace(":", ""));
                        }

                        if (ff != "")
                        {
                            _width = ff.Split(';')[0];
                            _height = ff.Split(';')[1];
                        }
                    }
                    // With a single property, the value after its id becomes _width and the size
                    // is fixed to "均码".
                    if (_ps.Length == 1)
                    {
                        _startStr = "\"" + _ps[0].Replace("\"", "") + ":";
                        _endStr = "\"";
                        List<string> ftf = BaseTools.str_FindStr(_pl[0], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                        if (ftf.Count > 0)
                        {
                            _width = BaseTools.UnicodeReplace(ftf[0]);
                        }
                        _height = "均码";
                    }
                    #endregion
                }

                _Skus = _pl[0].Replace("\"", "").Split(';').ToList();
                _Colors_tag = "--" + _Sku_split2;
                // _width fills the colour field and _height fills the size field; an empty value
                // is written as "--".
                if (_width != "")
                {
                    _Colors_SKU = _width + _Sku_split2;
                }
                else
                {
                    _Colors_SKU = "--" + _Sku_split2;
                }

                if (_height != "")
                {
                    _Sizes_sku = _height + _Sku_split2;
                }
                else
                {
                    _Sizes_sku = "--" + _Sku_split2;
                }
                _startStr = "\"img_url\":";
                _endStr = ",";
                List<string> _Sku_skupics = BaseTools.str_FindStr(_itemTitle[i], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                if (_Sku_skupics[0]!="\"\"")
                {
                    if (_Sku_skupic_one != "")
                    {
                        if (_Sku_skupics[0]!=_Sku_pricetemp_one)
                        {
                            _Sku_skupic_one = _Sku_skupic_one + ";" + _Sku_skupics[0].Replace("\\", "").Replace("\"", "");    
                        }
                        _Sku_pricetemp_one = _Sku_skupics[0];
                    }
                    else
                    {
                        if (_Sku_skupics[0] != _Sku_pricetemp_one)
                        {
                            _Sku_skupic_one = _Sku_skupics[0].Replace("\\", "").Replace("\"", "");    
                        }
                        _Sku_pricetemp_one = _Sku_skupics[0];
                    }

                    if (_Sku_skupics.Count > 0)
                    {
                        _Sku_skupic = _Sku_skupics[0].Replace("\\", "").Replace("\"", "") + _Sku_split2;
                    }
                    else
                    {
                        _Sku_skupic = "--" + _Sku_split2;
                    }
                }
                else
                {
                    string[] _sldf = Helper.splitSpecial(_ItemInfo["商品主图"], "*M*-*FG2*", true);
                    _Sku_skupic = _sldf[0] + _Sku_split2;
                    if (_Sku_skupic_one != "")
                    {
                        if (_sldf[0]!=_Sku_pricetemp_one)
                        {
                            _Sku_skupic_one = _Sku_skupic_one + ";" + _sldf[0];    
                        }
                        _Sku_pricetemp_one = _sldf[0];
                    }
                    else
                    {
                        if (_sldf[0] != _Sku_pricetemp_one)
                        {
                            _Sku_skupic_one = _sldf[0];    
                        }
                        _Sku_pricetemp_one = _sldf[0];
                    }       
                }
              
                // Every SKU object must have a price, because its first match is read without a
                // check. price2 is optional and becomes "--", and a missing num defaults to 200.
                _startStr = "\"price\":";
                _endStr = ",";
                List<string> _Sku_prices = BaseTools.str_FindStr(_itemTitle[i], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                _Sku_price = _Sku_prices[0].Replace("\"", "") + _Sku_split2;
                _startStr = "\"price2\":";
                _endStr = ",";
                List<string> _Sku_priceetails = BaseTools.str_FindStr(_itemTitle[i], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                if (_Sku_priceetails.Count > 0)
                {
                    _Sku_define_detail = _Sku_priceetails[0].Replace("\"", "") + _Sku_split2;
                }
                else
                {
                    _Sku_define_detail = "--" + _Sku_split2;
                }


                _startStr = "\"num\":";
                _endStr = ",";
                List<string> _Sku_nums = BaseTools.str_FindStr(_itemTitle[i], _startStr, _endStr, 0, false, false, false, "", "", "", "");
                if (_Sku_nums.Count > 0)
                {
                    _Sku_num = _Sku_nums[0].Replace("\"", "") + _Sku_split2;
                }
                else
                {
                    _Sku_num = "200" + _Sku_split2;
                }
                _Sku_kong = "--" + _Sku_split2;
                _Sku_defalt = "1";
                // Each record splits by _Sku_split2 into 0 "--", 1 colour, 2 size, 3 picture, 4
                // price2, 5 price, 6 num, 7 "--", 8 "1". Every record ends with _Sku_split1, so
                // the whole string ends with a separator.
                _SkuStr = _SkuStr + _Colors_tag + _Colors_SKU + _Sizes_sku + _Sku_skupic + _Sku_define_detail + _Sku_price + _Sku_num + _Sku_kong + _Sku_defalt + _Sku_split1;
            }

            _ItemInfo.Add("商品SKU图构造", _SkuStr);
            // The colour and size lists are derived from the stored "商品SKU图构造" text, not from the
            // loop variables. In the record layout, positions 1, 2 and 3 are the colour, size and
            // picture.
            string[] _sts = Helper.splitSpecial(_ItemInfo["商品SKU图构造"], Helper.split_str1, true);
            string _su = "";
            string _sui = "";
            for (int ii = 0; ii < _sts.Length; ii++)
            {
                string[] sts1 = Helper.splitSpecial(_sts[ii], Helper.split_str2, true);
                // Deduplication compares whole colour names already listed in _Colors. The last
                // record is empty because of the trailing separator, so this relies on
                // splitSpecial dropping empty parts.
                if (!_Colors.Contains(sts1[1]))
                {
                    // Each colour is kept once, with the picture of its first record. For example,
                    // records Red/S/a.jpg, Red/M/b.jpg and Blue/S/c.jpg give Red with a.jpg and
                    // Blue with c.jpg.
                    _Colors.Add(sts1[1]);
                    if (_su != "")
                    {
                        _su = _su + "*M*-*FG2*" + sts1[1] + "*M*-*FG3*" + sts1[3];
                    }
                    else
                    {
                        _su = sts1[1] + "*M*-*FG3*" + sts1[3];
                    }
                }
            }
            _ItemInfo.Add("商品颜色", _su);

            // Sizes are deduplicated the same way and keep first-seen order, so the example above
            // gives S then M.
            List<string> _sizestemp = new List<string>();
            for (int jj = 0; jj < _sts.Length; jj++)
            {
                string[] sts1 = Helper.splitSpecial(_sts[jj], Helper.split_str2, true);
                if (!_sizestemp.Contains(sts1[2]))
                {
                    _sizestemp.Add(sts1[2]);
                }
            }
            _ItemInfo.Add("商品尺码", string.Join("*M*-*FG2*", _sizestemp.ToArray()));
            #endregion
            // Reached only when the Taobao route did not return its own dictionary.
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
