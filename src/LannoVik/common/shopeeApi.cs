using System.Linq;

namespace LannoVik.common
{
    /// <summary>
    /// shopee 接口签名
    /// </summary>
    public static class shopeeApi
    {
        /// <summary>
        /// HMAC-SHA256 签名（小写十六进制）
        /// </summary>
        public static string sha256_HMAC(string message, string key)
        {
            return DianPuGuanLi.sha256_HMAC(message, key);
        }

        /// <summary>
        /// 店铺第一个启用的物流渠道ID（取不到时为空）
        /// </summary>
        public static string GetYunFeiMoBanFirst(string shop_id)
        {
            try
            {
                var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<LannoVik.Model.Shopee.splogistics.Rootobject>(issue_Goods.getlogistics(shop_id));
                var first = obj.logistics.FirstOrDefault(l => l.enabled);
                return first == null ? "" : first.logistic_id.ToString();
            }
            catch (System.Exception) { return ""; }
        }
    }
}
