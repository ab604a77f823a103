using System.Collections.Generic;

namespace LannoVik.Model
{
    /// <summary>
    /// 店铺信息（Dp_Info 表的一行）
    /// </summary>
    public class Dp_Model
    {
        public string Dp_id { get; set; }
        public string Dp_no { get; set; }
        public string ShouQuan_state { get; set; }
        public string save_time { get; set; }
        public string cookie { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
    }

    /// <summary>
    /// shopee 类目（item/categories/get）
    /// </summary>
    public class GetCategriisModel
    {
        public Category[] categories { get; set; } = new Category[0];
        public string request_id { get; set; }

        public class Category
        {
            public int parent_id { get; set; }
            public int category_id { get; set; }
            public string category_name { get; set; }
            public bool has_children { get; set; }
        }
    }

    /// <summary>
    /// 类目接口返回
    /// </summary>
    public class CategoryReturn
    {
        public CategoryData data { get; set; }

        public class CategoryData
        {
            public List<Child> child { get; set; }
        }

        public class Child
        {
            public string cat_id { get; set; }
            public string cat_name { get; set; }
            public int is_have_child { get; set; }
        }
    }

    /// <summary>
    /// 子类目接口返回
    /// </summary>
    public class MoGuJie_ChildFenLei
    {
        public class Child_Fenlei
        {
            public Result result { get; set; }
        }

        public class Result
        {
            public List<Data> data { get; set; }
            public List<object> childList { get; set; }
        }

        public class Data
        {
            public string name { get; set; }
            public string categoryId { get; set; }
        }
    }
}

namespace LannoVik.Model.MoGuJie
{
    /// <summary>
    /// 分类接口返回
    /// </summary>
    public class MoGuJiefenLei
    {
        public Status status { get; set; }

        public class Status
        {
            public string status_reason { get; set; }
        }
    }

    /// <summary>
    /// AccessToken 校验返回
    /// </summary>
    public class MoGuJie_returnAccessToken
    {
        public Status status { get; set; }

        public class Status
        {
            public string msg { get; set; }
        }
    }
}

namespace LannoVik.Model.MoGuJie.shopee
{
    /// <summary>
    /// shopee 店铺信息（shop/get）
    /// </summary>
    public class Rootobject
    {
        public long shop_id { get; set; }
        public string shop_name { get; set; }
        public string status { get; set; }
    }
}

namespace LannoVik.Model.Shopee
{
    /// <summary>
    /// shopee 店铺信息（shop/get）
    /// </summary>
    public class ShopinformationModel
    {
        public long shop_id { get; set; }
        public string shop_name { get; set; }
        public string country { get; set; }
        public string status { get; set; }
        public string error { get; set; }
        public string msg { get; set; }
    }

    /// <summary>
    /// shopee 类目属性（item/attributes/get）
    /// </summary>
    public class GetAttrModel
    {
        public Attribute[] attributes { get; set; }
        public string request_id { get; set; }

        public class Attribute
        {
            public long attribute_id { get; set; }
            public string attribute_name { get; set; }
            public bool is_mandatory { get; set; }
            public string attribute_type { get; set; }
            public string input_type { get; set; }
            public string[] options { get; set; }
        }
    }
}

namespace JD.Model.JD.YunShouquan
{
    /// <summary>
    /// 云端店铺授权记录
    /// </summary>
    public class yun_model
    {
        public string submit { get; set; }
        public string usertoken { get; set; }
        public string shopid { get; set; }
        public string shopname { get; set; }
        public string atoken { get; set; }
        public string rtoken { get; set; }
        public string app_opendate { get; set; }
        public string app_expiration { get; set; }
        public string bangding { get; set; }
        public string dataupdate_date { get; set; }
        public int origin { get; set; }
        public string appid { get; set; }
        public string cookie { get; set; }
    }
}
