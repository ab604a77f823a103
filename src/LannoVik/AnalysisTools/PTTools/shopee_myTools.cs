/*
 * Turns a product-detail JSON response into a dictionary of named string fields for the shared
 * I_PtTools interface; the other interface members throw NotImplementedException. Get_ItemInfo
 * deserializes the text into the nested XiapiItemModel classes and reads only the item node,
 * adding title, description, price, main images, detail image, colour, size and a packed SKU table
 * in that order. List entries are joined with "*M*-*FG2*" and the parts of one entry with
 * "*M*-*FG3*". The main-image key must be added before the colour, detail-image and SKU steps,
 * because each of them reads dic["商品主图"] back. Dictionary.Add throws on a duplicate key, so each
 * key is added once per call.
 */
using LannoVik.common;
using Newtonsoft.Json;
using PTTools;
using PTTools.Model;
using System;
using System.Collections.Generic;

namespace LannoVik.AnalysisTools.PTTools
{
    /// <summary>
    /// Implements I_PtTools by inheriting K3CommonTools; Get_ItemInfo is the only member here with
    /// a body.
    /// </summary>
    public class shopee_myTools : K3CommonTools, I_PtTools
    {
        public Dictionary<string, string> Get_Brands(string CategoryID)
        {
            throw new NotImplementedException();
        }

        public Category_List Get_Category()
        {
            throw new NotImplementedException();
        }

        public Category_List Get_Category(string cateID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Expects GoodPageStr to hold JSON shaped like XiapiItemModel. When the item node is null,
        /// the dictionary comes back empty.
        /// </summary>
        public Dictionary<string, string> Get_ItemInfo(string GoodPageStr, int Sku0, int IsGoodId_Code, int IsColor_SkuPic)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Newtonsoft maps JSON properties onto the lower-case property names below by name, so
            // a property renamed in the model stops being filled.
            XiapiItemModel xim = JsonConvert.DeserializeObject<XiapiItemModel>(GoodPageStr);
            if (xim.item != null)
            {
                // Only single quotes are stripped from the title; double quotes stay.
                dic.Add("商品标题", xim.item.name.Replace("'", ""));
                // Colons become full-width colons and double quotes are dropped before
                // UnicodeReplace runs, so neither character survives into the description field.
                dic.Add("商品描述", BaseTools.UnicodeReplace(xim.item.description.Replace(":", "：").Replace("\"", "")));
                string goodPrice = "";
                // A single price uses item.price rather than either bound, so that field must also
                // carry the scaled value when min equals max.
                if (xim.item.price_max == xim.item.price_min)
                {
                    // Prices are integers scaled by 100000: a price of 2550000 gives 25.5, then 25.5 *
                    // 1.6616 formats as "42.37".
                    goodPrice = Convert.ToDouble(xim.item.price / 100000.0 * 1.6616).ToString("0.00");//转换为马币
                }
                else
                {
                    // The same conversion applies to each bound. The two formatted values
                    // are joined with "-" to give a "min-max" range.
                    string m_goodPrice1 = Convert.ToDouble(xim.item.price_min / 100000.0 * 1.6616).ToString("0.00");
                    // Example: price_min 1000000 and price_max 2000000 give 16.616 and 33.232,
                    // which produce the field "16.62-33.23".
                    string m_goodPrice2 = Convert.ToDouble(xim.item.price_max / 100000.0 * 1.6616).ToString("0.00");
                    goodPrice = m_goodPrice1 + "-" + m_goodPrice2;
                }
                dic.Add("商品价格", goodPrice);
                // Each image id is prefixed with the fixed file host. Ids "a" and "b" yield
                // "<host>a*M*-*FG2*<host>b".
                if (xim.item.images.Length > 0)
                {
                    string goodPic = "";
                    foreach (string images in xim.item.images)
                    {
                        if (goodPic != "")
                            goodPic += "*M*-*FG2*" + "https://s-cf-tw.shopeesz.com/file/" + images;
                        else
                            goodPic = "https://s-cf-tw.shopeesz.com/file/" + images;
                    }
                    dic.Add("商品主图", goodPic);
                }
                // The detail-image field holds only the first main image.
                string[] goodPicArray = Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                dic.Add("商品详情图", goodPicArray[0]);//备用

                //获取商品颜色
                if (xim.item.models.Length > 0)//商品颜色没值或者Model里面有值
                {
                    string[] Model0 = xim.item.models[0].name.Split(',');
                    if (Model0.Length > 1)//图片色没有的情况下，Model就有“颜色，尺码”两个值
                    {
                        #region 商品颜色处理
                        // IsColor is not reset at the start of each model, so its value carries
                        // over from the previous iteration until the comparison loop runs again.
                        bool IsColor = false;
                        string goodColor = "";
                        string[] goodPicArrays = Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                        // Builds a list of distinct colours. Each colour is paired with the first
                        // main image, not with an image of its own. Example: models "Red,S",
                        // "Red,M", "Blue,S" give "Red*M*-*FG3*p0*M*-*FG2*Blue*M*-*FG3*p0", where
                        // p0 is the first main image.
                        for (int i = 0; i < xim.item.models.Length; i++)//循环Model，保证total数量与指定数量一致
                        {
                            string[] m_Model0 = xim.item.models[i].name.Split(',');
                            string[] goodColorArray = Helper.splitSpecial(goodColor, "*M*-*FG2*", true);
                            if (goodColorArray.Length != 0)
                            {
                                for (int b = 0; b < goodColorArray.Length; b++)//Model里颜色名称跟商品颜色名称比较
                                {
                                    // Only the colour part before "*M*-*FG3*" is compared. A match
                                    // sets IsColor to false and stops the scan, so a colour is
                                    // appended only when no stored colour equals it.
                                    string[] goodColorValue = Helper.splitSpecial(goodColorArray[b], "*M*-*FG3*", true);
                                    if (m_Model0[0] != goodColorValue[0])//如果颜色名称不一致，标记为True
                                    {
                                        IsColor = true;
                                    }
                                    else
                                    {
                                        IsColor = false;//一致，就标记为Flase
                                        break;
                                    }
                                }
                            }
                            else//先确保不为空
                            {
                                if (goodColor != "")
                                    goodColor += "*M*-*FG2*" + m_Model0[0] + "*M*-*FG3*" + goodPicArrays[0];
                                else
                                    goodColor = m_Model0[0] + "*M*-*FG3*" + goodPicArrays[0];
                            }

                            // Appends the current model's colour when the scan found no stored
                            // entry with the same name.
                            if (IsColor)//如果标记为True，反向赋值
                            {
                                if (goodColor != "")
                                    goodColor += "*M*-*FG2*" + m_Model0[0] + "*M*-*FG3*" + goodPicArrays[0];
                                else
                                    goodColor = m_Model0[0] + "*M*-*FG3*" + goodPicArrays[0];
                            }
                        }
                        dic.Add("商品颜色", goodColor);
                        #endregion

                        #region 商品尺码处理
                        string m_goodColor = Helper.splitSpecial(goodColor, "*M*-*FG2*", true)[0];
                        // This is the name of the first colour collected, the text before the
                        // first "*M*-*FG3*" in the whole colour string.
                        string m_goodColor2 = Helper.splitSpecial(goodColor, "*M*-*FG3*", true)[0];
                        string newModelSize = "";
                        string newModelColor = "";
                        // Sizes are taken only from models of the first colour. A size equal to
                        // the one just added is skipped. Example: "Red,S", "Red,M", "Blue,S",
                        // "Red,M" give "S*M*-*FG2*M".
                        for (int i = 0; i < xim.item.models.Length; i++)//将Models里不符合商品颜色的颜色过滤掉
                        {
                            string[] _Model0 = xim.item.models[i].name.Split(',');
                            // Only the immediately previous size is compared, so a size that
                            // returns after a different one is added again.
                            if (_Model0[1] != newModelColor && _Model0[0] == m_goodColor2)
                            {
                                newModelColor = _Model0[1];
                                if (newModelSize != "")
                                    newModelSize += "*M*-*FG2*" + newModelColor;
                                else
                                    newModelSize = newModelColor;
                            }
                        }
                        dic.Add("商品尺码", newModelSize);
                        #endregion
                    }
                    else//如果Model只有尺码或长度
                    {
                        string Model0Size = "";
                        // With no comma in the first model name, every model name is taken whole
                        // as a size, in model order and without removing duplicates.
                        for (int i = 0; i < xim.item.models.Length; i++)//循环Model，保证total数量与指定数量一致
                        {
                            if (Model0Size == "")
                            {
                                Model0Size = xim.item.models[i].name;
                            }
                            else
                            {
                                Model0Size += "*M*-*FG2*" + xim.item.models[i].name;
                            }
                        }
                        string[] goodPicArrays = Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                        // The colour field is the fixed label 图片色 paired with the first main
                        // image.
                        string modelColor = "图片色" + "*M*-*FG3*" + goodPicArrays[0];
                        dic.Add("商品颜色", modelColor);
                        dic.Add("商品尺码", Model0Size);
                    }

                }
                else
                {
                    // With no models at all, the colour is the fixed label with the first main
                    // image, and the size is stored as an empty string.
                    string[] goodPicArrays = Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                    string modelColor = "图片色" + "*M*-*FG3*" + goodPicArrays[0];
                    dic.Add("商品颜色", modelColor);
                    dic.Add("商品尺码", "");
                }

                #region 商品SKU图构造
                // Builds one SKU row per model, or one row for the whole item when there are no
                // models. Within a row the fields are: placeholder, colour, size, image, price,
                // original price, stock, limit, flag. Each field ends with "*M*-*FG3*", and each
                // row ends with "*M*-*FG2*".
                string goodSkuPicStr = "";//构造的SKU图
                string skuColor = "";//SKU图颜色
                string skuGoodColor = "";//商品主图
                string skuSize = "";//SKU图尺码
                string m_skuPic = "";//预留
                string m_skuPicPrice1 = "";
                string m_skuPicPrice2 = "";
                string Default_skuGoodNum = "";
                string Control_num = "";
                string skuFlag = "";
                // These are the same separators used for the list fields above: the first ends a
                // row and the second ends a field.
                string m_ChangeMarket = "*M*-*FG2*";
                string m_Trans10_12 = "*M*-*FG3*";
                if (xim.item.models.Length > 0)
                {
                    for (int i = 0; i < xim.item.models.Length; i++)
                    {
                        // The first field of each row is always the "--" placeholder.
                        m_skuPic = "--" + m_Trans10_12;//预留空值

                        string[] skuModel = xim.item.models[i].name.Split(',');
                        // "colour,size" names split into both fields. A name with no comma keeps
                        // the fixed label as the colour and uses the whole name as the size.
                        if (skuModel.Length > 1)//颜色,尺码
                        {
                            skuColor = skuModel[0] + m_Trans10_12;
                            skuSize = skuModel[1] + m_Trans10_12;
                        }
                        else if (skuModel.Length == 0)
                        {
                            skuColor = "图片色" + m_Trans10_12;
                            skuSize = "--" + m_Trans10_12;
                        }
                        else
                        {
                            skuColor = "图片色" + m_Trans10_12;
                            skuSize = skuModel[0] + m_Trans10_12;
                        }
                        // Every row's image field is the first main image, whatever the model's
                        // colour.
                        string m_goodOutColor = Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true)[0];
                        skuGoodColor = m_goodOutColor + m_Trans10_12;

                        // Prices convert the same way as the item price.
                        string goodPrice1 = Convert.ToDouble(xim.item.models[i].price_before_discount / 100000.0 * 1.6616).ToString("0.00");
                        m_skuPicPrice1 = goodPrice1 + m_Trans10_12;//商品原价
                        string goodPrice2 = Convert.ToDouble(xim.item.models[i].price / 100000.0 * 1.6616).ToString("0.00");
                        m_skuPicPrice2 = goodPrice2 + m_Trans10_12;//商品价格
                        // Stock is written as the model's integer stock count.
                        Default_skuGoodNum = xim.item.models[i].stock + m_Trans10_12;
                        Control_num = "--" + m_Trans10_12;
                        // The flag field is always "1" and is the only field without a trailing
                        // "*M*-*FG3*".
                        skuFlag = "1";
                        // Price comes before original price in the row, although the original
                        // price was computed first.
                        goodSkuPicStr = goodSkuPicStr +
                            m_skuPic +
                            skuColor +
                            skuSize +
                            skuGoodColor +
                            m_skuPicPrice2 +
                            m_skuPicPrice1 +
                            Default_skuGoodNum +
                            Control_num +
                            skuFlag +
                            m_ChangeMarket;
                    }
                }
                else
                {
                    // The single-row case takes its prices and stock from the item itself and uses
                    // the placeholder "--" for the size.
                    m_skuPic = "--" + m_Trans10_12;
                    skuColor = "图片色" + m_Trans10_12;//颜色
                    skuSize = "--" + m_Trans10_12;
                    string[] skuPicArrays = Helper.splitSpecial(dic["商品主图"], "*M*-*FG2*", true);
                    skuGoodColor = skuPicArrays[0] + m_Trans10_12;

                    string goodPrice1 = Convert.ToDouble(xim.item.price_before_discount / 100000.0 * 1.6616).ToString("0.00");
                    m_skuPicPrice1 = goodPrice1 + m_Trans10_12;
                    string goodPrice2 = Convert.ToDouble(xim.item.price / 100000.0 * 1.6616).ToString("0.00");
                    m_skuPicPrice2 = goodPrice2 + m_Trans10_12;
                    Default_skuGoodNum = xim.item.stock + m_Trans10_12;
                    Control_num = "--" + m_Trans10_12;
                    skuFlag = "1";
                    goodSkuPicStr = goodSkuPicStr + m_skuPic + skuColor + skuSize + skuGoodColor + m_skuPicPrice2 + m_skuPicPrice1 + Default_skuGoodNum + Control_num + skuFlag + m_ChangeMarket;
                }
                // The finished value is the rows joined end to end, each already ending in
                // "*M*-*FG2*".
                dic.Add("商品SKU图构造", goodSkuPicStr);
                #endregion
            }
            return dic;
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
        /// Mirrors the JSON response. Get_ItemInfo reads only item.name, description, price,
        /// price_min, price_max, price_before_discount, images, stock and models, and from each
        /// model only name, price, price_before_discount and stock.
        /// </summary>
        public class XiapiItemModel
        {
            public Item item { get; set; }
            public class Item
            {
                public int itemid { get; set; }
                public object welcome_package_info { get; set; }
                public bool liked { get; set; }
                public object recommendation_info { get; set; }
                public object bundle_deal_info { get; set; }
                public long price_max_before_discount { get; set; }
                /// <summary>
                /// The price fields are long integers scaled by 100000, which Get_ItemInfo divides
                /// back out before multiplying by 1.6616.
                /// </summary>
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
                /// <summary>
                /// These are image ids rather than full addresses; Get_ItemInfo adds the host
                /// prefix.
                /// </summary>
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
                /// <summary>
                /// Each model's name holds "colour,size" or a single size. Its price,
                /// price_before_discount and stock fill one SKU row.
                /// </summary>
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
            /// One purchasable variant of the item. Its prices use the same 100000 scale as the
            /// item prices.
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
            /// These top-level response fields are deserialized but Get_ItemInfo does not read
            /// them.
            /// </summary>
            public string version { get; set; }
            public object data { get; set; }
            public object error_msg { get; set; }
            public object error { get; set; }
        }

    }
}
