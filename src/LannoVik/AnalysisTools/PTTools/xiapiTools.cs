/*
 * Turns one item's JSON into the same flat listing dictionary shape, with *M*-*FG2* between
 * entries and *M*-*FG3* between the fields of one entry. Get_ItemInfo deserializes the text into
 * XiapiItemModel. It converts the integer prices by dividing by 100000 and multiplying by a rate
 * read from the stored "tbprice" setting, and runs names and the description through
 * ToSimplifiedChinese. Main-image names are turned into full URLs first, because the detail image,
 * the colour entry and every SKU record reuse the first of them. There is no try block, so
 * exceptions reach the caller, while a null item gives an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using LitJson;
using System.Data;
using LannoVik.common;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using PTTools.Model;
using PTTools;

namespace LannoVik.AnalysisTools.PTTools
{
    /// <summary>
    /// 虾皮的json解析实体类
    /// </summary>
    public partial class xiapiTools : global::PTTools.K3CommonTools,I_PtTools
    {
        /// <summary>
        /// Mirrors the item response: the listing sits under item, and its prices, like those of
        /// each Model, are long integers that Get_ItemInfo scales down by 100000.
        /// </summary>
        public class XiapiItemModel
       {
           /// <summary>
           /// The fields read from here are name, description, price, price_min, price_max,
           /// price_before_discount, images, models and stock. images holds file names that become
           /// URLs only after a path prefix is added.
           /// </summary>
           public class Item
           {
               public int itemid { get; set; }
               public object welcome_package_info { get; set; }
               public bool liked { get; set; }
               public object recommendation_info { get; set; }
               public object bundle_deal_info { get; set; }
               public long price_max_before_discount { get; set; }
               public long price_max { get; set; }
               public string image { get; set; }
               public Coin_Info coin_info { get; set; }
               public bool is_cc_installment_payment_eligible { get; set; }
               public int shopid { get; set; }
               public bool can_use_wholesale { get; set; }
               public long price { get; set; }
               public string currency { get; set; }
               public object raw_discount { get; set; }
               public bool show_free_shipping { get; set; }
               public object[] video_info_list { get; set; }
               public int service_by_shopee_flag { get; set; }
               public string[] images { get; set; }
               public object installment_plans { get; set; }
               public long price_before_discount { get; set; }
               public bool is_category_failed { get; set; }
               public int estimated_days { get; set; }
               public int cmt_count { get; set; }
               public object view_count { get; set; }
               public int cod_flag { get; set; }
               public int catid { get; set; }
               public int shipping_icon_type { get; set; }
               public object upcoming_flash_sale { get; set; }
               public bool is_official_shop { get; set; }
               public object slash_lowest_price { get; set; }
               public long price_min { get; set; }
               public int liked_count { get; set; }
               public bool can_use_bundle_deal { get; set; }
               public bool show_official_shop_label { get; set; }
               public object coin_earn_label { get; set; }
               public long price_min_before_discount { get; set; }
               public int cb_option { get; set; }
               public string brand { get; set; }
               public object is_hot_sales { get; set; }
               public int stock { get; set; }
               public int status { get; set; }
               public int bundle_deal_id { get; set; }
               public string shop_location { get; set; }
               public object is_group_buy_item { get; set; }
               public string description { get; set; }
               public object flash_sale { get; set; }
               public bool is_slash_price_item { get; set; }
               public Model[] models { get; set; }
               public int show_discount { get; set; }
               public object add_on_deal_info { get; set; }
               public Item_Rating item_rating { get; set; }
               public bool show_official_shop_label_in_title { get; set; }
               public object[] tier_variations { get; set; }
               public object is_adult { get; set; }
               public object discount { get; set; }
               public string reason { get; set; }
               public bool is_non_cc_installment_payment_eligible { get; set; }
               public bool has_lowest_price_guarantee { get; set; }
               public Attribute[] attributes { get; set; }
               public int sold { get; set; }
               public bool has_group_buy_stock { get; set; }
               public object preview_info { get; set; }
               public int welcome_package_type { get; set; }
               public Category[] categories { get; set; }
               public int ctime { get; set; }
               public int condition { get; set; }
               public string name { get; set; }
               public object[] wholesale_tier_list { get; set; }
               public bool show_shopee_verified_label { get; set; }
               public object show_official_shop_label_in_normal_position { get; set; }
               public object group_buy_info { get; set; }
               public bool shopee_verified { get; set; }
               public int badge_icon_type { get; set; }
               public object size_chart { get; set; }
               public bool is_pre_order { get; set; }
               public int[] label_ids { get; set; }
               public string item_status { get; set; }
               public int flag { get; set; }
               public string[] hashtag_list { get; set; }
               public object hidden_price_display { get; set; }
               public int historical_sold { get; set; }
           }

           public class Coin_Info
           {
               public int spend_cash_unit { get; set; }
               public Coin_Earn_Items[] coin_earn_items { get; set; }
           }

           public class Coin_Earn_Items
           {
               public int itemid { get; set; }
               public object modleid { get; set; }
               public int coin_earn { get; set; }
           }

           public class Item_Rating
           {
               public float rating_star { get; set; }
               public int[] rating_count { get; set; }
               public int rcount_with_image { get; set; }
               public int rcount_with_context { get; set; }
           }

           /// <summary>
           /// One variant of the item. Its name, price, price_before_discount and stock become one
           /// SKU record, and all the names together form the size list.
           /// </summary>
           public class Model
           {
               public int itemid { get; set; }
               public int status { get; set; }
               public string name { get; set; }
               public long price { get; set; }
               public string currency { get; set; }
               public int stock { get; set; }
               public int sold { get; set; }
               public Extinfo extinfo { get; set; }
               public long modelid { get; set; }
               public long price_before_discount { get; set; }
               public int promotionid { get; set; }
           }
           
           public class Extinfo
           {
           }
           
           public class Attribute
           {
               public string name { get; set; }
               public int idx { get; set; }
               public string value { get; set; }
               public int id { get; set; }
               public bool is_pending_qc { get; set; }
               public bool is_timestamp { get; set; }
           }
           
           public class Category
           {
               public string display_name { get; set; }
               public int catid { get; set; }
               public object image { get; set; }
               public bool no_sub { get; set; }
               public bool is_default_subcat { get; set; }
               public object block_buyer_platform { get; set; }
           }

            /// <summary>
            /// Top-level fields of the response; of these, Get_ItemInfo reads only item.
            /// </summary>
            public Item item { get; set; }
            public string version { get; set; }
            public object data { get; set; }
            public object error_msg { get; set; }
            public object error { get; set; }
       }
        #region I_PtTools 成员

        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            if (string.IsNullOrEmpty(LannoVik.common.Helper.GetValue("tbprice")))
            {
                LannoVik.common.Helper.SaveValue("tbprice", "4.61");
            }
            double rate = Convert.ToDouble(LannoVik.common.Helper.GetValue("tbprice").ToString());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            XiapiItemModel dGood_base = JsonConvert.DeserializeObject<XiapiItemModel>(GoodPageStr);

            // Without an item object nothing is added, and an empty dictionary is returned.
            if (dGood_base.item!=null)
            {
                dic.Add("商品标题", ToSimplifiedChinese(dGood_base.item.name));
                // Colons become full-width colons and double quotes are removed before
                // UnicodeReplace and the simplification run.
                dic.Add("商品描述", ToSimplifiedChinese(BaseTools.UnicodeReplace(dGood_base.item.description.Replace(":", "：").Replace("\"", ""))));
                string str = "";
                // Equal min and max mean a single price, converted from price; otherwise a min-max
                // range is built.
                if(dGood_base.item.price_max==dGood_base.item.price_min)
                {
                    // price / 100000.0 keeps the fraction before applying the rate. For example,
                    // price 12345678 gives 123.45678, and with rate 4.61 that is "569.14".
                    str = Convert.ToDouble(((dGood_base.item.price / 100000.0) * rate)).ToString("0.00");
                }
                else
                {
                     // For example, price_min 1000000 and price_max 2000000 at rate 4.61 give
                     // 46.10 and 92.20, stored as "46.10-92.20".
                     string str1 =  Convert.ToDouble(((dGood_base.item.price_min / 100000.0) * rate)).ToString("0.00");
                     string str2 =  Convert.ToDouble(((dGood_base.item.price_max / 100000.0) * rate)).ToString("0.00");
                     str =str1 + "-" + str2;
                }
                    
                dic.Add("商品价格", str);
                // Each image name gets a fixed file-host path prefix, and the names are joined
                // with *M*-*FG2* with no trailing separator. The key is added only when images is
                // non-empty, and the lookups below read it.
                if (dGood_base.item.images.Length!=0)
                {
                    string imgstring = "";
                    foreach (string image in dGood_base.item.images)
                    {
                        if (imgstring != "")
                        {
                            imgstring = imgstring + "*M*-*FG2*" ;
                            imgstring= imgstring+ "https://s-cf-tw.shopeesz.com/file/" + image;
                        }
                        else
                        {
                            imgstring = "https://s-cf-tw.shopeesz.com/file/" + image;
                        }
                    }
                    dic.Add("商品主图", imgstring);
                }
                string[] strlist= LannoVik.common.Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                // Only the first main image becomes the detail image.
                dic.Add("商品详情图", strlist[0]);
                if (dGood_base.item.models.Length!=0)
                {
                    // Model names are joined into the size list, which is simplified as a whole.
                    // In both branches the colour is the placeholder 图片色 paired with the first
                    // main image.
                    string color = "";
                    for(int i=0;i< dGood_base.item.models.Length;i++)
                    {
                        if (color != "")
                        {
                            color = color + "*M*-*FG2*"+dGood_base.item.models[i].name;
                        }
                        else
                        {
                            color= dGood_base.item.models[i].name;
                        }
                    }
                    string[] lsArray = LannoVik.common.Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                    string strarry = "图片色" + "*M*-*FG3*" + lsArray[0];
                    
                    dic.Add("商品颜色", strarry);
                    dic.Add("商品尺码", ToSimplifiedChinese(color));
                }
                else
                {
                    string[] lsArray = LannoVik.common.Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                    string strarry = "图片色" + "*M*-*FG3*" + lsArray[0];

                    dic.Add("商品颜色", strarry);
                    dic.Add("商品尺码", "");
                }
                string skuString = "";
                string sku_props_s = "";
                string sku_value_s = "";
                string sku_name_s = "";
                string sku_img_s = "";
                string sku_origin_price_s = "";
                string sku_price_s = "";
                string sku_stock_s = "";
                string sku_barcode_s = "";
                string sku_skuid_s = "";
                string sp = "*M*-*FG2*";
                string sp1 = "*M*-*FG3*";
                if (dGood_base.item.models.Length != 0)
                {
                    // Makes one record per model, in model order. Its fields are "--", 图片色, the
                    // simplified model name, the first main image, the sale price, the
                    // pre-discount price, the stock, "--" and "1". Each field is followed by
                    // *M*-*FG3* except the last, which is followed by *M*-*FG2*.
                    for (int i = 0; i < dGood_base.item.models.Length; i++)
                    {
                        sku_props_s = "--" + sp1;//pid:value_id
                        sku_value_s = "图片色" + sp1;//name:value_name
                        sku_name_s = ToSimplifiedChinese(dGood_base.item.models[i].name) + sp1;
                        string[] lsArray = LannoVik.common.Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                        sku_img_s = lsArray[0] + sp1;//goods_thumb
                        // The same conversion applies per model.
                        string priceColor = Convert.ToDouble(dGood_base.item.models[i].price_before_discount / 100000.0 * rate).ToString("0.00");
                        sku_origin_price_s = priceColor + sp1;//price
                        // For example, a model with price_before_discount 5000000 and price
                        // 4000000 at rate 4.61 gets an origin price of 230.50 and a sale price of
                        // 184.40.
                        string priceColor1 = Convert.ToDouble(dGood_base.item.models[i].price / 100000.0 * rate).ToString("0.00");
                        sku_price_s = priceColor1 + sp1;//promote_price
                        sku_stock_s = dGood_base.item.models[i].stock + sp1;//stock
                        sku_barcode_s = "--" + sp1;
                        sku_skuid_s = "1";
                        skuString = skuString + sku_props_s + sku_value_s + sku_name_s + sku_img_s + sku_price_s + sku_origin_price_s + sku_stock_s + sku_barcode_s + sku_skuid_s + sp;
                    }
                }
                else
                {
                    // With no models, one record uses the item-level prices and stock, and "--" as
                    // the name.
                    sku_props_s = "--" + sp1;//pid:value_id
                    sku_value_s = "图片色" + sp1;//name:value_name
                    sku_name_s = "--" + sp1;
                    string[] lsArray = LannoVik.common.Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                    sku_img_s = lsArray[0] + sp1;//goods_thumb
                    string priceColor = Convert.ToDouble(dGood_base.item.price_before_discount / 100000.0 * rate).ToString("0.00");
                    sku_origin_price_s = priceColor + sp1;//price
                    string priceColor1 = Convert.ToDouble(dGood_base.item.price / 100000.0 * rate).ToString("0.00");
                    sku_price_s = priceColor1 + sp1;//promote_price
                    sku_stock_s = dGood_base.item.stock + sp1;//stock

                    sku_barcode_s = "--" + sp1;
                    sku_skuid_s = "1";
                    skuString = skuString + sku_props_s + sku_value_s + sku_name_s + sku_img_s + sku_price_s + sku_origin_price_s + sku_stock_s + sku_barcode_s + sku_skuid_s + sp;
                }

                // The record string ends with *M*-*FG2*, because each record is closed by the
                // separator rather than only separated from the next.
                dic.Add("商品SKU图构造", skuString);
            }
            return dic;
        }

        /// <summary>
        /// Converts traditional Chinese to simplified through VB StrConv with locale 0 (Windows only;
        /// elsewhere through Helper.FanToJian).
        /// </summary>
        public static string ToSimplifiedChinese(string strTraditional)

        {

            string strSimple = Environment.OSVersion.Platform == PlatformID.Win32NT ? Microsoft.VisualBasic.Strings.StrConv(strTraditional, Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 0) : LannoVik.common.Helper.FanToJian(strTraditional);

            return strSimple;

        }

        #endregion

    }
}
