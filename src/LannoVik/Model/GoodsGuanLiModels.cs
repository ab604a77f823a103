using System.Collections.Generic;

namespace LannoVik.Model.MoGuJie
{
    /// <summary>
    /// 店铺商品（批量管理商品、限时折扣的商品格子）
    /// </summary>
    public class GoodsDataItem
    {
        public string itemId { get; set; }
        public string title { get; set; }
        public string image { get; set; }
        public string price { get; set; }
        public string stock { get; set; }
        /// <summary>商品的规格ID（加入折扣活动时用）</summary>
        public List<string> variations { get; set; } = new List<string>();
    }

    /// <summary>
    /// shopee 商品列表（items/get）
    /// </summary>
    public class shopeegoodslist
    {
        public class Rootobject
        {
            public string request_id { get; set; }
            public Item[] items { get; set; }
        }

        public class Item
        {
            public long item_id { get; set; }
        }
    }

    /// <summary>
    /// shopee 商品详情（item/get）
    /// </summary>
    public class shopeegoodsdetail
    {
        public class Rootobject
        {
            public Item item { get; set; }
        }

        public class Item
        {
            public long item_id { get; set; }
            public string name { get; set; }
            public float price { get; set; }
            public int stock { get; set; }
            public string status { get; set; }
            public string[] images { get; set; }
            public long discount_id { get; set; }
            public Variation[] variations { get; set; }
        }

        public class Variation
        {
            public long variation_id { get; set; }
        }
    }

    /// <summary>
    /// 限时折扣商品筛选
    /// </summary>
    public class xianshizhekoumodel3
    {
        public string discountType { get; set; }
    }
}

namespace LannoVik.Model.GoodsGuanLi
{
    /// <summary>
    /// 小店商品（xiaodian.item.onsale.get）
    /// </summary>
    public class Model_items
    {
        public string item_name { get; set; }
    }

    /// <summary>
    /// 小店商品列表返回
    /// </summary>
    public class Back_Guanli
    {
        public Status status { get; set; }
        public Result result { get; set; }

        public class Status
        {
            public string status_code { get; set; }
            public string status_reason { get; set; }
        }

        public class Result
        {
            public List<Model_items> items { get; set; }
        }
    }
}

namespace LannoVik.Model.Shopee
{
    /// <summary>
    /// shopee 店铺商品
    /// </summary>
    public class spgoods
    {
        public string goodstitle { get; set; }
        public string goodsprice { get; set; }
        public string goodsid { get; set; }
        public string goodsurl { get; set; }
    }
}

namespace LannoVik.Model.Shopee.discount
{
    /// <summary>
    /// shopee 折扣活动列表（discounts/get）
    /// </summary>
    public class Rootobject
    {
        public Discount[] discount { get; set; }

        public class Discount
        {
            public long discount_id { get; set; }
            public string discount_name { get; set; }
            public int end_time { get; set; }
        }
    }
}

namespace LannoVik.Model.Shopee.discountdetail
{
    /// <summary>
    /// shopee 折扣活动详情（discount/detail）
    /// </summary>
    public class Rootobject
    {
        public Item[] items { get; set; }

        public class Item
        {
            public long item_id { get; set; }
        }
    }
}

namespace LannoVik.Model.Attr
{
    /// <summary>
    /// 下拉框选项（值/显示文字）
    /// </summary>
    public class AttrModel2
    {
        public string value_id { get; set; }
        public string value_name { get; set; }
    }
}
