/*
 * Turns a saved item-page text into a flat dictionary of Chinese-keyed strings. Get_ItemInfo pulls
 * two JSON blocks out of the page by marker pairs. The first (TbTopStart/TbTopEnd) supplies title,
 * category, ID, main images, color and size options, prices and per-SKU stock. The second
 * (TbPicStart/TbPicEnd) supplies description images and item attributes. Multi-valued results are
 * joined with "*M*-*FG2*", and the fields of one color or SKU entry with "*M*-*FG3*", so consumers
 * split on those. Each block is parsed in its own try; after an error the keys already added
 * remain and the method moves on.
 */
using Newtonsoft.Json;
using PTTools;
using PTTools.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeiDian.AnalysisTools.PTTools;
using Json = LitJson.JsonMapper;
using JsonData = LitJson.JsonData;
using CefSharp.WinForms;
using System.Xml.XPath;
using System.Collections;
using System.Resources;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using LannoVik.common;
using CefSharp;

namespace WeiDian.AnalysisTools.PTTools
{
    public class TaobaoToolsnew1 : BaseToolsCls, I_PtTools
    {
        #region 根据网页源码获取商品信息
        /// <summary>
        /// GoodPageStr must not be null, because the first Contains call would throw. The method
        /// returns a one-key dictionary for the not-exist marker, null when the first block is
        /// empty, and otherwise whatever keys the two parsing passes managed to add.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            string Stub_str1 = "";
            string Stub_str2 = "";
            // Stub_str separates items in a list-valued result, and Stub_str3 separates the fields
            // inside one entry. Values containing either sequence would split wrongly downstream.
            string Stub_str = "*M*-*FG2*";
            string Stub_str3 = "*M*-*FG3*";
            Dictionary<string, string> dic1 = new Dictionary<string, string>();
            List<string> list1 = null;

            // The not-exist marker is checked before any JSON is read, so such a page yields only
            // "宝贝不存在" = "1".
            if (GoodPageStr.Contains("Result_ShangPinBuCunZai"))
            {
                dic1.Add("宝贝不存在", "1");
                return dic1;
            }
            else
            {
                // An empty extraction returns null rather than a dictionary, which lets callers
                // tell an unparseable page from a missing or delisted item.
                string temp_json = LannoVik.common.Helper.GetZhongjianStr(GoodPageStr, "TbTopStart", "TbTopEnd");
                if (temp_json == "")
                {
                    return null;
                }
                else
                {
                    try
                    {
                        JsonData DeserializeObject = Json.ToObject(temp_json);
                        // When data has no item object, "商品存在" = "0" and "此宝贝已下架" = "1" are
                        // returned at once, and the description block is not read.
                        if (!((IDictionary)DeserializeObject["data"]).Contains("item"))
                        {
                            dic1.Add("商品存在", "0");
                            dic1.Add("此宝贝已下架", "1");
                            return dic1;
                        }

                        // If any of these lookups throws, the catch at the end of this block keeps
                        // the keys added so far, and parsing continues with the description block.
                        string GoodTitle = DeserializeObject["data"]["item"]["title"].ToString();
                        dic1.Add("商品存在", "1");
                        dic1.Add("商品标题", GoodTitle);

                        string item_cateID = DeserializeObject["data"]["item"]["categoryId"].ToString();
                        dic1.Add("TaobaoCateID", item_cateID);

                        string GoodID_result = DeserializeObject["data"]["item"]["itemId"].ToString();
                        dic1.Add("商品ID", GoodID_result);

                        JsonData img_json = DeserializeObject["data"]["item"]["images"];
                        if (img_json != null && img_json.Count > 0)
                        {
                            string item_imgs_str = "";
                            foreach (var temp_str in img_json)
                            {
                                if (temp_str.ToString().Contains("460x460xz"))
                                {
                                    continue;
                                }
                                string temp_img = LannoVik.common.Helper.HandleXiaoTu(temp_str.ToString());
                                temp_img.Replace("http", "https");
                                // The first image is assigned without a leading separator, and
                                // later ones are appended after Stub_str.
                                if (item_imgs_str != "")
                                {
                                    if (!temp_img.Contains("http:") && !temp_img.Contains("https:"))
                                    {
                                        item_imgs_str += Stub_str + "http:" + temp_img.ToString().Replace("\"", "");
                                    }
                                    else
                                    {
                                        item_imgs_str += Stub_str + temp_img.ToString().Replace("\"", "");
                                    }
                                }
                                else
                                {
                                    if (!temp_img.Contains("http:") && !temp_img.Contains("https:"))
                                    {
                                        item_imgs_str = "http:" + temp_img.Replace("\"", "");
                                    }
                                    else
                                    {
                                        item_imgs_str = temp_img.Replace("\"", "");
                                    }
                                }
                            }
                            // The key is added whenever the images array is non-empty, even if
                            // every entry was skipped and the value is "".
                            dic1.Add("商品主图", item_imgs_str);
                        }

                        //开始处理尺码和颜色以及颜色的图片
                        Dictionary<string, string> dic_color = new Dictionary<string, string>();
                        Dictionary<string, string> dic_size = new Dictionary<string, string>();
                        // This collects one Stub_str3-joined record per SKU, later stored under
                        // "商品SKU图构造".
                        List<string> list_SelectAttributes = new List<string>();
                        // Records which of two props is the color one, so each SKU's propPath
                        // parts can be matched in the right order further down. It stays 0 for a
                        // single prop.
                        int ColorIndex = 0;


                        if (((IDictionary)DeserializeObject["data"]).Contains("skuBase") && DeserializeObject["data"]["skuBase"] != null)
                        {
                            JsonData skuBase = DeserializeObject["data"]["skuBase"];
                            if (((IDictionary)skuBase).Contains("props") && skuBase["props"] != null)
                            {
                                JsonData props = skuBase["props"];
                                if (props != null && props.Count > 0)
                                {
                                    // With more than two props, only the "多规格" flag is set; no
                                    // color or size maps are filled, so every SKU record below
                                    // gets "--" for color, size and image.
                                    if (props.Count > 2)
                                    {
                                        //多规格尺码
                                        if (!dic1.ContainsKey("多规格"))
                                        {
                                            dic1.Add("多规格", "1");
                                        }
                                    }
                                    else if (props.Count == 2)
                                    {
                                        string temp_pid1 = "";
                                        string temp_pid2 = "";
                                        JsonData prop1 = null;
                                        JsonData prop2 = null;
                                        // The prop whose name contains "颜色" becomes the color
                                        // list, and the other prop becomes the size list. If
                                        // props[0] lacks that word, props[1] is taken as color
                                        // without being checked.
                                        if (((string)props[0]["name"]).ToString().Contains("颜色"))
                                        {
                                            temp_pid1 = props[0]["pid"].ToString();
                                            temp_pid2 = props[1]["pid"].ToString();
                                            prop1 = props[0]["values"];
                                            prop2 = props[1]["values"];
                                            ColorIndex = 0;
                                        }
                                        else
                                        {
                                            temp_pid1 = props[1]["pid"].ToString();
                                            temp_pid2 = props[0]["pid"].ToString();
                                            prop1 = props[1]["values"];
                                            prop2 = props[0]["values"];
                                            ColorIndex = 1;
                                        }
                                        //颜色和尺码
                                        if (prop1 != null && prop1.Count > 0)
                                        {
                                            for (int i = 0; i < prop1.Count; i++)
                                            {
                                                // The key is "pid:vid", for example "10:200", which
                                                // matches the parts of a SKU's propPath. The value
                                                // is "name*M*-*FG3*https:<image>", or
                                                // "name*M*-*FG3*--" when there is no image. A
                                                // repeated key keeps its first value.
                                                string attr_id = temp_pid1 + ":" + prop1[i]["vid"].ToString();
                                                string attr_name = prop1[i]["name"].ToString();
                                                if (((IDictionary)prop1[i]).Contains("image") && prop1[i]["image"] != null)
                                                {
                                                    attr_name += Stub_str3 + "https:" + prop1[i]["image"];
                                                }
                                                else
                                                {
                                                    attr_name += Stub_str3 + "--";
                                                }
                                                if (!dic_color.ContainsKey(attr_id))
                                                {
                                                    dic_color.Add(attr_id, attr_name);
                                                }
                                            }
                                            if (prop2 != null && prop2.Count > 0)
                                            {
                                                for (int i = 0; i < prop2.Count; i++)
                                                {
                                                    // Size entries use the same "pid:vid" key but store
                                                    // only the name, without an image part.
                                                    string attr_id = temp_pid2 + ":" + prop2[i]["vid"].ToString();
                                                    string attr_name = prop2[i]["name"].ToString();
                                                    if (!dic_size.ContainsKey(attr_id))
                                                    {
                                                        dic_size.Add(attr_id, attr_name);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (props.Count == 1)
                                    {
                                        //只有带图片的颜色，没有尺码
                                        string temp_pid = props[0]["pid"].ToString();
                                        // A single prop is treated as color whatever its name, and
                                        // its values are stored with their image part just like
                                        // the two-prop color list.
                                        JsonData prop1 = props[0]["values"];
                                        if (prop1 != null && prop1.Count > 0)
                                        {
                                            for (int i = 0; i < prop1.Count; i++)
                                            {
                                                string attr_id = temp_pid + ":" + prop1[i]["vid"].ToString();
                                                string attr_name = prop1[i]["name"].ToString();
                                                if (((IDictionary)prop1[i]).Contains("image") && prop1[i]["image"] != null)
                                                {
                                                    attr_name += Stub_str3 + "https:" + prop1[i]["image"];
                                                }
                                                else
                                                {
                                                    attr_name += Stub_str3 + "--";
                                                }
                                                if (!dic_color.ContainsKey(attr_id))
                                                {
                                                    dic_color.Add(attr_id, attr_name);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            List<string> list_color = new List<string>();
                            string str_color = "";
                            if (dic_color != null && dic_color.Count > 0)
                            {
                                foreach (var temp_attrid in dic_color.Keys)
                                {
                                    list_color.Add(dic_color[temp_attrid]);
                                }
                            }
                            if (list_color.Count > 0)
                            {
                                // Joins the stored color values, each still carrying its image
                                // part, into "颜色". Sizes are joined the same way into "尺码".
                                str_color = string.Join(Stub_str, list_color.ToArray());
                                dic1.Add("颜色", str_color);
                            }

                            List<string> list_size = new List<string>();
                            string str_size = "";
                            if (dic_size != null && dic_size.Count > 0)
                            {
                                foreach (var temp_attrid in dic_size.Keys)
                                {
                                    list_size.Add(dic_size[temp_attrid]);
                                }
                            }
                            if (list_size.Count > 0)
                            {
                                str_size = string.Join(Stub_str, list_size.ToArray());
                                dic1.Add("尺码", str_size);
                            }

                            //如果mockData中的sku2info中存在属性
                            string mockData = DeserializeObject["data"]["mockData"].ToString();
                            // mockData is a JSON string nested inside data, so it is parsed a
                            // second time. Its sku2info entry "0" supplies "原价".
                            JsonData mockData_json = Json.ToObject(mockData);
                            JsonData sku2info_mock = mockData_json["skuCore"]["sku2info"];
                            if (((IDictionary)sku2info_mock).Contains("0") && sku2info_mock["0"] != null)
                            {
                                dic1.Add("原价", sku2info_mock["0"]["price"]["priceText"].ToString());
                            }

                            // The first apiStack value is also a nested JSON string. Its sku2info
                            // entry "0" supplies "商品价格", while the per-SKU entries supply sale
                            // price and stock.
                            string apiStack = DeserializeObject["data"]["apiStack"][0]["value"].ToString();
                            JsonData apiStack_json = Json.ToObject(apiStack);
                            JsonData sku2info = apiStack_json["skuCore"]["sku2info"];
                            if (((IDictionary)sku2info).Contains("0") && sku2info["0"] != null)
                            {
                                dic1.Add("商品价格", sku2info["0"]["price"]["priceText"].ToString());
                            }

                            if (sku2info_mock != null)
                            {
                                //开始取skus
                                if (((IDictionary)skuBase).Contains("skus") && skuBase["skus"] != null)
                                {
                                    JsonData skus = skuBase["skus"];
                                    if (skus != null && skus.Count > 0)
                                    {
                                        for (int i = 0; i < skus.Count; i++)
                                        {
                                            List<string> list_temp_sku = new List<string>();
                                            string skuid = skus[i]["skuId"].ToString();
                                            string color_select = "--";
                                            string size_select = "--";
                                            // A propPath such as "10:200;20:300" is split on ";".
                                            // With ColorIndex 0 the first part is the color key
                                            // and the second the size key; with ColorIndex 1 they
                                            // swap. A path without ";" is taken whole as the color
                                            // key.
                                            if (skus[i]["propPath"].ToString().Contains(";"))
                                            {
                                                string[] TemoPathStrs = LannoVik.common.Helper.splitSpecial(skus[i]["propPath"].ToString(), ";");
                                                if (TemoPathStrs.Length > 1)
                                                {
                                                    if (ColorIndex == 0)
                                                    {
                                                        color_select = TemoPathStrs[0];
                                                        size_select = TemoPathStrs[1];
                                                    }
                                                    else
                                                    {
                                                        color_select = TemoPathStrs[1];
                                                        size_select = TemoPathStrs[0];
                                                    }
                                                }
                                                else if (TemoPathStrs.Length == 1)
                                                {
                                                    color_select = TemoPathStrs[0];
                                                }
                                            }
                                            else
                                            {
                                                color_select = skus[i]["propPath"].ToString().TrimEnd(';');
                                            }
                                            list_temp_sku.Add(skus[i]["propPath"].ToString());//0.SKU规格

                                            string color_select1 = "--";
                                            string color_select_img = "--";
                                            string size_select1 = "--";

                                            //根据属性路径对应SKU中属性，先判断颜色
                                            if (dic_color != null && dic_color.Count > 0)
                                            {
                                                // A color match is split on Stub_str3 into name and
                                                // image. Without a match both stay "--".
                                                if (dic_color.ContainsKey(color_select))
                                                {
                                                    if (dic_color[color_select].Contains(Stub_str3))
                                                    {
                                                        color_select1 = LannoVik.common.Helper.splitSpecial(dic_color[color_select], Stub_str3)[0];
                                                        color_select_img = LannoVik.common.Helper.splitSpecial(dic_color[color_select], Stub_str3)[1];
                                                    }
                                                }
                                            }
                                            list_temp_sku.Add(color_select1);//1.SKU颜色
                                            if (dic_size != null && dic_size.Count > 0)
                                            {
                                                if (dic_size.ContainsKey(size_select))
                                                {
                                                    size_select1 = dic_size[size_select];
                                                }
                                            }
                                            list_temp_sku.Add(size_select1);//2.SKU尺码
                                            list_temp_sku.Add(color_select_img);//3.颜色的图片

                                            string sku_money = "--";
                                            string sku_SamllMoney = "--";
                                            string sku_stock = "--";
                                            // The mockData price goes into the original-price
                                            // slot. The apiStack price and quantity go into the
                                            // sale-price and stock slots, and any value not found
                                            // stays "--".
                                            if (((IDictionary)sku2info_mock).Contains(skuid) && sku2info_mock[skuid] != null)
                                            {
                                                sku_SamllMoney = sku2info_mock[skuid]["price"]["priceText"].ToString();
                                            }
                                            if (sku2info != null)
                                            {
                                                if (((IDictionary)sku2info).Contains(skuid) && sku2info[skuid] != null)
                                                {
                                                    sku_money = sku2info[skuid]["price"]["priceText"].ToString();
                                                    sku_stock = sku2info[skuid]["quantity"].ToString();
                                                }
                                            }
                                            list_temp_sku.Add(sku_money);//4.销售价格
                                            list_temp_sku.Add(sku_SamllMoney);//5.原价
                                            list_temp_sku.Add(sku_stock);//6.库存
                                            list_temp_sku.Add(skuid);//7.SkuID
                                            list_temp_sku.Add("1");//8.供货商ID
                                            // Each record has nine fields in the order marked
                                            // above, for example
                                            // "10:200;20:300*M*-*FG3*Red*M*-*FG3*L*M*-*FG3*https:...*M*-*FG3*99*M*-*FG3*129*M*-*FG3*5*M*-*FG3*123*M*-*FG3*1".
                                            // The ninth field is always "1".
                                            list_SelectAttributes.Add(string.Join(Stub_str3, list_temp_sku.ToArray()));
                                        }
                                    }
                                    if (list_SelectAttributes.Count > 0)
                                    {
                                        // Records are joined with Stub_str in skus array order,
                                        // and the key is added only when at least one SKU was
                                        // read.
                                        string str_mySelectAttribute = string.Join(Stub_str, list_SelectAttributes.ToArray());
                                        dic1.Add("商品SKU图构造", str_mySelectAttribute);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                    //开始处理商品详情信息等
                    string pic_json = LannoVik.common.Helper.GetZhongjianStr(GoodPageStr, "TbPicStart", "TbPicEnd");
                    // This block is read even when the first try failed. Removing "mtopjsonp2("
                    // and the trailing ")" characters strips the JSONP wrapper so that the JSON
                    // parser can read it.
                    pic_json = pic_json.Replace("mtopjsonp2(", "").TrimEnd(')');

                    try
                    {
                        JsonData item_desc = Json.ToObject(pic_json);
                        JsonData pages = item_desc["data"]["wdescContent"]["pages"];
                        JsonData itemProperties = item_desc["data"]["itemProperties"];
                        if (pages != null && pages.Count > 0)
                        {
                            List<string> GoodDesc_list = new List<string>();
                            for (int i = 0; i < pages.Count; i++)
                            {
                                // Each page's text between ">" and "</img>" is taken as one
                                // description image URL, and empty results are dropped below.
                                string str_desc = LannoVik.common.Helper.GetZhongjianStr(pages[i].ToString(), ">", "</img>");
                                GoodDesc_list.Add(str_desc);
                            }

                            if (GoodDesc_list.Count > 0)
                            {
                                // The count was checked before this filter, so "商品详情图" can still
                                // be added with an empty value when every page yielded nothing.
                                GoodDesc_list = GoodDesc_list.Where(t => !string.IsNullOrEmpty(t)).ToList();

                                string item_desc_str = "";
                                foreach (var temp_str in GoodDesc_list)
                                {
                                    // This placeholder image URL is left out of the description
                                    // list.
                                    if (temp_str == "https://assets.alicdn.com/kissy/1.0.0/build/imglazyload/spaceball.gif")
                                    {
                                        continue;
                                    }
                                    if (item_desc_str != "")
                                    {
                                        // Only scheme-less URLs starting with "//" get a prefix,
                                        // and here it is "https:", whereas the main images above
                                        // get "http:".
                                        if (!temp_str.Contains("http:") && !temp_str.Contains("https:") && temp_str.IndexOf("//") == 0)
                                        {
                                            item_desc_str += Stub_str + "https:" + temp_str;
                                        }
                                        else
                                        {
                                            item_desc_str += Stub_str + temp_str;
                                        }
                                    }
                                    else
                                    {
                                        if (!temp_str.Contains("http:") && !temp_str.Contains("https:") && temp_str.IndexOf("//") == 0)
                                        {
                                            item_desc_str = "https:" + temp_str;
                                        }
                                        else
                                        {
                                            item_desc_str = temp_str;
                                        }
                                    }
                                }
                                dic1.Add("商品详情图", item_desc_str);
                            }
                        }

                        if (itemProperties != null && itemProperties.Count > 0)
                        {
                            string str_itemAttributes = "";
                            List<string> list_itemAttributes = new List<string>();
                            // Each property becomes "name:value", and the pairs are joined with
                            // Stub_str into "商品属性", for example "材质:棉*M*-*FG2*产地:杭州".
                            for (int i = 0; i < itemProperties.Count; i++)
                            {
                                //属性名1:属性值A*属性名2:属性值B
                                list_itemAttributes.Add(itemProperties[i]["name"].ToString() + ":" + itemProperties[i]["value"].ToString());
                            }
                            if (list_itemAttributes.Count > 0)
                            {
                                str_itemAttributes = string.Join(Stub_str, list_itemAttributes.ToArray());
                            }
                            dic1.Add("商品属性", str_itemAttributes);
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                    // Reached whether or not either block parsed, so callers must check for each
                    // key rather than assume a full result.
                    return dic1;
                }
            }
        }
        #endregion
    }
}
