namespace PTTools
{
    /// <summary>
    /// 淘宝商品页解析：淘宝与天猫商品页同一套标记和价格接口（detailskip.taobao.com），沿用 TianMaoTools
    /// </summary>
    public class TaobaoTools : TianMaoTools
    {
    }
}
