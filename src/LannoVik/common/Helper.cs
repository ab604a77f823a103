using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LannoVik.Model;

namespace LannoVik.common
{
    /// <summary>
    /// 通用帮助类（设置读写、时间、机器信息、进程、字符串截取）
    /// </summary>
    public partial class Helper
    {
        /// <summary>分隔符：行与行之间</summary>
        public static string split_str1 = "*M*-*FG2*";
        /// <summary>分隔符：字段与字段之间</summary>
        public static string split_str2 = "*M*-*FG3*";

        private static readonly object config_lock = new object();
        private static Configuration config;

        /// <summary>
        /// 程序配置文件（LannoVik.exe.config 的 appSettings）
        /// </summary>
        private static Configuration Config
        {
            get
            {
                if (config == null)
                {
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = typeof(Helper).Assembly.Location + ".config";
                    config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                }
                return config;
            }
        }

        /// <summary>
        /// 读取设置，没有的键返回空字符串
        /// </summary>
        public static string GetValue(string key)
        {
            lock (config_lock)
            {
                KeyValueConfigurationElement e = Config.AppSettings.Settings[key];
                return e == null || e.Value == null ? "" : e.Value;
            }
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        public static void SaveValue(string key, string value)
        {
            lock (config_lock)
            {
                KeyValueConfigurationCollection settings = Config.AppSettings.Settings;
                if (settings[key] == null)
                    settings.Add(key, value ?? "");
                else
                    settings[key].Value = value ?? "";
                Config.Save(ConfigurationSaveMode.Modified);
            }
        }

        /// <summary>
        /// 当前Unix时间戳（秒）
        /// </summary>
        public static string GetTimeStamp()
        {
            return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
        }

        /// <summary>
        /// 时间戳（秒）转本地时间字符串
        /// </summary>
        public static string ShiJianChuoZhuanHuan(double timestamp)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestamp).ToLocalTime();
            return dt.ToString("yyyy/MM/dd HH:mm:ss");
        }

        /// <summary>
        /// 文件大小，文件不存在返回0
        /// </summary>
        public static long GetFileSize(string path)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                return fi.Exists ? fi.Length : 0;
            }
            catch (Exception) { return 0; }
        }

        /// <summary>
        /// 标签在容器中居中时的X坐标
        /// </summary>
        public static int GetlblX(int lblWidth, int width)
        {
            return (width - lblWidth) / 2;
        }

        /// <summary>
        /// CPU标识
        /// </summary>
        public static string Get_CPUID()
        {
            try
            {
                foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
                {
                    if (line.StartsWith("model name") || line.StartsWith("cpu model") || line.StartsWith("Processor"))
                        return new string(line.Split(':')[1].Where(char.IsLetterOrDigit).ToArray());
                }
            }
            catch (Exception) { }
            return Environment.ProcessorCount + Environment.OSVersion.Platform.ToString();
        }

        /// <summary>
        /// 硬盘（系统）序列号
        /// </summary>
        public static string GetHardDiskID()
        {
            foreach (string f in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
            {
                try { if (File.Exists(f)) return File.ReadAllText(f).Trim(); } catch (Exception) { }
            }
            return Environment.MachineName;
        }

        /// <summary>
        /// 磁盘总空间（GB），找不到盘符时取系统盘
        /// </summary>
        public static long GetHardDiskSpace(string str_HardDiskName)
        {
            try
            {
                string root = str_HardDiskName + ":\\";
                DriveInfo drive = DriveInfo.GetDrives().FirstOrDefault(d => d.Name.Equals(root, StringComparison.OrdinalIgnoreCase))
                    ?? new DriveInfo(Path.GetPathRoot(Environment.SystemDirectory.Length > 0 ? Environment.SystemDirectory : "/"));
                return drive.TotalSize / (1024 * 1024 * 1024);
            }
            catch (Exception) { return 0; }
        }

        /// <summary>
        /// 结束指定名称的进程
        /// </summary>
        public static void KillProcess(string processName)
        {
            foreach (Process p in Process.GetProcessesByName(processName))
            {
                try { p.Kill(); } catch (Exception) { }
            }
        }

        /// <summary>
        /// 用默认浏览器打开网址
        /// </summary>
        public static void Open_Moren_url(string url)
        {
            try { Process.Start(url); }
            catch (Exception)
            {
                try { Process.Start("xdg-open", url); } catch (Exception) { }
            }
        }

        /// <summary>
        /// 启动外部程序
        /// </summary>
        public static void StartProc(string exePath, string arguments)
        {
            Process.Start(new ProcessStartInfo(exePath, arguments) { UseShellExecute = false });
        }

        /// <summary>
        /// 开通提示（限制版本）
        /// </summary>
        public static void TiShiShengTu_Show()
        {
            Fm_KaiTong fm = new Fm_KaiTong();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.ShowDialog();
        }

        /// <summary>
        /// 新增店铺记录（Dp_Info）
        /// </summary>
        public static void Ins_Dp(Dp_Model m)
        {
            string sql = "insert into Dp_Info(Dp_id,Dp_no,ShouQuan_state,save_time,cookie,access_token,refresh_token) values(@Dp_id,@Dp_no,@ShouQuan_state,@save_time,@cookie,@access_token,@refresh_token);select last_insert_rowid();";
            SQLiteHelper.ExecuteSql(sql, Dp_Paras(m), GetValue("Dp_DbName"));
        }

        /// <summary>
        /// 更新店铺记录（按 Dp_id）
        /// </summary>
        public static void Update_Dp(Dp_Model m)
        {
            string sql = "update Dp_Info set Dp_no=@Dp_no,ShouQuan_state=@ShouQuan_state,save_time=@save_time,cookie=@cookie,access_token=@access_token,refresh_token=@refresh_token where Dp_id=@Dp_id";
            SQLiteHelper.ExecuteSql(sql, Dp_Paras(m), GetValue("Dp_DbName"));
        }

        private static List<SQLiteParameter> Dp_Paras(Dp_Model m)
        {
            // 店铺名在授权时已把单引号写成两个，这里按参数保存原名
            return new List<SQLiteParameter>
            {
                new SQLiteParameter("@Dp_id", m.Dp_id),
                new SQLiteParameter("@Dp_no", (m.Dp_no ?? "").Replace("''", "'")),
                new SQLiteParameter("@ShouQuan_state", m.ShouQuan_state),
                new SQLiteParameter("@save_time", m.save_time),
                new SQLiteParameter("@cookie", m.cookie ?? ""),
                new SQLiteParameter("@access_token", m.access_token ?? ""),
                new SQLiteParameter("@refresh_token", m.refresh_token ?? ""),
            };
        }

        /// <summary>
        /// 清除浏览器Cookie（重新授权前）
        /// </summary>
        public static void DelCookie()
        {
            CefSharp.Cef.GetGlobalCookieManager().VisitAllCookies(new DelCookieVisitor());
        }

        private class DelCookieVisitor : CefSharp.ICookieVisitor
        {
            public bool Visit(CefSharp.Cookie cookie, int count, int total, ref bool deleteCookie)
            {
                deleteCookie = true;
                return true;
            }

            public void Dispose() { }
        }

        /// <summary>
        /// 打开店铺授权窗口
        /// </summary>
        public static void OpenShouQuan()
        {
            ShouQuan fm = new ShouQuan();
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.Show();
        }

        /// <summary>
        /// 是否含有汉字
        /// </summary>
        public static bool HasChinese(string str)
        {
            return !string.IsNullOrEmpty(str) && System.Text.RegularExpressions.Regex.IsMatch(str, "[\u4e00-\u9fa5]");
        }

        /// <summary>
        /// 正则提取汉字：type 1 取第一段连续汉字，其他取全部汉字
        /// </summary>
        public static string zhengZe_zhongwen(string str, int type)
        {
            System.Text.RegularExpressions.MatchCollection ms = System.Text.RegularExpressions.Regex.Matches(str ?? "", "[\u4e00-\u9fa5]+");
            if (ms.Count == 0) return "";
            return type == 1 ? ms[0].Value : string.Concat(ms.Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value));
        }

        /// <summary>
        /// 按字符串分隔；removeEndEmptyEntries 为 true 时去掉空白项（如采集的 SKU 行末的换行）
        /// </summary>
        public static string[] splitSpecial(string str, string splitStr, bool removeEndEmptyEntries = false)
        {
            if (str == null) return new string[0];
            string[] a = str.Split(new[] { splitStr }, StringSplitOptions.None);
            return removeEndEmptyEntries ? a.Where(x => x.Trim() != "").ToArray() : a;
        }

        /// <summary>
        /// 取两个字符串中间的内容，前后加上 addBefore/addAfter；找不到返回空
        /// </summary>
        /// <param name="index">取第几个（从1开始）</param>
        /// <param name="mode">保留</param>
        public static string GetZhongjianStr(string str, string leftstr, string rightstr, string addBefore = "", string addAfter = "", int index = 1, int mode = 1)
        {
            List<string> list = PTTools.BaseTools.str_FindStr(str, leftstr, rightstr, index <= 1 ? 1 : 0);
            if (list.Count < index || list.Count == 0) return "";
            return addBefore + list[Math.Max(index, 1) - 1] + addAfter;
        }

        /// <summary>
        /// 查找 startStr 与 strEnd 之间的内容（同 BaseTools.str_FindStr）
        /// </summary>
        public static List<string> str_FindStr(string source, string startStr, string strEnd, int mode = 0, bool iscontainStart = false, bool iscontainEnd = false, bool ispositive = false, string addBefore = "", string addAfter = "", string removeStr = "", string replaceWith = "")
        {
            return PTTools.BaseTools.str_FindStr(source, startStr, strEnd, mode, iscontainStart, iscontainEnd, ispositive, addBefore, addAfter, removeStr, replaceWith);
        }

        /// <summary>
        /// 去掉HTML标签
        /// </summary>
        public static string RemoveHTMLTag(string html)
        {
            return PTTools.BaseTools.RemoveHTMLTag(html);
        }

        /// <summary>
        /// 取服务器令牌（采集接口用）
        /// </summary>
        public static string GetTokenAndCookie(string type = "")
        {
            return MoGuJieHelper.GetTokenAndCookie();
        }

        /// <summary>
        /// 小店图片上传（网络图片）：返回接口的JSON
        /// </summary>
        public static string UpLoadPic_MoGujIe(string url, string name, int type)
        {
            return UpLoad_XiaoDian("url=" + System.Web.HttpUtility.UrlEncode(url) + "&name=" + System.Web.HttpUtility.UrlEncode(name) + "&type=" + type);
        }

        /// <summary>
        /// 小店图片上传（webp 已换成 jpg 的网络图片）
        /// </summary>
        public static string UpLoadPicture_Webp(string url, string name, int type)
        {
            return UpLoadPic_MoGujIe(url, name, type);
        }

        /// <summary>
        /// 小店图片上传（裁剪后上传）
        /// </summary>
        public static string UpLoadPicture_Uri_Caijian_MoGuJie(string url, string name, int type)
        {
            return UpLoadPic_MoGujIe(url, name, type);
        }

        /// <summary>
        /// 小店图片上传（本地图片，base64）
        /// </summary>
        public static string UpLoadPicture_MoGuJie(string localPath, int type)
        {
            string base64 = GetBase64FromImage(System.Drawing.Image.FromFile(localPath));
            return UpLoad_XiaoDian("thumb=" + System.Web.HttpUtility.UrlEncode("data:image/jpg;base64," + base64) + "&type=" + type);
        }

        private static string UpLoad_XiaoDian(string param)
        {
            try { return HttpHelper.HttpPost("https://api.vdian.com/media/upload?access_token=" + GetValue("access_token"), param, "utf-8"); }
            catch (Exception ex) { return "{\"success\":false,\"msg\":\"" + ex.Message.Replace("\"", "'") + "\"}"; }
        }

        /// <summary>
        /// 图片转base64（不带前缀）
        /// </summary>
        public static string GetBase64FromImage(System.Drawing.Image img)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
