using System.Collections.Generic;

namespace Mogujie.Model.Pdd.jieBangJiLu
{
    /// <summary>
    /// 解绑记录接口返回
    /// </summary>
    public class Rootobject
    {
        public int state { get; set; }
        public string msg { get; set; }
        public List<Removelist> removelist { get; set; }
    }

    /// <summary>
    /// 一条解绑记录
    /// </summary>
    public class Removelist
    {
        public string change_bdtime { get; set; }
    }
}

namespace WeiDian.Model
{
    /// <summary>
    /// 服务器计数/验证接口返回
    /// </summary>
    public class Post_numModel
    {
        public int state { get; set; }
        public string msg { get; set; }
        public int goodsNum { get; set; }
        public string data { get; set; }
    }
}

namespace Mogujie.Model.Pdd.Zyzq_model
{
    /// <summary>
    /// 店铺商品搜索接口返回
    /// </summary>
    public class Rootobject
    {
        public Item[] items { get; set; }
    }

    /// <summary>
    /// 一个商品
    /// </summary>
    public class Item
    {
        public string url { get; set; }
        public string title { get; set; }
    }
}
