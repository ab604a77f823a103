// Stand-in for the vendor's licence/account server (binding.php, gengxin2.php, gengxin2utf8.php, getcode.php,
// removelist.php, addgoodslog.php, the cloud shop record). It always refuses: every request gets state 0 with a
// message, and the trial counter (goodsNum) is at its limit, so no licence, trial, binding or token passes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace VendorServer
{
    public class RefusingServer
    {
        public const string Refusal = "{\"state\":0,\"msg\":\"授权服务器拒绝：该账号未开通或授权无效\",\"goodsNum\":6,\"data\":\"\"}";
        private readonly HttpListener listener = new HttpListener();
        /// <summary>Each request as "path?query body", for tests.</summary>
        public readonly List<string> Requests = new List<string>();

        public void Start(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Stop(); }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                string body;
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                lock (Requests) Requests.Add(ctx.Request.Url.PathAndQuery + " " + body);
                byte[] data = Encoding.UTF8.GetBytes(Refusal);
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = data.Length;
                ctx.Response.OutputStream.Write(data, 0, data.Length);
                ctx.Response.Close();
            }
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:18080/";
            new RefusingServer().Start(prefix);
            Console.WriteLine("vendor stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
