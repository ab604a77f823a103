using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace LannoVik.common
{
    /// <summary>
    /// HTTP请求帮助类
    /// </summary>
    public static class HttpHelper
    {
        private const string UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0 Safari/537.36";

        static HttpHelper()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            ServicePointManager.DefaultConnectionLimit = 64;
        }

        /// <summary>
        /// GET请求，query为查询字符串（可为空）；encoding 为空时按响应或页面声明的字符集解码；连不上时返回空
        /// </summary>
        public static string HttpGet(string url, string query = "", string encoding = "", string cookie = "", string referer = "")
        {
            string full = string.IsNullOrEmpty(query) ? url : url + (url.Contains("?") ? "&" : "?") + query;
            try { return Request(full, "GET", null, encoding, null, cookie, referer, null, null); }
            catch (Exception) { return ""; }
        }

        /// <summary>
        /// POST表单，encoding 为 "utf-8" 或 "gbk"；可带 Cookie、Referer、Host 及其他请求头；连不上时返回空
        /// </summary>
        public static string HttpPost(string url, string postData, string encoding, string cookie = "", string referer = "", string host = "", Dictionary<string, string> headers = null)
        {
            try { return Request(url, "POST", postData, encoding, "application/x-www-form-urlencoded", cookie, referer, host, headers); }
            catch (Exception) { return ""; }
        }

        /// <summary>
        /// 指定请求方式提交表单（带 Cookie）；连不上时返回空
        /// </summary>
        public static string HttpPost22(string url, string method, string postData, string contentType, string cookie, string referer)
        {
            try { return Request(url, method.ToUpper(), postData, "utf-8", string.IsNullOrEmpty(contentType) ? "application/x-www-form-urlencoded; charset=UTF-8" : contentType, cookie, referer, null, null); }
            catch (Exception) { return ""; }
        }

        /// <summary>
        /// 下载页面（失败返回空字符串）
        /// </summary>
        public static string GetWebClient(string url, string encoding)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.UserAgent] = UserAgent;
                    return Encoding.GetEncoding(encoding).GetString(client.DownloadData(SiteUrl(url)));
                }
            }
            catch (Exception) { return ""; }
        }

        /// <summary>
        /// shopee 接口地址：设置 ShopeeApiHost 不为空时，请求发往该地址（签名仍按原地址计算）
        /// </summary>
        public static string ShopeeUrl(string url)
        {
            const string shopee_host = "https://partner.shopeemobile.com";
            string host = Helper.GetValue("ShopeeApiHost");
            if (!string.IsNullOrEmpty(host) && url.StartsWith(shopee_host))
                return host.TrimEnd('/') + url.Substring(shopee_host.Length);
            return url;
        }

        /// <summary>
        /// 外站地址：设置 SitesHost 不为空时，主机不是本机的请求发往该地址，原主机、路径和查询放在新路径里
        /// （如 https://item.taobao.com/item.htm?id=1 发往 http://127.0.0.1:18082/item.taobao.com/item.htm?id=1）
        /// </summary>
        public static string SiteUrl(string url)
        {
            string sites = Helper.GetValue("SitesHost");
            Uri u;
            if (string.IsNullOrEmpty(sites) || !Uri.TryCreate(url, UriKind.Absolute, out u) || !u.Scheme.StartsWith("http") || u.IsLoopback)
                return url;
            return sites.TrimEnd('/') + "/" + u.Host + u.PathAndQuery;
        }

        /// <summary>
        /// shopee 接口POST（JSON，Authorization 为签名）
        /// </summary>
        public static string post_shopee(string url, string sign, string body)
        {
            return HttpPostshopp(url, "post", body, "", sign, "");
        }

        /// <summary>
        /// shopee 接口请求：body 为JSON，authorization 为签名
        /// </summary>
        public static string HttpPostshopp(string url, string method, string body, string contentType, string authorization, string referer)
        {
            Dictionary<string, string> headers = new Dictionary<string, string> { { "Authorization", authorization } };
            return Request(ShopeeUrl(url), method.ToUpper(), body, "utf-8", string.IsNullOrEmpty(contentType) ? "application/json" : contentType, null, referer, null, headers);
        }

        private static string Request(string url, string method, string body, string encoding, string contentType, string cookie, string referer, string host, Dictionary<string, string> headers)
        {
            string to = SiteUrl(url);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(to);
            request.Method = method;
            request.UserAgent = UserAgent;
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            if (!string.IsNullOrEmpty(cookie)) request.Headers["Cookie"] = cookie;
            if (!string.IsNullOrEmpty(referer)) request.Referer = referer;
            // 发往外站替身时原主机已在路径里，不再改 Host 头
            if (!string.IsNullOrEmpty(host) && to == url) request.Host = host;
            if (headers != null)
                foreach (KeyValuePair<string, string> h in headers) request.Headers[h.Key] = h.Value;
            Encoding enc = string.IsNullOrEmpty(encoding) ? null : Encoding.GetEncoding(encoding);
            if (body != null)
            {
                request.ContentType = contentType;
                byte[] data = (enc ?? Encoding.UTF8).GetBytes(body);
                request.ContentLength = data.Length;
                using (Stream s = request.GetRequestStream())
                    s.Write(data, 0, data.Length);
            }
            return ReadResponse(request, enc);
        }

        /// <summary>
        /// 读取响应内容（错误响应也读取其内容）：响应声明了字符集时按其字符集，
        /// 否则按给定编码，未给定时按页面 meta 声明的字符集（默认 utf-8）
        /// </summary>
        private static string ReadResponse(HttpWebRequest request, Encoding enc)
        {
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
            byte[] bytes;
            string contentType;
            using (response)
            using (MemoryStream ms = new MemoryStream())
            {
                contentType = response.ContentType;
                response.GetResponseStream().CopyTo(ms);
                bytes = ms.ToArray();
            }
            Match m = Regex.Match(contentType ?? "", @"charset\s*=\s*[""']?([\w.:-]+)", RegexOptions.IgnoreCase);
            if (!m.Success && enc == null)
                m = Regex.Match(Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 4096)), @"charset\s*=\s*[""']?([\w.:-]+)", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                try { enc = Encoding.GetEncoding(m.Groups[1].Value); } catch (ArgumentException) { }
            }
            return (enc ?? Encoding.UTF8).GetString(bytes);
        }
    }
}
