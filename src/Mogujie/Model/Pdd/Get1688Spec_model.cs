namespace Mogujie.Model.Pdd.Get1688Spec_model
{
    /// <summary>
    /// 1688商品规格JSON（{"skuProps":[...]}）
    /// </summary>
    public class Rootobject
    {
        public Skuprop[] skuProps { get; set; }
    }

    /// <summary>
    /// 一个规格（颜色、尺码）
    /// </summary>
    public class Skuprop
    {
        public Value[] value { get; set; }
    }

    /// <summary>
    /// 规格值：名称和图片
    /// </summary>
    public class Value
    {
        public string name { get; set; }
        public string imageUrl { get; set; }
    }
}
