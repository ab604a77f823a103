/*
 * Turns a captured product page string into a flat dictionary of Chinese-keyed fields. GoodPageStr
 * holds two parts joined by splitxhx. The script part yields the rawData JSON, which gives the
 * category ID and attribute list. The other part is a JSON object whose keys fill the title,
 * prices, images, colours, sizes and one text row per SKU. List values are joined by splitxhx, and
 * fields inside a SKU row by splitxh.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PTTools
{
    /// <summary>
    /// Implements I_PtTools on top of BaseToolsCls. Get_ItemInfo is the only member with logic;
    /// every other member throws NotImplementedException.
    /// </summary>
    public class PddTools : BaseToolsCls , I_PtTools
   {
    
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Get_Category()
        {
            throw new NotImplementedException();
        }

        public PTTools.Model.Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            // splitxhx joins list items and ends each SKU row. splitxh separates the fields inside
            // one SKU row, and a colour from its thumbnail.
            string splitxhx = "*M*-*FG2*";
            string splitxh = "*M*-*FG3*";

            var goods = new Dictionary<string, string>();

            // The first part of GoodPageStr is parsed later as a JSON object of goods fields. The
            // second part is searched for the rawData assignment.
            string html = LannoVik.common.Helper.splitSpecial(GoodPageStr, splitxhx, true)[0];//提取HTML

            string strTmp = LannoVik.common.Helper.splitSpecial(GoodPageStr, splitxhx, true)[1];//提取script标签

            // When the rawData marker is found, its first match replaces strTmp. Otherwise the
            // whole script text goes on to the clean-up steps below.
            var cr = BaseTools.str_FindStr(strTmp, "window.rawData= ", "</script>");
            

            if (cr.Count > 0)
            {
                var c = cr[0].Replace("\r", "").Replace("\n", "").Trim(' ');

                // Line breaks and outer spaces are removed, then the last character is dropped.
                // For example, {"a":1}; becomes {"a":1}.
                strTmp = c.Substring(0, c.Length - 1);
            }
            // Removes two fixed script assignments, which matter mainly when no rawData match was
            // taken and the whole script is still present.
            strTmp = strTmp.Replace("window.isPressureTest= false;", "").Replace("window.envParams= {\"NODE_SERVER\":true}", "");

            // Any text left after the last brace is cut off. If there is no brace at all,
            // LastIndexOf gives -1 and strTmp becomes empty. An already empty strTmp throws in
            // Substring here, because Length - 1 is -1.
            if (strTmp.Substring(strTmp.Length - 1, 1) != "}")
            {
                var stradj = strTmp.LastIndexOf("}");

                strTmp = strTmp.Substring(0, stradj +1);
            }
            // An empty string deserializes to null, which the check below skips. store and
            // initDataObj are then read without their own null checks.
            Mogujie.Model.Pdd.PddZhuaQuModel.Rootobject pdd = JsonConvert.DeserializeObject<Mogujie.Model.Pdd.PddZhuaQuModel.Rootobject>(strTmp);
            if (pdd != null)
            {
                var res = pdd.store.initDataObj.goods;
                if(res != null)
                {
                    var lb = new List<string>();
                    
                    var goodsproperty = res.goodsProperty.ToList();
                    // The category ID is added before the attributes, so it is present even when
                    // goodsProperty is empty.
                    goods.Add("pdd商品分类ID", res.catID);
                    if (goodsproperty.Count > 0)
                    {
                        foreach (var item in goodsproperty)
                        {
                            // Only the first value of each property is kept. A property with key
                            // 材质 and values [棉, 麻] gives 材质:棉.
                            lb.Add(item.key + ":" + item.values[0]);
                        }
                    }
                    if (lb.Count > 0)
                    {
                        goods.Add("商品属性", string.Join(splitxhx, lb.ToArray()));
                    }

                }
            }
            
            // When the first part is exactly this message, only the fields taken from the script
            // are returned, and the JSON parse below is not attempted.
            if (html == "IP受限，请换IP后继续采集")
            {

                return goods;
            }


            // Newtonsoft returns nested arrays and objects as JToken values. Their
            // Convert.ToString text is valid JSON, which the gallery and sku cases parse again.
            Dictionary<string, object> goodsInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(html);
            
            var tupian_thumb_urls = new List<string>();
            // Each recognised key adds one entry. Keys not named in the switch are ignored. If the
            // gallery or sku key is absent, its entries are simply missing from the result.
            foreach (var key in goodsInfo.Keys)
            {
                // A null value, even of a key not read below, gives "".
                var val = Convert.ToString(goodsInfo[key]);
                switch (key)
                {
                    case "goods_name":
                        goods.Add("商品标题", val);
                        break;
                    case "goods_desc":
                        goods.Add("商品描述", val);
                        break;
                    case "goods_id":
                        goods.Add("商品货号", val);
                        break;
                    case "image_url":
                        goods.Add("商品主图", AnalysisTools.Common.Helper.HandleXiaoTu(val));
                        break;
                    case "min_on_sale_group_price":
                        goods.Add("商品价格", (Convert.ToDouble(val) / 100).ToString("0.00"));
                        break;
                    case "market_price":
                        goods.Add("商品市场价", (Convert.ToDouble(val) / 100).ToString("0.00"));
                        break;
                    case "min_on_sale_normal_price":
                        goods.Add("商品单买价", (Convert.ToDouble(val) / 100).ToString("0.00"));
                        break;
                    case "gallery":
                        // The gallery is reversed before scanning, so both image lists come out in
                        // the opposite order to the page. Each entry needs type and url keys, or
                        // the indexer throws KeyNotFoundException.
                        var img_arr = JsonConvert.DeserializeObject<List<object>>(val);
                        img_arr.Reverse();
                        string detail_urls = "";
                        string img_urls = "";
                        foreach (var item in img_arr)
                        {
                            string it = item.ToString();
                            var it_dic = JsonConvert.DeserializeObject<Dictionary<string, object>>(it);
                            // Type "2" entries become detail images and type "1" entries become
                            // carousel images. Any other type is skipped.
                            if (it_dic["type"].ToString() == "2")
                            {
                                // The first URL starts the string and later ones are prefixed by
                                // splitxhx, so the result never begins with a separator.
                                if (detail_urls != "")
                                {
                                    detail_urls = detail_urls + splitxhx + it_dic["url"];
                                }
                                else
                                {
                                    detail_urls = it_dic["url"].ToString();
                                }
                            }
                            else if (it_dic["type"].ToString() == "1")
                            {
                                if (img_urls != "")
                                {
                                    img_urls = img_urls + splitxhx + it_dic["url"];
                                }
                                else
                                {
                                    img_urls = it_dic["url"].ToString();
                                }
                            }
                        }
                        // Both image keys are added even when their string is empty.
                        goods.Add("商品轮播图", img_urls);
                        goods.Add("商品详情图", detail_urls);
                        break;
                    case "sku":
                        // Each SKU appends one row to tupian_urls. It also feeds the color and
                        // size dictionaries that later build the 颜色 and 尺码 entries.
                        var sellItems = JsonConvert.DeserializeObject<List<object>>(val);
                        var color = new Dictionary<string, string>();
                        var size = new Dictionary<string, string>();
                        var tupian_urls = ""; var temp_url = "";
                        foreach (var item in sellItems)
                        {
                            string it = item.ToString();
                            var it_dic = JsonConvert.DeserializeObject<Dictionary<string, object>>(it);
                            // A row starts with sku_id. Its full field order is sku_id, colour,
                            // size, thumb, group price, normal price, quantity, goods_id, then the
                            // flag 1.
                            tupian_urls += it_dic["sku_id"] + splitxh;

                            var specs = JsonConvert.DeserializeObject<List<object>>( it_dic["specs"].ToString() );
                            string colorValue = "";
                            string sizeValue = "";
                            int sizeindex = 0;
                            int isColor = 0;
                             
                            // This first pass only decides whether any spec key contains 颜色. The
                            // second pass uses that flag to route values into colour or size.
                            foreach (var spec in specs)
                            {
                                var spec_dic = JsonConvert.DeserializeObject<Dictionary<string, object>>(spec.ToString());
                                if (spec_dic["spec_key"].ToString().Contains("颜色"))
                                {
                                    isColor = 1;
                                    break;
                                }
                                 
                            }

                            foreach (var spec in specs)
                            {
                                var spec_dic = JsonConvert.DeserializeObject<Dictionary<string, object>>(spec.ToString());
                                // With two or more specs and no colour key, the first spec becomes
                                // the colour and later specs the size, with the last one winning.
                                // With a colour key, that spec becomes the colour and the others
                                // the size. A single spec is always the colour. For example,
                                // [尺码:M, 款式:A] gives colour M and size A.
                                if (specs.Count > 1)
                                {
                                    if (isColor == 0)
                                    {
                                        if (sizeindex == 0)
                                        {
                                            colorValue = spec_dic["spec_value"].ToString();
                                        }
                                        else
                                        {
                                            sizeValue = spec_dic["spec_value"].ToString();
                                        }
                                        
                                    }
                                    else
                                    {
                                        if (spec_dic["spec_key"].ToString().Contains("颜色"))
                                        {
                                            colorValue = spec_dic["spec_value"].ToString();
                                        }
                                        else
                                        {
                                            sizeValue = spec_dic["spec_value"].ToString();
                                        }
                                    }
                                     
                                }
                                else
                                {
                                    colorValue = spec_dic["spec_value"].ToString();
                                }
                                sizeindex ++;
                            }

                            // A SKU without specs therefore gets colour 图片色 here and size --
                            // further down.
                            if (string.IsNullOrEmpty(colorValue)) colorValue = "图片色";

                            tupian_urls += colorValue + splitxh;
                            // Only the first SKU seen for a colour sets its thumbnail. A later SKU
                            // of the same colour does not replace it.
                            if (!color.ContainsKey(colorValue) && colorValue != "")
                            {
                                if (Convert.ToString(it_dic["thumb_url"]) != "")
                                {
                                    color.Add(colorValue, Convert.ToString(it_dic["thumb_url"]));
                                }
                                else
                                {
                                    color.Add(colorValue, "--");
                                }
                                
                            }

                            if (string.IsNullOrEmpty(sizeValue)) sizeValue = "--";

                            tupian_urls += sizeValue + splitxh;
                            // Sizes are collected once each. The empty value has already been
                            // turned into --.
                            if (!size.ContainsKey(sizeValue))
                            {
                                size.Add(sizeValue, "");
                            }
                            // An empty thumb is written as "--" in the thumb column.
                            if (Convert.ToString(it_dic["thumb_url"]) == "")
                            {
                                tupian_urls = tupian_urls + "--" + splitxh;
                            }
                            else
                            {
                                tupian_urls += it_dic["thumb_url"] + splitxh;
                            }

                            tupian_thumb_urls.Add(Convert.ToString(it_dic["thumb_url"]));

                            // Prices use the same hundredths conversion as above: group_price 2590
                            // gives 25.90. The row then closes with splitxhx and CRLF, so rows can
                            // be split on either.
                            tupian_urls += (Convert.ToDouble(it_dic["group_price"]) / 100).ToString("0.00") + splitxh;
                            tupian_urls += (Convert.ToDouble(it_dic["normal_price"]) / 100).ToString("0.00") + splitxh;
                            tupian_urls += it_dic["quantity"] + splitxh;
                            tupian_urls += it_dic["goods_id"] + splitxh;
                            tupian_urls += "1"; // 是否包邮
                            tupian_urls = tupian_urls + splitxhx + "\r\n";
                        }
                        goods.Add("商品SKU图构造", tupian_urls);
                        temp_url = "";
                        // Builds colour<splitxh>thumb pairs joined by splitxhx. For example, 红
                        // with url1 and 蓝 with no thumb give 红<splitxh>url1<splitxhx>蓝<splitxh>--.
                        foreach (string key1 in color.Keys)
                        {
                            if (temp_url == "")
                            {
                                temp_url = temp_url + key1 + splitxh + color[key1];
                            }
                            else
                            {
                                temp_url = temp_url + splitxhx + key1 + splitxh + color[key1];
                            }
                        }
                        goods.Add("颜色", temp_url);
                        temp_url = "";
                        foreach (string key1 in size.Keys)
                        {
                            if (temp_url == "")
                            {
                                temp_url += key1;
                            }
                            else
                            {
                                temp_url = temp_url + splitxhx + key1;
                            }
                        }
                        // 尺码 is joined by splitxhx. It is left out when the only size is the "--"
                        // placeholder.
                        if (temp_url != "--" && !string.IsNullOrEmpty(temp_url)) {
                            goods.Add("尺码", temp_url);
                        }
                        break;
                } 
            }
             
            return goods;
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
        /// Explicit interface member, reachable only through an I_PtTools reference. Like the
        /// public overload above, it throws.
        /// </summary>
        PTTools.Model.Category_List I_PtTools.Get_Category()
        {
            throw new NotImplementedException();
        }
    }
}
