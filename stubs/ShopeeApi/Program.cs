// Stand-in for the Shopee Partner API v1 (https://partner.shopeemobile.com/api/v1/...): the console entry point.
// Usage: mono ShopeeApi.exe [prefix] [data file] [sites address]; prefix defaults to http://127.0.0.1:18081/ and the
// data file to shopee_data.json beside the exe; image/upload fetches outside hosts' images through the sites address
// when one is given. It prints one line when listening and runs until killed.
using System;
using System.IO;
using System.Threading;

namespace ShopeeApi
{
    public static class Program
    {
        public const string DefaultPrefix = "http://127.0.0.1:18081/";

        public static int Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : DefaultPrefix;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "shopee_data.json");
            var server = new ShopeeServer(data) { SitesHost = args.Length > 2 ? args[2] : null };
            server.Start(prefix);
            Console.WriteLine("Shopee API v1 stand-in listening on " + server.Prefix + " (partner_id " + server.PartnerId + ")");
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
