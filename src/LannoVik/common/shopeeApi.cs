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
    }
}
