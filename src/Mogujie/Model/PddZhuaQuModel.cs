namespace Mogujie.Model.Pdd.PddZhuaQuModel
{
    /// <summary>
    /// 拼多多商品页 window.rawData（只含采集读取的字段）
    /// </summary>
    public class Rootobject
    {
        public Store store { get; set; }
    }

    public class Store
    {
        public Initdataobj initDataObj { get; set; }
    }

    public class Initdataobj
    {
        public Goods goods { get; set; }
    }

    /// <summary>
    /// 商品
    /// </summary>
    public class Goods
    {
        public string catID { get; set; }
        public string goodsID { get; set; }
        public string goodsName { get; set; }
        public string goodsDesc { get; set; }
        public string[] topGallery { get; set; }
        public string[] viewImageData { get; set; }
        public Detailgallery[] detailGallery { get; set; }
        public string minGroupPrice { get; set; }
        public string minNormalPrice { get; set; }
        public string minTotalGroupPrice { get; set; }
        public Goodsproperty[] goodsProperty { get; set; }
        public Sku[] skus { get; set; }
    }

    /// <summary>
    /// 详情图
    /// </summary>
    public class Detailgallery
    {
        public string url { get; set; }
    }

    /// <summary>
    /// 商品属性
    /// </summary>
    public class Goodsproperty
    {
        public string key { get; set; }
        public string[] values { get; set; }
    }

    /// <summary>
    /// 规格
    /// </summary>
    public class Sku
    {
        public string skuID { get; set; }
        public string thumbUrl { get; set; }
        public string groupPrice { get; set; }
        public string normalPrice { get; set; }
        public string quantity { get; set; }
        public Spec[] specs { get; set; }
    }

    public class Spec
    {
        public string spec_key { get; set; }
        public string spec_value { get; set; }
    }
}
