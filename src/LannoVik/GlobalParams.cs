using System.Collections.Generic;

namespace LannoVik
{
    /// <summary>
    /// 全局参数（版本信息、账号状态、开通信息）
    /// </summary>
    public static class GlobalParams
    {
        /// <summary>版本参数：0 版本号，1 软件ID，2 服务器地址，3 服务器路径 …（来自设置 banben，以 | 分隔）</summary>
        public static string[] banben_Array = new string[40];
        public static string usertoken = "";
        public static string softtype = "";
        public static string yearVip = "";
        public static string isyear = "";
        public static string bdtype = "";
        public static string mac = "";
        public static string shopid = "";
        public static string shopname = "";
        public static string state = "";
        public static string KeFu_QQ = "";
        public static string zizhu_kaitong = "";
        public static string zizhu_shiyong = "";
        public static string DateLine = "";
        public static string OverTime = "";
        public static string kaitong_shichang = "";
        public static string goodsnum = "";
        public static string allownum = "";
        public static int isBanjiaFabu = 0;
        public static List<string> list_Canshu_array = new List<string>();
        public static Dictionary<string, string> dic_YanseTu = new Dictionary<string, string>();
    }
}
