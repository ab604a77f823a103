using JD.Model.JD.YunShouquan;
using LannoVik;
using LannoVik.common;

namespace JD.common
{
    /// <summary>
    /// 云端店铺授权记录（服务器 shouquan_yun.php）
    /// </summary>
    public static class ShouQuan_yunHelper
    {
        /// <summary>
        /// 新增或更新云端记录，返回服务器应答
        /// </summary>
        public static string AddOrUpdate(yun_model m)
        {
            string url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "shouquan_yun.php";
            string para = "type=save&submit=" + m.submit + "&usertoken=" + m.usertoken + "&shopid=" + m.shopid + "&shopname=" + m.shopname
                + "&atoken=" + m.atoken + "&rtoken=" + m.rtoken + "&app_opendate=" + m.app_opendate + "&app_expiration=" + m.app_expiration
                + "&bangding=" + m.bangding + "&dataupdate_date=" + m.dataupdate_date + "&origin=" + m.origin + "&appid=" + m.appid + "&cookie=" + m.cookie;
            return Post(url, para);
        }

        /// <summary>
        /// 删除云端记录，返回服务器应答
        /// </summary>
        public static string Delete(string shopid)
        {
            string url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "shouquan_yun.php";
            return Post(url, "type=delete&submit=1&usertoken=" + GlobalParams.usertoken + "&shopid=" + shopid + "&appid=" + GlobalParams.banben_Array[1]);
        }

        private static string Post(string url, string para)
        {
            try { return HttpHelper.HttpPost(url, para, "utf-8"); }
            catch (System.Exception ex) { return ex.Message; }
        }
    }
}
