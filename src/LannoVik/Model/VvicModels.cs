namespace LannoVik.Model
{
    /// <summary>
    /// vvic 商品页 _SKUMAP（包成 {"VVIC_data": [...]} 后反序列化）
    /// </summary>
    public class vvicModel
    {
        public Item[] vvic_data { get; set; }

        public class Item
        {
            /// <summary>规格ID，如 id;颜色pid:vid;尺码pid:vid</summary>
            public string skuid { get; set; }
            public string price { get; set; }
            public string discount_price { get; set; }
        }
    }
}
