/*
 * Turns one item's JSON text into a flat string dictionary of listing fields keyed by Chinese
 * labels, for the I_PtTools interface. Get_ItemInfo deserializes the text into weidiancommonModel
 * for the title, prices, images and attributes. It cuts the per-SKU values out of the raw text
 * with BaseTools.str_FindStr, then makes a second HTTP request through OpenUrl for the description
 * and detail images. Multi-value fields put *M*-*FG2* between entries and *M*-*FG3* between the
 * fields of one entry. The whole body runs in one try block, so any failure, including a failed
 * request, yields an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Compression;
using LitJson;
using LannoVik.common;
using System.Web;
using LannoVik.Model.MoGuJie;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using PTTools;
using PTTools.Model;

namespace LannoVik.AnalysisTools.PTTools
{
    partial class WeiDianTools : BaseToolsCls,I_PtTools
    {

         #region WeiDianModel
        /// <summary>
        /// JSON shape of one SKU: prices are kept as strings, stock as an int, and the points-based
        /// price sits in the nested Point_Price object.
        /// </summary>
        public class weidianskumodel
        {

            public string attr_ids { get; set; }

            public long id { get; set; }

            public string img { get; set; }

            public string origin_price { get; set; }

            public Point_Price point_price { get; set; }

            public string price { get; set; }

            public int stock { get; set; }

            public string title { get; set; }

            public class Point_Price
            {

                public int point { get; set; }

                public string price { get; set; }

                public string special_price { get; set; }


            }
        }
        #endregion WeiDianModel

        #region I_PtTools 成员

        /// <summary>
        /// Builds the listing dictionary from a Weidian item JSON page. Every step runs inside one
        /// try block, whose catch empties the dictionary, so a caller never gets a partial one.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            // sp separates entries such as images, SKU records and colours; sp1 separates fields
            // inside one entry, such as the fields of a SKU record or a colour name and its image
            // URL.
            string sp ="*M*-*FG2*";
            string sp1 = "*M*-*FG3*";

            Dictionary<string, string> ListDetail = new Dictionary<string, string>();

            try
            {
                // Json.NET maps the page to weidiancommonModel. The chains through
                // result.default_model below throw on any missing level, and the catch then
                // returns an empty dictionary.
                weidiancommonModel dGood_base = JsonConvert.DeserializeObject<weidiancommonModel>(GoodPageStr);

                string imgstring = "";
                string skuString = "";
                string sku_id_s = "";
                string sku_img_s = "";
                string sku_stock_s = "";
                string sku_origin_price_s = "";
                string sku_price_s = "";
                string sku_title_s = "";
                string sku_enable_s = "";
                string sku_barcode_s = "";
                string sku_skuid_s = "";

                // When the model has SKUs, the SKU records are built from the raw page text rather
                // than from the deserialized list. Otherwise one placeholder record is made from
                // item_info.
                if (dGood_base.result.default_model.sku_properties.sku!=null)
                {
                    #region 以颜色json desc为key和sku

                    string sign_pattern = "\"sku_properties\":";
                    string signEndStr_pattern = ",\"page_jump\":";
                    // Cuts the text between "sku_properties": and ,"page_jump": out of
                    // GoodPageStr. If the marker is absent, indexing [0] throws, and the catch
                    // returns an empty dictionary.
                    List<string> Return_str1_2 = BaseTools.str_FindStr(GoodPageStr, sign_pattern, signEndStr_pattern);

                    // Narrows the sku_properties span to the "sku": array ending before
                    // ,"sku_attr":{. When that pair is not found, the else branch searches the
                    // whole sku_properties span instead.
                    List<string> Return_str2_2 = BaseTools.str_FindStr(Return_str1_2[0], "\"sku\":", ",\"sku_attr\":{", 0, true, false, false);

                    #region 循环提取SKUstring

                    if (Return_str2_2.Count > 0)
                    {
                        // Each list holds one value per SKU in page order. The loop below reads
                        // them side by side by index, so the i-th entry of every list is taken as
                        // the same SKU. The loop count comes from the title list, so if another
                        // list is shorter the index throws and the catch empties the result.
                        List<string> Return_str3_2 = BaseTools.str_FindStr(Return_str2_2[0], "\"img\":", ",", 0, true, false, false);
                        List<string> Return_str4_2 = BaseTools.str_FindStr(Return_str2_2[0], "\"origin_price\":", ",", 0, true, false, false);
                        List<string> Return_str5_2 = null;
                        // Prefers special_price values, which end at a closing brace. Only when
                        // none are found does it fall back to plain price values ending at a
                        // comma.
                        Return_str5_2 = BaseTools.str_FindStr(Return_str2_2[0], "\"special_price\":", "}", 0, true, false, false);
                        if(Return_str5_2.Count==0)
                        {
                            Return_str5_2 = BaseTools.str_FindStr(Return_str2_2[0], "\"price\":", ",", 0, true, false, false);
                        }
                        List<string> Return_str6_2 = BaseTools.str_FindStr(Return_str2_2[0], "\"stock\":", ",", 0, true, false, false);
                        List<string> Return_str7_2 = BaseTools.str_FindStr(Return_str2_2[0], "\"title\":", "}", 0, true, false, false);
                        for (int i = 0; i < Return_str7_2.Count; i++)
                        {
                            sku_id_s = "--" + sp1;
                            // A title span can hold two comma-separated parts. Commas become
                            // semicolons, quotes are dropped and the text is split. For example
                            // "Red,XL" gives ["Red","XL"], so Red fills the first field and XL the
                            // second. A span with one part gets "--" as its second field.
                            string tmpstringval = Return_str7_2[i].Replace(",", ";");
                            string[] tmpsVal= tmpstringval.Replace("\"", "").Split(';');
                            if (tmpsVal.Length > 1)
                            {
                                sku_img_s = tmpsVal[0] + sp1;
                                sku_title_s = tmpsVal[1] + sp1;
                            }
                            else
                            {
                                sku_img_s = tmpsVal[0] + sp1;
                                sku_title_s = "--" + sp1;
                            }
                            // An empty img value is replaced by the item's first main image, so
                            // this field is never empty while imgs has an entry.
                            if(Return_str3_2[i].Replace("\"", "")=="")
                            {
                                sku_origin_price_s = dGood_base.result.default_model.item_info.imgs[0].Replace("\"", "") + sp1;
                            }
                            else
                            {
                                sku_origin_price_s = Return_str3_2[i].Replace("\"", "") + sp1;
                            }
                            
                            sku_stock_s = Return_str4_2[i].Replace("\"", "") + sp1;

                            sku_price_s = Return_str5_2[i].Replace("\"", "") + sp1;

                            sku_enable_s = Return_str6_2[i].Replace("\"", "") + sp1;

                            sku_barcode_s = "--" + sp1;

                            sku_skuid_s = "1";

                            // Appends one record of nine fields. The first eight are each followed
                            // by sp1, and the last, always "1", is followed by sp. The whole
                            // string therefore ends with sp; two SKUs read record1 sp record2 sp.
                            skuString = skuString + sku_id_s + sku_img_s + sku_title_s + sku_origin_price_s + sku_price_s + sku_stock_s + sku_enable_s + sku_barcode_s + sku_skuid_s + sp;

                        }

                        #region 获取 SKU图

                        string sku_imgString = "";
                        // Builds the SKU image list in page order, with sp only between entries
                        // and none at the end. Any empty img value is replaced by the first main
                        // image.
                        for (int i = 0; i < Return_str3_2.Count; i++)
                        {
                            if (sku_imgString != "")
                            {
                                if (Return_str3_2[i].Replace("\"", "") == "")
                                {
                                    sku_imgString = sku_imgString + sp + dGood_base.result.default_model.item_info.imgs[0].Replace("\"", "");
                                }
                                else
                                {
                                    sku_imgString = sku_imgString + sp + Return_str3_2[i].Replace("\"", "");
                                }

                            }
                            else
                            {
                                if (Return_str3_2[i].Replace("\"", "") == "")
                                {
                                    sku_imgString = dGood_base.result.default_model.item_info.imgs[0].Replace("\"", "");
                                }
                                else
                                {
                                    sku_imgString = Return_str3_2[i].Replace("\"", "");
                                }
                            }
                        }
                        ListDetail.Add("商品SKU图", sku_imgString);
                  

                        #endregion
                    }
                    else
                    {
                        
                        #region 获取 单属性SKUstring

                        // Same extraction as the multi-SKU branch, but over the whole
                        // sku_properties span, so any matching key in that span counts as a SKU
                        // value.
                        List<string> Return_str3_2 = BaseTools.str_FindStr(Return_str1_2[0], "\"img\":", ",", 0, true, false, false);
                        List<string> Return_str4_2 = BaseTools.str_FindStr(Return_str1_2[0], "\"origin_price\":", ",", 0, true, false, false);
                        List<string> Return_str5_2 = BaseTools.str_FindStr(Return_str1_2[0], "\"price\":", ",", 0, true, false, false);
                        List<string> Return_str6_2 = BaseTools.str_FindStr(Return_str1_2[0], "\"stock\":", ",", 0, true, false, false);
                        List<string> Return_str7_2 = BaseTools.str_FindStr(Return_str1_2[0], "\"title\":", "}", 0, true, false, false);
                        for (int i = 0; i < Return_str7_2.Count; i++)
                        {
                            sku_id_s = "--" + sp1;
                            string tmpstringval = Return_str7_2[i].Replace(",", ";");
                            string[] tmpsVal = tmpstringval.Replace("\"", "").Split(';');
                            if (tmpsVal.Length > 1)
                            {
                                sku_img_s = tmpsVal[0] + sp1;
                                sku_title_s = tmpsVal[1] + sp1;
                            }
                            else
                            {
                                sku_img_s = tmpsVal[0] + sp1;
                                sku_title_s = "--" + sp1;
                            }
                            if (Return_str3_2[i].Replace("\"", "") == "")
                            {
                                sku_origin_price_s = dGood_base.result.default_model.item_info.imgs[0].Replace("\"", "") + sp1;
                            }
                            else
                            {
                                sku_origin_price_s = Return_str3_2[i].Replace("\"", "") + sp1;
                            }

                            sku_stock_s = Return_str4_2[i].Replace("\"", "") + sp1;

                            sku_price_s = Return_str5_2[i].Replace("\"", "") + sp1;

                            sku_enable_s = Return_str6_2[i].Replace("\"", "") + sp1;

                            sku_barcode_s = "--" + sp1;

                            sku_skuid_s = "1";

                            skuString = skuString + sku_id_s + sku_img_s + sku_title_s + sku_origin_price_s + sku_price_s + sku_stock_s + sku_enable_s + sku_barcode_s + sku_skuid_s + sp;

                        }


                        #region 获取 SKU图

                        string sku_imgString = "";
                        for (int i = 0; i < Return_str3_2.Count; i++)
                        {
                            if (sku_imgString != "")
                            {
                                if (Return_str3_2[i].Replace("\"", "") == "")
                                {
                                    sku_imgString = sku_imgString + sp + dGood_base.result.default_model.item_info.imgs[0].Replace("\"", "");
                                }
                                else
                                {
                                    sku_imgString = sku_imgString + sp + Return_str3_2[i].Replace("\"", "");
                                }
                            }
                            else
                            {
                                if (Return_str3_2[i].Replace("\"", "") == "")
                                {
                                    sku_imgString = dGood_base.result.default_model.item_info.imgs[0].Replace("\"", "");
                                }
                                else
                                {
                                    sku_imgString = Return_str3_2[i].Replace("\"", "");
                                }
                            }
                        }
                        ListDetail.Add("商品SKU图", sku_imgString);

                        #endregion
                        
                        #endregion
                    }

                    // Added once after either branch. Dictionary.Add throws on a repeated key, and
                    // each branch adds 商品SKU图 only once.
                    ListDetail.Add("商品SKU图构造", skuString);

                    #endregion

                    #endregion
                }
                else
                {
                    #region 颜色图片方式
                    // With no SKU list, one record stands for the whole item, named 图片色 and using
                    // the first main image.
                    string sku_props_s = "--" + sp1;//pid:value_id
                    string sku_value_s = "图片色" + sp1;//name:value_name
                    string sku_id_s2 = "--" + sp1;//id
                    
                    string sku_img_s2 = dGood_base.result.default_model.item_info.imgs[0] + sp1;//goods_thumb
                    string sku_origin_price_s2 = dGood_base.result.default_model.item_info.origin_price + sp1;//price

                    // The sale price falls back to origin_price when special_price is null.
                    if (dGood_base.result.default_model.item_info.special_price == null)
                    {
                       
                        sku_price_s = dGood_base.result.default_model.item_info.origin_price + sp1;//promote_price
                       

                    }
                    else
                    {
                        sku_price_s = dGood_base.result.default_model.item_info.special_price + sp1;//promote_price
                        
                    }

                    sku_stock_s = dGood_base.result.default_model.item_info.stock + sp1;//stock

                    sku_barcode_s = "--" + sp1;

                    sku_skuid_s = "1";
                    
                    // The field order differs from the multi-SKU records: the price field comes
                    // before the origin price. There are still nine fields, ending in "1" and sp.
                    skuString = sku_props_s + sku_value_s + sku_id_s2 + sku_img_s2 + sku_price_s + sku_origin_price_s2 + sku_stock_s + sku_barcode_s + sku_skuid_s + sp;


                    #region 获取 SKU图

                    // The SKU image is only the first main image, with no separator.
                    sku_img_s2 = dGood_base.result.default_model.item_info.imgs[0];
                    

                    #endregion

                    ListDetail.Add("商品SKU图构造", skuString);

                    ListDetail.Add("商品SKU图", sku_img_s2);

                    #endregion
                }

                string goodTitleval="";
                string goodSizeval = "";
                // Colours come from every attribute whose title contains 颜色, each entry stored as
                // value sp1 image. Sizes come from every attribute whose title contains 尺码, value
                // only. Both lists put sp only between entries.
                if (dGood_base.result.default_model.sku_properties.attr_list != null)
                {
                    for (int i = 0; i < dGood_base.result.default_model.sku_properties.attr_list.Count; i++)
                    {
                        if (dGood_base.result.default_model.sku_properties.attr_list[i].attr_title.Contains("颜色"))
                        {
                            for (int j = 0; j < dGood_base.result.default_model.sku_properties.attr_list[i].attr_values.Count; j++)
                            {
                                if (goodTitleval != "")
                                {
                                    goodTitleval = goodTitleval + sp + dGood_base.result.default_model.sku_properties.attr_list[i].attr_values[j].attr_value + "*M*-*FG3*" + dGood_base.result.default_model.sku_properties.attr_list[i].attr_values[j].img;
                                }
                                else
                                {
                                    goodTitleval = dGood_base.result.default_model.sku_properties.attr_list[i].attr_values[j].attr_value + "*M*-*FG3*" + dGood_base.result.default_model.sku_properties.attr_list[i].attr_values[j].img;
                                }
                            }
                        }
                    }
                    for (int i = 0; i < dGood_base.result.default_model.sku_properties.attr_list.Count; i++)
                    {
                        if (dGood_base.result.default_model.sku_properties.attr_list[i].attr_title.Contains("尺码"))
                        {
                            for (int j = 0; j < dGood_base.result.default_model.sku_properties.attr_list[i].attr_values.Count; j++)
                            {
                                if (goodSizeval != "")
                                {
                                    goodSizeval = goodSizeval + sp + dGood_base.result.default_model.sku_properties.attr_list[i].attr_values[j].attr_value;
                                }
                                else
                                {
                                    goodSizeval = dGood_base.result.default_model.sku_properties.attr_list[i].attr_values[j].attr_value;
                                }
                            }
                        }
                    }
                    // When both lists are still empty, the first attribute is read as colour and
                    // the second, if any, as size, each only when its title is non-empty. For
                    // example, titles 款式 and 规格 with values A, B and S, M give colours A sp1 imgA
                    // sp B sp1 imgB and sizes S sp M.
                    if (goodTitleval == "" && goodSizeval == "" && dGood_base.result.default_model.sku_properties.attr_list.Count > 0)
                    {
                        if (dGood_base.result.default_model.sku_properties.attr_list[0].attr_title != "")
                        {
                            for (int i = 0; i < dGood_base.result.default_model.sku_properties.attr_list[0].attr_values.Count; i++)
                            {
                                if (goodTitleval != "")
                                {
                                    goodTitleval = goodTitleval + sp + dGood_base.result.default_model.sku_properties.attr_list[0].attr_values[i].attr_value + "*M*-*FG3*" + dGood_base.result.default_model.sku_properties.attr_list[0].attr_values[i].img;
                                }
                                else
                                {
                                    goodTitleval = dGood_base.result.default_model.sku_properties.attr_list[0].attr_values[i].attr_value + "*M*-*FG3*" + dGood_base.result.default_model.sku_properties.attr_list[0].attr_values[i].img;
                                }
                            }
                        }
                        if (dGood_base.result.default_model.sku_properties.attr_list.Count > 1)
                        {
                            if (dGood_base.result.default_model.sku_properties.attr_list[1].attr_title != "")
                            {
                                for (int i = 0; i < dGood_base.result.default_model.sku_properties.attr_list[1].attr_values.Count; i++)
                                {

                                    if (goodSizeval != "")
                                    {
                                        goodSizeval = goodSizeval + sp + dGood_base.result.default_model.sku_properties.attr_list[1].attr_values[i].attr_value;
                                    }
                                    else
                                    {
                                        goodSizeval = dGood_base.result.default_model.sku_properties.attr_list[1].attr_values[i].attr_value;
                                    }
                                }
                            }
                        }
                    }

                    ListDetail.Add("颜色", goodTitleval);
                    ListDetail.Add("尺码", goodSizeval);

                }
                else
                {
                    string goodColor="";
                    string goodSize = "";

                    // With no attr_list, every "title": … "} span in the whole page is scanned for
                    // "colour,size" pairs. Values already present as whole entries are skipped.
                    string sign_pattern2 = "\"title\":";
                    string signEndStr_pattern2 = "\"}";
                    List<string> Return_str2_2t = BaseTools.str_FindStr(GoodPageStr, sign_pattern2, signEndStr_pattern2);
                    if (Return_str2_2t.Count > 0)
                    {
                        for (int i = 0; i < Return_str2_2t.Count; i++)
                        {
                            string tmpVal = Return_str2_2t[i].Replace(",", ";");
                            string[] colorSize = tmpVal.Replace("\"", "").Split(';');
                            if (colorSize.Length > 1)
                            {

                                // A colour is added only if no existing entry has the same name
                                // before its sp1. Each new colour is paired with the first main
                                // image, and no trailing sp is added.
                                if (!goodColor.Split(new[] { sp }, StringSplitOptions.None).Any(c => c.Split(new[] { "*M*-*FG3*" }, StringSplitOptions.None)[0] == colorSize[0]))
                                {
                                    if (goodColor != "")
                                    {
                                        goodColor = goodColor + sp + colorSize[0] + "*M*-*FG3*" + dGood_base.result.default_model.item_info.imgs[0];
                                    }
                                    else
                                    {
                                        goodColor = colorSize[0] + "*M*-*FG3*" + dGood_base.result.default_model.item_info.imgs[0];
                                    }
                                }
                                // Sizes are compared as whole entries, and each added size is
                                // followed by sp, so this list ends with a separator, unlike the
                                // colour list.
                                if (!goodSize.Split(new[] { sp }, StringSplitOptions.None).Contains(colorSize[1]))
                                {
                                    goodSize = goodSize + colorSize[1]+sp;
                                }

                                

                            }
                            // A span with no comma adds its whole text to the colour list,
                            // followed by sp and without the duplicate check used above.
                            if (colorSize.Length == 1)
                            {
                                goodColor = goodColor + colorSize[0]+ sp;
                            }
                        }
                        ListDetail.Add("颜色", goodColor);
                        ListDetail.Add("尺码", goodSize);
                    }
                    else
                    {
                        // When no title spans exist at all, one placeholder colour, 图片色 paired
                        // with the first main image, is stored and the size is empty.
                        ListDetail.Add("颜色","图片色"+ "*M*-*FG3*" + dGood_base.result.default_model.item_info.imgs[0]);
                        ListDetail.Add("尺码", "");
                    
                    }

                }
   

                #region 获取 商品标题

                // The title is copied from item_name as it is, with no conversion.
                ListDetail.Add("商品标题", dGood_base.result.default_model.item_info.item_name);

                #endregion

                #region 获取 市场价格

                string goodprice = "";
                // A range such as "12.00-30.00" is stored as "12.00~30.00", and a single value is
                // kept as it is. A null origin_price throws here, and the catch empties the
                // dictionary.
                string[] str = dGood_base.result.default_model.item_info.origin_price.Split('-');
                if (str.Length > 1)
                {
                    goodprice = dGood_base.result.default_model.item_info.origin_price.Replace("-", "~");
                }
                else
                {
                    goodprice = dGood_base.result.default_model.item_info.origin_price;
                }

                ListDetail.Add("原价", goodprice);

                #endregion

                #region 获取 本店价格

                // The shop price uses special_price with the same dash-to-tilde rule; otherwise it
                // repeats the original price.
                if (dGood_base.result.default_model.item_info.special_price != null)
                {
                    string goodpromo1 = "";
                    string[] str1 = dGood_base.result.default_model.item_info.special_price.Split('-');
                    if (str1.Length > 1)
                    {
                        goodpromo1 = dGood_base.result.default_model.item_info.special_price.Replace("-", "~");
                    }
                    else
                    {
                        goodpromo1 = dGood_base.result.default_model.item_info.special_price;
                    }
                    ListDetail.Add("商品价格", goodpromo1);
                }
                else
                {
                    ListDetail.Add("商品价格", goodprice);

                }

                #endregion

                #region 获取 商品主图

                // All main images in order, joined with sp. With no images the value is an empty
                // string.
                if (dGood_base.result.default_model.item_info.imgs.Count>0)
                {
                    for (int i = 0; i < dGood_base.result.default_model.item_info.imgs.Count; i++)
                    {
                        if (imgstring != "")
                        {
                            imgstring = imgstring + sp + dGood_base.result.default_model.item_info.imgs[i];
                        }
                        else
                        {
                            imgstring = dGood_base.result.default_model.item_info.imgs[i];
                        }
                    }
                }
                ListDetail.Add("商品主图", imgstring);

                #endregion

                // Item id, category id and stock are copied straight from item_info. The item id
                // is also the key of the description request below.
                ListDetail.Add("商品ID", dGood_base.result.default_model.item_info.item_id);

                ListDetail.Add("商品分类ID", dGood_base.result.default_model.item_info.bg_category_id);

                ListDetail.Add("商品库存", dGood_base.result.default_model.item_info.stock);

                #region 获取 商品描述
                // A second request fetches the description by item_id, and the response is decoded
                // as UTF-8 before Json.NET reads it.
                string url1 = "https://thor.weidian.com/detail/getDetailDesc/1.0?param={\"vitemId\":\"" + dGood_base.result.default_model.item_info.item_id + "\"}";
                 string resHtml1 = OpenUrl(url1, "Get", "", false, null, Encoding.GetEncoding("utf-8"));
                weidianitem_detail dGooddetail1 = JsonConvert.DeserializeObject<weidianitem_detail>(resHtml1);

                // The text of the first description block becomes the description and may be
                // stored as null. An empty desc_content list throws, and the result comes back
                // empty.
                ListDetail.Add("商品描述", dGooddetail1.result.item_detail.desc_content[0].text);
                if (dGooddetail1.result.item_detail.desc_content[0].text!=null)
                {
                    // If the text mentions ISBN编号, the text after "ISBN编号:" up to the next space
                    // is stored as the attribute. For example "ISBN编号:123 x" gives "ISBN编号:123".
                    // If no such match is found, indexing [0] throws and the whole result is
                    // emptied.
                    if (dGooddetail1.result.item_detail.desc_content[0].text.Contains("ISBN编号"))
                    {
                        string mystr = dGooddetail1.result.item_detail.desc_content[0].text;
                        string sign_pattern = "ISBN编号:";
                        string signEndStr_pattern = " ";
                        List<string> Return_str1 = BaseTools.str_FindStr(mystr, sign_pattern, signEndStr_pattern);
                        string listkey = "ISBN编号:" + Return_str1[0];
                        ListDetail.Add("商品属性", listkey);
                    }
                }
                string textImgs = "";
                // Detail images are the url of every description block that has one, joined with
                // sp. Urls containing any of three fixed fragments are left out.
                for (int i = 0; i < dGooddetail1.result.item_detail.desc_content.Count; i++)
                {
                    if(dGooddetail1.result.item_detail.desc_content[i].url!=null)
                    {
                        if(!dGooddetail1.result.item_detail.desc_content[i].url.Contains("img-1dd40000016a53ad25360a217252")&&
                                    !dGooddetail1.result.item_detail.desc_content[i].url.Contains("bj-wd-1309388586-1527772482114-1800009165")&&
                                    !dGooddetail1.result.item_detail.desc_content[i].url.Contains("img-13bd0000016a9b3091a20a21924b-unadjust_750_448"))
                        {
                            if (textImgs != ""&&textImgs!=null)
                            {
                                textImgs = textImgs + sp + dGooddetail1.result.item_detail.desc_content[i].url;
                            }
                            else
                            {
                                textImgs = dGooddetail1.result.item_detail.desc_content[i].url;
                            }
                        }
                        
                    }
                    
                }
                // When no url was kept, the first main image stands in, so 商品详情图 is never empty
                // while imgs has an entry.
                if (textImgs == null || textImgs == "")
                {
                    textImgs = dGood_base.result.default_model.item_info.imgs[0];
                }
                ListDetail.Add("商品详情图", textImgs);
                #endregion
            }
            catch (Exception)
            {
                // A failure part-way gives no fields at all, so a partial item is never taken for a whole one.
                ListDetail.Clear();
            }

            return ListDetail;
        }

        #endregion
    }
}
