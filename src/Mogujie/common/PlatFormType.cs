namespace Mogujie.common
{
    /// <summary>
    /// 商品来源平台
    /// </summary>
    public static class PlatFormType
    {
        /// <summary>
        /// 按采集链接取来源平台名称，认不出时返回空
        /// </summary>
        public static string GetOld_url(string url)
        {
            url = (url ?? "").ToLower();
            if (url.Contains("tmall.com")) return "天猫";
            if (url.Contains("taobao.com")) return "淘宝";
            if (url.Contains("1688.com")) return "1688";
            if (url.Contains("jd.com")) return "京东";
            if (url.Contains("yangkeduo.com") || url.Contains("pinduoduo.com")) return "拼多多";
            if (url.Contains("mogujie.com")) return "蘑菇街";
            if (url.Contains("weidian.com")) return "微店";
            if (url.Contains("vvic.com")) return "搜款网";
            if (url.Contains("kaola.com")) return "考拉";
            if (url.Contains("shopee")) return "虾皮";
            return "";
        }
    }
}
