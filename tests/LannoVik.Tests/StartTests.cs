using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using LannoVik;
using LannoVik.common;
using Xunit;

namespace LannoVik.Tests
{
    public class StartTests
    {
        public StartTests() { TestEnv.Init(); }

        [Fact]
        public void Start_CreatesKeyedDatabasesWithTheirTables()
        {
            string dir = Directory.GetCurrentDirectory();
            var tables = new Dictionary<string, string>
            {
                { Path.Combine(dir, "Dp.sqlite"), "Dp_Info" },
                { Path.Combine(dir, "Dp_group.sqlite"), "Dp_Group" },
                { Path.Combine(dir, "Mail.sqlite"), "Mail_Info" },
                { Helper.GetValue("dataBaseName"), "goods" },
            };
            Assert.EndsWith(DateTime.Now.ToString("yyyy-MM-dd") + "_商品数据.sqlite", Helper.GetValue("dataBaseName"));
            foreach (var t in tables)
            {
                Assert.True(File.Exists(t.Key.Replace('\\', '/')), t.Key);
                DataTable dt = SQLiteHelper.QueryData("select name from sqlite_master where type='table' and name='" + t.Value + "'", t.Key);
                Assert.Single(dt.Rows);
                // without the key the file cannot be read
                using (var conn = new SQLiteConnection("Data Source=" + t.Key))
                {
                    Assert.ThrowsAny<Exception>(() =>
                    {
                        conn.Open();
                        new SQLiteCommand("select count(*) from sqlite_master", conn).ExecuteScalar();
                    });
                }
            }
        }

        [Fact]
        public void Binding_PostsToVendorAndShowsItsRefusal()
        {
            var fm = new BingFm();
            fm.bing_url = GlobalParams.banben_Array[2] + GlobalParams.banben_Array[3] + "binding.php";
            fm.medalid = GlobalParams.banben_Array[1];
            fm.Usertoken = "u-1";
            fm.Show();
            int before = TestEnv.Vendor.Requests.Count;
            int mains = Application.OpenForms.OfType<Form1>().Count();
            var texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_Bing").PerformClick());
            Assert.Contains(texts, t => t.Contains("授权服务器拒绝"));
            string req = TestEnv.Vendor.Requests.Skip(before).Single();
            Assert.Contains("binding.php", req);
            Assert.Contains("gxtype=0&bdtype=0&bddata=" + Helper.Get_CPUID() + Helper.GetHardDiskID(), req);
            Assert.Contains("usertoken=u-1&appid=10001&submit=1", req);
            Assert.True(fm.Visible);
            Assert.Equal(mains, Application.OpenForms.OfType<Form1>().Count());
            fm.Dispose();
        }

        [Fact]
        public void Form1_ListsTodaysGoods()
        {
            var paras = new List<SQLiteParameter> { new SQLiteParameter("@t", "测试商品标题"), new SQLiteParameter("@p", "12.5") };
            SQLiteHelper.ExecuteSql("insert into goods(goods_titile,goods_price) values(@t,@p);select last_insert_rowid();", paras, Helper.GetValue("dataBaseName"));
            var fm = new Form1();
            fm.Show();
            Application.DoEvents();
            DataTable dt = (DataTable)fm.dgv_goods.DataSource;
            Assert.Contains(dt.Rows.Cast<DataRow>(), r => r["goods_titile"].ToString() == "测试商品标题");
            Assert.Empty(Application.OpenForms.OfType<Fm_XuFei>());
            fm.Dispose();
        }

        [Fact]
        public void Form1_Expired_RenewalIsModalOverIt_AndClosingItEndsTheProgram()
        {
            // closing the main window ends the program (Application.Exit), so it runs in a process of its own,
            // started as BingFm starts it: the main window shown, the message loop running without a main form
            string work = Path.Combine(TestEnv.Dir, "expired");
            Directory.CreateDirectory(work);
            string bin = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
            File.WriteAllText(Path.Combine(work, "run.cs"),
                "using System; using System.Linq; using System.Windows.Forms;\n" +
                "class P { static void Main() {\n" +
                "  LannoVik.Program.LoadParams();\n" +
                "  LannoVik.Form1.Expiration = 1000; LannoVik.Form1.Servertime = 2000;\n" +
                "  var main = new LannoVik.Form1();\n" +
                "  var t = new Timer { Interval = 200 };\n" +
                "  t.Tick += (s, e) => {\n" +
                "    var xf = Application.OpenForms.OfType<LannoVik.Fm_XuFei>().FirstOrDefault(f => f.Visible);\n" +
                "    if (xf == null) return;\n" +
                "    t.Stop();\n" +
                "    Console.WriteLine(\"modal=\" + xf.Modal + \" main=\" + main.Visible + \" expiry=\" + xf.daoqi_str);\n" +
                "    xf.Close();\n" +
                "  };\n" +
                "  t.Start();\n" +
                "  main.Show();\n" +
                "  Application.Run();\n" +
                "  Console.WriteLine(\"ended=\" + main.IsDisposed);\n" +
                "} }\n");
            string exe = Path.Combine(work, "run.exe");
            Process.Start("mcs", "-out:" + exe + " -r:" + Path.Combine(bin, "LannoVik.exe") + " -r:System.Windows.Forms " + Path.Combine(work, "run.cs")).WaitForExit();
            var psi = new ProcessStartInfo("mono", exe) { UseShellExecute = false, WorkingDirectory = Directory.GetCurrentDirectory(), RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            using (Process p = Process.Start(psi))
            {
                var output = p.StandardOutput.ReadToEndAsync();
                bool exited = p.WaitForExit(60000);
                if (!exited) p.Kill();
                Assert.True(exited);
                Assert.Contains("modal=True main=True expiry=1000", output.Result);
                Assert.Contains("ended=True", output.Result);
            }
        }

        [Fact]
        public void XuFei_Renew_OpensTheVendorsPage()
        {
            // a stand-in xdg-open first on PATH records the address it is asked to open
            string bin = Path.Combine(TestEnv.Dir, "fakebin-start"), log = Path.Combine(TestEnv.Dir, "xdg-open-start.log");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + log + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                var fm = new Fm_XuFei { daoqi_str = "1000" };
                fm.Show();
                TestEnv.Find<Button>(fm, "btn_XuFei").PerformClick();
                Assert.True(TestEnv.Pump(() => File.Exists(log) && File.ReadAllText(log).Trim() != ""));
                Assert.Equal("http://shop.example/show.html?itemid=10001", File.ReadAllText(log).Trim());
                fm.Dispose();
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }

        [Fact]
        public void AppInfo_SavesAndLoadsItsFields()
        {
            string file = Path.Combine(Directory.GetCurrentDirectory(), "AppInfo.ast");
            var info = new AppInfo { last_username = "张三", BindLoginName = "seller", BindLonginPwd = "pw" };
            info.dic1["k"] = "v";
            info.Save(file);
            AppInfo back = AppInfo.Load(file);
            Assert.Equal("张三", back.last_username);
            Assert.Equal("seller", back.BindLoginName);
            Assert.Equal("v", back.dic1["k"]);
            Assert.Equal("", AppInfo.Load(file + ".missing").last_username);
        }

        [Fact]
        public void KaiTong_Trial_ShowsVendorRefusal()
        {
            var fm = new Fm_KaiTong();
            fm.Show();
            int before = TestEnv.Vendor.Requests.Count;
            var texts = TestEnv.CloseDialogs(() => TestEnv.Find<Button>(fm, "btn_SY").PerformClick());
            Assert.Contains(texts, t => t.Contains("授权服务器拒绝"));
            string req = TestEnv.Vendor.Requests.Skip(before).Single();
            Assert.Contains("gengxin2utf8.php", req);
            Assert.Contains("gxtype=4&shichang=3&", req);
            fm.Dispose();
        }

        [Fact]
        public void DownFm_DownloadsAndUnpacksTheUpdate_ThenStartsIt()
        {
            string work = Path.Combine(TestEnv.Dir, "update");
            Directory.CreateDirectory(work);
            // the update program the zip carries: it records the argument it was started with
            string src = Path.Combine(work, "m.cs");
            File.WriteAllText(src, "class P{static void Main(string[] a){System.IO.File.WriteAllText(\"started.txt\", a[0]);}}");
            string exe = Path.Combine(work, "m_update7.exe");
            Process.Start("mcs", "-out:" + exe + " " + src).WaitForExit();
            string zip = Path.Combine(TestEnv.Dir, "update.zip");
            using (var z = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                z.CreateEntryFromFile(exe, "m_update7.exe");
                var e = z.CreateEntry("readme.txt");
                using (var w = new StreamWriter(e.Open())) w.Write("新版本");
            }
            File.Delete(exe);
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + (TestEnv.PortBase + 2) + "/");
            http.Start();
            new Thread(() =>
            {
                var ctx = http.GetContext();
                byte[] data = File.ReadAllBytes(zip);
                ctx.Response.ContentLength64 = data.Length;
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
            }) { IsBackground = true }.Start();
            // Down_Fm ends its process with Environment.Exit, so it runs in a process of its own
            string bin = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
            string script = Path.Combine(work, "run.cs");
            File.WriteAllText(script,
                "LoadAssembly(\"System.Windows.Forms\");\n" +
                "LoadAssembly(\"" + Path.Combine(bin, "LannoVik.exe") + "\");\n" +
                "LannoVik.Program.LoadParams();\n" +
                "var fm = new LannoVik.Down_Fm();\n" +
                "fm.Url = \"http://127.0.0.1:" + (TestEnv.PortBase + 2) + "/update.zip\"; fm.SavePath = \"" + work + "\"; fm.FileName = \"update.zip\"; fm.Rj_id = \"7\";\n" +
                "System.Windows.Forms.Application.Run(fm);\n");
            var psi = new ProcessStartInfo("csharp", script) { UseShellExecute = false, WorkingDirectory = work };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            using (Process p = Process.Start(psi))
            {
                bool exited = p.WaitForExit(60000);
                if (!exited) p.Kill();
                http.Stop();
                Assert.True(exited);
                Assert.Equal(0, p.ExitCode);
            }
            Assert.Equal("新版本", File.ReadAllText(Path.Combine(work, "readme.txt")));
            Assert.False(File.Exists(Path.Combine(work, "update.zip")));
            Assert.True(TestEnv.Pump(() => File.Exists(Path.Combine(work, "started.txt")), 10000));
            Assert.Equal("100", File.ReadAllText(Path.Combine(work, "started.txt")));
        }
    }
}
