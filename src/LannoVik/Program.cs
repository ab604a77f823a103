using System;
using System.IO;
using System.Windows.Forms;
using LannoVik.common;

namespace LannoVik
{
    public static class Program
    {
        /// <summary>群控模式下的更新地址</summary>
        public static string s1 = "";
        /// <summary>群控模式下的提交数据</summary>
        public static string s2 = "";

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            LoadParams();
            Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\goods");
            SQLiteHelper.CreateDataBase();

            BingFm fm = new BingFm();
            fm.bing_url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "binding.php";
            fm.medalid = GlobalParams.banben_Array[1];
            fm.Usertoken = GlobalParams.usertoken;
            fm.StartPosition = FormStartPosition.CenterScreen;
            Application.Run(fm);
        }

        /// <summary>
        /// 从设置读取全局参数
        /// </summary>
        public static void LoadParams()
        {
            string[] banben = Helper.GetValue("banben").Split('|');
            Array.Resize(ref banben, Math.Max(banben.Length, 40));
            for (int i = 0; i < banben.Length; i++)
                banben[i] = banben[i] ?? "";
            GlobalParams.banben_Array = banben;
            GlobalParams.usertoken = Helper.GetValue("usertoken");
            GlobalParams.KeFu_QQ = Helper.GetValue("KeFu_QQ");
            GlobalParams.zizhu_kaitong = Helper.GetValue("zizhu_kaitong");
            GlobalParams.zizhu_shiyong = Helper.GetValue("zizhu_shiyong");
        }

        /// <summary>
        /// 写日志
        /// </summary>
        public static void WriteLog(string title, string content)
        {
            try
            {
                File.AppendAllText(Path.Combine(Directory.GetCurrentDirectory(), "log.txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + title + "\r\n" + content + "\r\n");
            }
            catch (Exception) { }
        }
    }
}
