namespace LannoVik.Model.Shopee.shopeefabugoodsinfo
{
    /// <summary>
    /// shopee 发布商品返回（item/add）
    /// </summary>
    public class Rootobject
    {
        public long item_id { get; set; }
        public Item item { get; set; }
        public string msg { get; set; }
        public string error { get; set; }

        public class Item
        {
            public float price { get; set; }
            public Variation[] variations { get; set; }
        }

        public class Variation
        {
            public long variation_id { get; set; }
        }
    }
}

namespace LannoVik.Model.Shopee.splogistics
{
    /// <summary>
    /// shopee 物流渠道（logistics/channel/get）
    /// </summary>
    public class Rootobject
    {
        public Logistic[] logistics { get; set; }

        public class Logistic
        {
            public int logistic_id { get; set; }
            public string logistic_name { get; set; }
            public bool enabled { get; set; }
            public Weight_Limits weight_limits { get; set; }
        }

        public class Weight_Limits
        {
            public float item_max_weight { get; set; }
        }
    }
}

namespace LannoVik.Model.Shopee.attrtbutes
{
    /// <summary>
    /// shopee 类目属性（item/attributes/get）
    /// </summary>
    public class Rootobject
    {
        public Attribute[] attributes { get; set; }

        public class Attribute
        {
            public long attribute_id { get; set; }
            public string attribute_name { get; set; }
        }
    }
}

namespace TaoBaoModel
{
    using System.Collections.Generic;

    /// <summary>
    /// 淘宝发布页数据（仅供旧的淘宝发布方法编译，发布到 shopee 不用）
    /// </summary>
    public class PageDataCls
    {
        public List<UIControl> SmartMatch(string title, bool exact) { return new List<UIControl>(); }
        public UIControl SmartMatchByID(string id, bool exact) { return null; }
        public List<ColorDef> GetColorDef(string color) { return new List<ColorDef>(); }
        public Dictionary<string, UIControl> GetSizeDef(string size) { return new Dictionary<string, UIControl>(); }
        public List<Option> GetOtherDef(string value) { return new List<Option>(); }
        public List<Option> GetSku_SizeDef(string size) { return new List<Option>(); }
    }

    public class UIControl
    {
        public string ID { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public List<UIControl> Items { get; set; }
        public List<Option> Options { get; set; }
        public List<SkuSetting> Sku_Headers { get; set; }
    }

    public class ColorDef
    {
        public string Value { get; set; }
        public string Text { get; set; }
    }

    public class Option
    {
        public string Value { get; set; }
        public string Text { get; set; }
    }

    public class SkuSetting
    {
        public string Id { get; set; }
        public string Text { get; set; }
    }
}
