using System.Collections.Generic;

namespace LannoVik.Model.MoGuJie
{
    /// <summary>
    /// 微店商品详情接口返回（只含采集读取的字段）
    /// </summary>
    public class weidiancommonModel
    {
        public Result result { get; set; }

        public class Result
        {
            public Default_Model default_model { get; set; }
        }

        public class Default_Model
        {
            public Sku_Properties sku_properties { get; set; }
            public Item_Info item_info { get; set; }
        }

        public class Sku_Properties
        {
            /// <summary>
            /// 有多个SKU时不为空（SKU内容从页面文本中截取）
            /// </summary>
            public object sku { get; set; }
            public List<Attr_List> attr_list { get; set; }
        }

        public class Attr_List
        {
            public string attr_title { get; set; }
            public List<Attr_Values> attr_values { get; set; }
        }

        public class Attr_Values
        {
            public string attr_value { get; set; }
            public string img { get; set; }
        }

        public class Item_Info
        {
            public List<string> imgs { get; set; }
            public string origin_price { get; set; }
            public string special_price { get; set; }
            public string stock { get; set; }
            public string item_name { get; set; }
            public string item_id { get; set; }
            public string bg_category_id { get; set; }
        }
    }

    /// <summary>
    /// 微店商品描述接口返回
    /// </summary>
    public class weidianitem_detail
    {
        public Result result { get; set; }

        public class Result
        {
            public Item_Detail item_detail { get; set; }
        }

        public class Item_Detail
        {
            public List<Desc_Content> desc_content { get; set; }
        }

        public class Desc_Content
        {
            public string text { get; set; }
            public string url { get; set; }
        }
    }
}
