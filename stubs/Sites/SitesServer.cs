// Stand-in for the outside sites that the code calls by fixed address (marketplace pages and APIs, the
// product-copy services). The program's SitesHost setting sends a request for http(s)://<host>/<path>?<query> to
// <prefix><host>/<path>?<query>. It answers only from a folder that a try or a test fills:
//   <folder>/<host>/<path>/<text>  the reply when the URL-decoded query or request body holds <text>
//                                  (the longest such text wins)
//   <folder>/<host>/<path>/_       the reply otherwise
// A reply file is sent as its bytes are, with no charset named; anything else answers 404 with an empty body.
// Usage: mono Sites.exe [prefix] [folder]; prefix defaults to http://127.0.0.1:18082/, folder to "sites".
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Sites
{
    public class SitesServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;

        public SitesServer(string folder) { this.folder = folder; }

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
                ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string body;
            using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            string texts = WebUtility.UrlDecode(ctx.Request.Url.Query) + "\n" + WebUtility.UrlDecode(body);
            string dir = Path.Combine(folder, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/'));
            string file = !Directory.Exists(dir) ? null : Directory.GetFiles(dir).Select(Path.GetFileName)
                .Where(n => n == "_" || texts.Contains(n)).OrderBy(n => n == "_").ThenByDescending(n => n.Length).FirstOrDefault();
            byte[] data = file == null ? new byte[0] : File.ReadAllBytes(Path.Combine(dir, file));
            ctx.Response.StatusCode = file == null ? 404 : 200;
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:18082/";
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "sites");
            new SitesServer(folder).Start(prefix);
            Console.WriteLine("sites stand-in listening on " + prefix + ", answering from " + folder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
