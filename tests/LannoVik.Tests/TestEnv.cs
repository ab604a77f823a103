using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LannoVik;
using LannoVik.common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LannoVik.Tests
{
    /// <summary>
    /// One working folder, the vendor stand-in, the Shopee stand-in and the sites stand-in for the whole run, set up as
    /// Program.Main does. Each test starts with the sites stand-in's folder empty (every outside request answers 404).
    /// </summary>
    public static class TestEnv
    {
        /// <summary>Ports from LANNOVIK_TEST_PORT_BASE (default 18180): vendor +0, Shopee +1, sites +3, pages made for the tests +2 and up.</summary>
        public static readonly int PortBase = int.TryParse(Environment.GetEnvironmentVariable("LANNOVIK_TEST_PORT_BASE"), out int b) ? b : 18180;
        public static readonly string VendorPrefix = "http://127.0.0.1:" + PortBase + "/";
        public static readonly string ShopeePrefix = "http://127.0.0.1:" + (PortBase + 1) + "/";
        public static readonly string SitesPrefix = "http://127.0.0.1:" + (PortBase + 3) + "/";
        public static VendorServer.RefusingServer Vendor;
        public static ShopeeApi.ShopeeServer Shopee;
        public static string Dir;
        public static string SitesDir;
        private static bool ready;

        public static void Init()
        {
            if (SitesDir != null && Directory.Exists(SitesDir)) Directory.Delete(SitesDir, true);
            if (ready) return;
            ready = true;
            Dir = Path.Combine(Path.GetTempPath(), "lannovik-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Directory.SetCurrentDirectory(Dir);
            Vendor = new VendorServer.RefusingServer();
            Vendor.Start(VendorPrefix);
            string bin = Path.GetDirectoryName(typeof(TestEnv).Assembly.Location);
            Shopee = new ShopeeApi.ShopeeServer(Path.Combine(bin, "shopee_data.json")) { SitesHost = SitesPrefix };
            Shopee.Start(ShopeePrefix);
            SitesDir = Path.Combine(Dir, "sites");
            new Sites.SitesServer(SitesDir).Start(SitesPrefix);
            string[] banben = Helper.GetValue("banben").Split('|');
            banben[2] = VendorPrefix;
            Helper.SaveValue("banben", string.Join("|", banben));
            Helper.SaveValue("ShopeeApiHost", ShopeePrefix);
            Helper.SaveValue("SitesHost", SitesPrefix);
            Program.LoadParams();
            Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\goods");
            SQLiteHelper.CreateDataBase();
        }

        /// <summary>The sites stand-in answers a request for the URL's host and path, whose query or body holds text, with reply.</summary>
        public static void Site(string url, string reply, string text = "_", string encoding = "utf-8")
        {
            Uri u = new Uri(url);
            string dir = Path.Combine(SitesDir, u.Host + Uri.UnescapeDataString(u.AbsolutePath));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, text), System.Text.Encoding.GetEncoding(encoding).GetBytes(reply));
        }

        /// <summary>
        /// Runs an action that may open message boxes or modal dialogs; each one is closed and its text recorded.
        /// </summary>
        /// <param name="handle">returns true for a dialog it handles itself (left open)</param>
        /// <param name="answer">the button a message box is answered with</param>
        public static List<string> CloseDialogs(Action action, Func<Form, bool> handle = null, DialogResult answer = DialogResult.Cancel)
        {
            var texts = new List<string>();
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (before.Contains(f) || !f.Modal) continue;
                    if (handle != null && handle(f)) continue;
                    texts.Add(DialogText(f));
                    if (answer == DialogResult.Cancel) f.Close();
                    else f.DialogResult = answer;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>The caption and every text a dialog holds (a message box keeps its message in a field).</summary>
        public static string DialogText(Form f)
        {
            var parts = new List<string> { f.Text };
            for (Type t = f.GetType(); t != null && t != typeof(Form); t = t.BaseType)
                foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (fi.FieldType == typeof(string) && fi.GetValue(f) is string s && s != "") parts.Add(s);
            foreach (Control c in f.Controls) parts.Add(c.Text);
            return string.Join(" ", parts);
        }

        /// <summary>Lets the message loop run until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> until, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until()) return true;
                Thread.Sleep(20);
            }
            return until();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            Application.DoEvents();
        }
    }
}
