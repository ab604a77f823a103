/*
 * Turns the raw HTML of a 1688 product page into a flat dictionary of product fields keyed by
 * Chinese names. Get_ItemInfo is the only member here that does real work; the other I_PtTools
 * members throw NotSupportedException. It walks the page once per field, cutting text between
 * fixed start and end markers with BaseTools.str_FindStr and LannoVik helpers, and makes one extra
 * GET of the page's detailUrl to collect description images. Inside a value, list items are joined
 * with "*M*-*FG2*" and the fields of one colour or SKU entry with "*M*-*FG3*". Later sections read
 * what earlier ones stored (the colour-to-image map, the first main image, the prices, the offer
 * ID), so the order of the sections matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mogujie.Model;
using LannoVik;
using AnalysisTools.Common;
using System.Windows.Forms;
using System.Security.Cryptography;
using LitJson;
using DataTable = System.Data.DataTable;
using Panel = System.Windows.Forms.Panel;
using System.Web;
using Mogujie.Model.Pdd.Get1688Spec_model;

namespace PTTools
{
    public class A1688Tools : BaseToolsCls, I_PtTools
    {
        /// <summary>
        /// Brand and category lookups are not supported for this platform, so callers reaching
        /// these through I_PtTools get NotSupportedException.
        /// </summary>
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotSupportedException();
        }

        public Model.Category_List Get_Category()
        {
            throw new NotSupportedException();
        }

        public Model.Category_List Get_Category(string cateID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 获取1688商品信息
        /// </summary>
        /// <param name="GoodPageStr">链接网页</param>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            // Returns early with 商品存在 = "0" when the delisted marker or the d-title heading is
            // missing. Past that point 商品存在 = "1", and 商品ID and 商品价格 are always added, even if
            // empty; every other key is added only when its marker is found.
            Program.WriteLog("1688采集进入", "1");//采集开始
            Program.WriteLog("1688采集源码", GoodPageStr);//采集开始
            Dictionary<string, string> zdList = new Dictionary<string, string>();
            string GoodsId = "";
            string PriceStr = "", PriceMStr = "";
            // spacStr separates list items within a value, while spacStr1 separates the fields of
            // a single colour entry or SKU row.
            string spacStr = "*M*-*FG2*";
            string spacStr1 = "*M*-*FG3*";
            // Maps a colour name to its spec image URL. It is filled while reading skuProps and
            // read again when SKU rows are built from skuMap, so that step must come first.
            Dictionary<string, string> ProGoodDic = new Dictionary<string, string>();

            if (GoodPageStr.IndexOf("此宝贝已下架") > 0)
            {
                zdList.Add("商品存在", "0");//1688采集是否成功标识
                return zdList;
            }

            string splitstart, splitend;
            List<string> list, list2, list3, ListTemp;
            splitstart = "<h1 class=\"d-title\">"; splitend = "</h1>";
            list = BaseTools.str_FindStr(GoodPageStr, splitstart, splitend);
            if (list.Count > 0)
            {
                // When the heading wraps the title in a span, only the first span's text is kept.
                // The replaces then strip the site suffix, line breaks and every space, so "Red
                // Dress" is stored as "RedDress".
                if (list[0].Contains("<span"))
                {

                    splitstart = "<span>"; splitend = "</span>";
                    list = BaseTools.str_FindStr(list[0], splitstart, splitend);

                }
                string nameall = list[0].Replace(" - 阿里巴巴", "").Replace("\n", "").Replace("\r", "").Replace("<span>", "").Replace("</span>", "").Replace(" ", "");
                zdList.Add("商品存在", "1");//1688采集是否成功标识
                zdList.Add("商品标题", nameall);

            }
            else
            {
                zdList.Add("商品存在", "0");
                return zdList;
            }

            // Main images are read from the lazy-load attributes inside the swipe gallery block,
            // which ends at the hidden nav list.
            splitstart = "<div class=\"swipe-content\">"; splitend = "<ul class=\"swipe-nav fd-hide\">";
            list = BaseTools.str_FindStr(GoodPageStr, splitstart, splitend);

            if (list != null && list.Count > 0)
            {
                splitstart = "swipe-lazy-src=\""; splitend = "\"";
                list2 = BaseTools.str_FindStr(list[0], splitstart, splitend, 0, false, false, false, "", "", "_50x50.jpg");

                string timgstr = "";
                foreach (var item in list2)
                {
                    // Entries containing 460x460xz are skipped; each remaining URL is passed
                    // through HandleXiaoTu and appended with spacStr between items.
                    if (!item.Contains("460x460xz"))
                    {
                        if (timgstr != "") { timgstr = timgstr + spacStr + AnalysisTools.Common.Helper.HandleXiaoTu(item); }
                        else { timgstr = AnalysisTools.Common.Helper.HandleXiaoTu(item); }
                    }
                }
                zdList.Add("商品主图", timgstr);
            }

            splitstart = "\"skuProps\":["; splitend = "}]}]";
            // The slice is deserialized as an object with a skuProps array, so the extraction has
            // to yield complete JSON; if nothing is found the whole spec step is skipped.
            string cntext = LannoVik.common.Helper.GetZhongjianStr(GoodPageStr, splitstart, splitend, "{\"skuProps\":[", "}]}]}");
            if (!string.IsNullOrEmpty(cntext))
            {
                Mogujie.Model.Pdd.Get1688Spec_model.Rootobject pz = Newtonsoft.Json.JsonConvert.DeserializeObject<Mogujie.Model.Pdd.Get1688Spec_model.Rootobject>(cntext);
                List<string> ys = new List<string>();
                List<string> cs = new List<string>();

                if (pz.skuProps != null)
                {
                    List<Mogujie.Model.Pdd.Get1688Spec_model.Skuprop> ls_skup = pz.skuProps.ToList();
                    if (ls_skup.Count > 0)
                    {
                        // With one spec dimension it is treated as colour, and every colour gets
                        // an image when one is available. If a colour has no imageUrl it takes
                        // the first main image, or only its name when 商品主图 is absent. In this
                        // branch a duplicate colour name makes ProGoodDic.Add throw, unlike the
                        // guarded Add in the two-dimension branch.
                        if (ls_skup.Count == 1)
                        {
                            List<Mogujie.Model.Pdd.Get1688Spec_model.Value> ls_val = ls_skup[0].value.ToList();
                            foreach (var pModel in ls_val)
                            {
                                if (!string.IsNullOrEmpty(pModel.imageUrl))
                                {
                                    ys.Add(pModel.name + spacStr1 + pModel.imageUrl); ProGoodDic.Add(pModel.name, pModel.imageUrl);
                                }
                                else if (zdList.ContainsKey("商品主图"))
                                {
                                    string[] tarray_0 = LannoVik.common.Helper.splitSpecial(zdList["商品主图"], "*M*-*FG2*", true);//商品主图数组
                                    ys.Add(pModel.name + spacStr1 + tarray_0[0]);
                                }
                                else
                                {
                                    ys.Add(pModel.name);
                                }
                            }
                            if (ys.Count > 0)
                            {
                                if (!zdList.ContainsKey("颜色"))
                                {
                                    zdList.Add("颜色", string.Join(spacStr, ys.ToArray()));
                                }
                            }

                        }
                        else if (ls_skup.Count > 1)
                        {
                            // With two or more dimensions, only the first two are used: the first
                            // as colour and the second as size. Unlike the one-dimension branch, a
                            // colour without an image gets just its name here, with no main-image
                            // fallback.
                            List<Mogujie.Model.Pdd.Get1688Spec_model.Value> ls_val = ls_skup[0].value.ToList();
                            foreach (var pModel in ls_val)
                            {
                                if (!string.IsNullOrEmpty(pModel.imageUrl))
                                {
                                    ys.Add(pModel.name + spacStr1 + pModel.imageUrl);
                                    if (!ProGoodDic.ContainsKey(pModel.name)) { ProGoodDic.Add(pModel.name, pModel.imageUrl); }

                                }
                                else
                                {
                                    ys.Add(pModel.name);
                                }
                            }
                            if (ys.Count > 0)
                            {
                                if (!zdList.ContainsKey("颜色"))
                                {
                                    zdList.Add("颜色", string.Join(spacStr, ys.ToArray()));
                                }
                            }

                            // Sizes carry no image, so only their names are joined into 尺码.
                            List<Mogujie.Model.Pdd.Get1688Spec_model.Value> ls_val1 = ls_skup[1].value.ToList();
                            foreach (var pModel in ls_val1)
                            {
                                cs.Add(pModel.name);
                            }
                            if (cs.Count > 0)
                            {
                                if (!zdList.ContainsKey("尺码"))
                                {
                                    zdList.Add("尺码", string.Join(spacStr, cs.ToArray()));
                                }
                            }

                        }

                    }
                }

            }
            // Product attributes are taken from the productFeatureList array, where each {...}
            // object becomes one name:value item.
            splitstart = "\"productFeatureList\":["; splitend = "],\"promotionDetails\":";
            list = BaseTools.str_FindStr(GoodPageStr, splitstart, splitend);
            if (list != null && list.Count > 0)
            {
                splitstart = "{"; splitend = "}";
                list2 = BaseTools.str_FindStr(list[0], splitstart, splitend, 0, false, false, false, "", "", "&nbsp;");

                string zsStr = "";

                foreach (string li in list2)
                {
                    // The first two quoted values after ':' in each object are read as name and
                    // value, so {"name":"货号","value":"A12"} becomes "货号:A12".
                    splitstart = ":\""; splitend = "\"";
                    list3 = BaseTools.str_FindStr(li, splitstart, splitend, 0, false, false, false, "", "", "&nbsp;");
                    if (zsStr != "")
                    {
                        zsStr = zsStr + spacStr + list3[0] + ":" + list3[1];
                    }
                    else
                    {
                        zsStr = list3[0] + ":" + list3[1];
                    }
                }
                zsStr = BaseTools.UnicodeReplace(zsStr);
                zdList.Add("商品属性", zsStr);
            }
            // The offer ID is found here but only stored in GoodsId after the attribute block;
            // 商品ID is added even when no ID was found.
            splitstart = "offerId\":\""; splitend = "\"";
            list2 = BaseTools.str_FindStr(GoodPageStr, splitstart, splitend);
            if (zdList.ContainsKey("商品属性"))
            {
                // 商品货号 is added only when the joined attribute text contains 货号. It is then read
                // back from a name-to-value map rebuilt from 商品属性.
                if (zdList["商品属性"].Contains("货号"))
                {
                    Dictionary<string, string> coloritem1 = new Dictionary<string, string>();
                    string[] tarray_1 = zdList["商品属性"].Split(new string[] { "*M*-*FG2*" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int k = 0; k < tarray_1.Length; k++)
                    {
                        // Attributes are split on the first ':' only, so a value may contain ':'.
                        // A repeated attribute name keeps its first value.
                        if (!coloritem1.ContainsKey(tarray_1[k].Split(':')[0])) { coloritem1.Add(tarray_1[k].Split(':')[0], tarray_1[k].Split(new char[] { ':' }, 2)[1]); }
                    }
                    zdList.Add("商品货号", coloritem1["货号"]);
                }
            }
            if (list2.Count > 0) { GoodsId = list2[0]; }
            zdList.Add("商品ID", GoodsId);
            // Description images are not on the product page itself; they come from a second
            // document at detailUrl.
            splitstart = "detailUrl\":\""; splitend = "\"";
            list2 = BaseTools.str_FindStr(GoodPageStr, splitstart, splitend);
            if (list2.Count > 0)
            {
                string detailUrl = "";
                // A scheme-relative URL such as "//img.example/x" gets "http:" so OpenUrl can
                // fetch it.
                if (!list2[0].Contains("http:") && !list2[0].Contains("https:")) { detailUrl = "http:" + list2[0]; }
                else
                {
                    detailUrl = list2[0];
                }
                // The detail document is decoded as GBK, not UTF-8, before searching it.
                string purl = OpenUrl(detailUrl, "Get", "", false, null, Encoding.GetEncoding("gbk"));
                // The detail content is first searched for JS-escaped src=\"...\" attributes.
                // Plain src="..." is tried only when that finds nothing.
                splitstart = "src=\\\""; splitend = "\\\"";
                list2 = BaseTools.str_FindStr(purl, splitstart, splitend, 0);
                if (list2.Count == 0 || list2 == null)
                {
                    splitstart = "src=\""; splitend = "\"";
                    list2 = BaseTools.str_FindStr(purl, splitstart, splitend, 0);
                }
                string returl = "";
                foreach (var item in list2)
                {
                    string cItem = item;

                    if (!cItem.Contains("http:") && !cItem.Contains("https:")) { cItem = "https:" + cItem; }
                    if (returl != "") { returl = returl + spacStr + cItem.Replace(".460x460xz", ""); }
                    else { returl = cItem.Replace(".460x460xz", ""); }
                }
                zdList.Add("商品详情图", returl);
            }
            // Tiered prices come from skuPriceRanges, an array of [quantity, price] pairs; the
            // discountPriceRanges branch below is used only when this array is absent.
            splitstart = "skuPriceRanges\":["; splitend = "]],";
            list = BaseTools.str_FindStr(GoodPageStr, splitstart, splitend, 0, false, false, false, "", "]");
            if (list != null && list.Count > 0)
            {
                splitstart = "["; splitend = "]";
                list2 = BaseTools.str_FindStr(list[0], splitstart, splitend, 0);
                if (list2 != null && list2.Count > 0)
                {
                    // The first tier gives 原价 and the last tier gives 商品价格. For ranges
                    // [1,"12.00"],[50,"10.00"], PriceStr is "12.00" and PriceMStr is "10.00".
                    PriceStr = list2[0].Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1].Replace("\"", "");
                    PriceMStr = list2[list2.Count - 1].Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[1].Replace("\"", "");
                    splitstart = "skuPrice\":\""; splitend = "\"";
                    ListTemp = BaseTools.str_FindStr(GoodPageStr, splitstart, splitend, 0);
                    // A non-empty skuPrice replaces 原价. For a range like "10.00-15.00", the part
                    // after the dash is kept, giving "15.00".
                    if (ListTemp != null && ListTemp.Count > 0 && ListTemp[0] != "")
                    {
                        PriceStr = ListTemp[0];
                        int nloc = PriceStr.IndexOf("-");
                        if (nloc > 0)
                        {
                            PriceStr = PriceStr.Substring(nloc + 1).Trim();
                        }

                    }
                    zdList.Add("原价", PriceStr);
                    zdList.Add("商品价格", PriceMStr);
                }
            }
            else
            {
                // Without tiered ranges, the first discountPriceRanges price is used for both 原价
                // and 商品价格.
                splitstart = "\"discountPriceRanges\":[{\"price\":\""; splitend = "\"";
                list = BaseTools.str_FindStr(GoodPageStr, splitstart, splitend, 0);
                if (list.Count > 0)
                {
                    zdList.Add("原价", list[0]);
                    zdList.Add("商品价格", list[0]);
                }
            }

            if (!zdList.ContainsKey("商品价格"))
            {
                // This is the last source for 商品价格. Adding it here ensures the key exists before
                // the SKU rows below fall back to it.
                string pcstr = LannoVik.common.Helper.GetZhongjianStr(GoodPageStr, "<span class=\"value price-length-5\">", "</span>", "", "");
                zdList.Add("商品价格", pcstr);//商品价格
            }

            // Per-SKU data comes from skuMap, whose keys are spec names joined by an escaped '>'
            // and whose values are objects with skuId, price, discountPrice and canBookCount.
            splitstart = "skuMap\":{"; splitend = "}}";
            list = BaseTools.str_FindStr(GoodPageStr, splitstart, splitend, 0, false, false, false, "", "}");
            if (list != null && list.Count > 0)
            {

                splitstart = "\""; splitend = "}";
                list2 = BaseTools.str_FindStr(list[0], splitstart, splitend, 0, false, false, false, "\"", "}");
                if (list2 != null && list2.Count > 0)
                {
                    string retStr = "";
                    foreach (string li in list2)
                    {
                        splitstart = "skuId\":\""; splitend = "\"";
                        // Entries without a skuId produce no row. Each row is: skuId, colour,
                        // size, colour image, price, discount price, stock, goods ID, "1", in that
                        // order.
                        if (BaseTools.str_FindStr(li, splitstart, splitend, 0).Count > 0)
                        {
                            string skuid = BaseTools.str_FindStr(li, splitstart, splitend, 0)[0];
                            retStr = retStr + skuid + spacStr1;
                            string colorstr = "";
                            splitstart = "\""; splitend = "\":{";
                            string sizestr = BaseTools.str_FindStr(li, splitstart, splitend, 0)[0];
                            sizestr = sizestr.Replace("\\u0026gt;", spacStr);
                            string[] strarr = sizestr.Split(new string[] { spacStr }, StringSplitOptions.RemoveEmptyEntries);
                            retStr = retStr + strarr[0] + spacStr1;
                            colorstr = strarr[0];
                            if (strarr.Length > 1)
                            {
                                retStr = retStr + strarr[1] + spacStr1;
                            }
                            else
                            {
                                retStr = retStr + "--" + spacStr1;
                            }
                            string vcolorUrl = "--";
                            // The colour image comes from ProGoodDic, which only holds colours
                            // that had an imageUrl; any other colour falls back to the first main
                            // image. That fallback applies only when 商品主图 exists; otherwise "--"
                            // is kept.
                            if (ProGoodDic.ContainsKey(colorstr))
                            {
                                vcolorUrl = ProGoodDic[colorstr];
                            }
                            else if (zdList.ContainsKey("商品主图"))
                            {
                                vcolorUrl = LannoVik.common.Helper.splitSpecial(zdList["商品主图"], "*M*-*FG2*", true)[0];
                            }
                            retStr = retStr + vcolorUrl + spacStr1;
                            splitstart = "price\":\""; splitend = "\"";
                            List<string> listmoney = BaseTools.str_FindStr(li, splitstart, splitend, 0);
                            // A SKU without its own price takes 商品价格, or "--" when that is empty.
                            if (listmoney.Count > 0)
                            {
                                retStr = retStr + listmoney[0] + spacStr1;
                            }
                            else  //只有一个价格和一个库存
                            {
                                if (zdList.ContainsKey("商品价格"))
                                {
                                    if (!string.IsNullOrEmpty(zdList["商品价格"]))
                                    {
                                        retStr = retStr + zdList["商品价格"] + spacStr1;
                                    }
                                    else
                                    {
                                        retStr = retStr + "--" + spacStr1;
                                    }
                                }
                                else
                                {
                                    retStr = retStr + "--" + spacStr1;
                                }
                            }

                            splitstart = "discountPrice\":\""; splitend = "\"";
                            List<string> listdiscmoney = BaseTools.str_FindStr(li, splitstart, splitend, 0);
                            // A SKU without its own discountPrice takes 原价, or "--" when that key
                            // is missing or empty.
                            if (listdiscmoney.Count > 0)
                            {
                                retStr = retStr + listdiscmoney[0] + spacStr1;
                            }
                            else
                            {
                                if (zdList.ContainsKey("原价"))
                                {
                                    if (!string.IsNullOrEmpty(zdList["原价"]))
                                    {
                                        retStr = retStr + zdList["原价"] + spacStr1;
                                    }
                                    else
                                    {
                                        retStr = retStr + "--" + spacStr1;
                                    }
                                }
                                else
                                {
                                    retStr = retStr + "--" + spacStr1;
                                }
                            }
                            splitstart = "canBookCount\":\""; splitend = "\"";
                            // The skuid variable is reused here to hold the canBookCount stock
                            // figure, which defaults to "0" when absent.
                            skuid = BaseTools.str_FindStr(li, splitstart, splitend, 0).FirstOrDefault();
                            if (string.IsNullOrEmpty(skuid))
                            {
                                retStr = retStr + "0" + spacStr1;
                            }
                            else
                            {
                                retStr = retStr + skuid + spacStr1;
                            }

                            if (string.IsNullOrEmpty(GoodsId))
                            {
                                retStr = retStr + "--" + spacStr1;
                            }
                            else
                            {
                                retStr = retStr + GoodsId + spacStr1;
                            }
                            // Every row ends with a constant "1" field, then spacStr and a CRLF,
                            // so rows can be split on either.
                            retStr += "1";
                            retStr = retStr + spacStr + "\r\n";
                        }
                    }
                    zdList.Add("商品SKU图构造", retStr);
                }
            }
            else
            {
                // An empty 商品SKU图构造 is stored only when skuMap is absent. If skuMap is found but
                // yields no entries, the key is not added at all.
                zdList.Add("商品SKU图构造", "");
            }
            return zdList;

        }

        /// <summary>
        /// This public overload returning List&lt;string&gt; is not the interface member; calls
        /// made through I_PtTools reach the explicit Dictionary version below. Both throw
        /// NotSupportedException.
        /// </summary>
        public List<string> Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Login is not supported; only page parsing works for this platform.
        /// </summary>
        public string Login(string uName, string passwd)
        {
            throw new NotSupportedException();
        }

        Dictionary<string, string> I_PtTools.Get_ItemInfoByGoodID(string GoodID)
        {
            throw new NotSupportedException();
        }

    }
}
