using System;
using System.IO;
using System.Net;
using System.Text;

namespace LannoVik.common
{
    /// <summary>
    /// HTTP请求帮助类
    /// </summary>
    public static class HttpHelper
    {
        static HttpHelper()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            ServicePointManager.DefaultConnectionLimit = 64;
        }

        /// <summary>
        /// GET请求，query为查询字符串（可为空）
        /// </summary>
        public static string HttpGet(string url, string query)
        {
            string full = string.IsNullOrEmpty(query) ? url : url + (url.Contains("?") ? "&" : "?") + query;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(full);
            request.Method = "GET";
            request.UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/70.0 Safari/537.36";
            return ReadResponse(request, Encoding.UTF8);
        }

        /// <summary>
        /// POST表单，encoding 为 "utf-8" 或 "gbk"
        /// </summary>
        public static string HttpPost(string url, string postData, string encoding)
        {
            Encoding enc = Encoding.GetEncoding(encoding);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] data = enc.GetBytes(postData ?? "");
            request.ContentLength = data.Length;
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
            return ReadResponse(request, enc);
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
        /// shopee 接口POST（JSON，Authorization 为签名）
        /// </summary>
        public static string post_shopee(string url, string sign, string body)
        {
            return HttpPostshopp(url, "post", body, "", sign, "");
        }

        /// <summary>
        /// shopee 接口请求：body 为JSON，authorization 为签名，cookie/referer 为空时不发送
        /// </summary>
        public static string HttpPostshopp(string url, string method, string body, string cookie, string authorization, string referer)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ShopeeUrl(url));
            request.Method = method.ToUpper();
            request.ContentType = "application/json";
            request.Headers["Authorization"] = authorization;
            if (!string.IsNullOrEmpty(cookie)) request.Headers["Cookie"] = cookie;
            if (!string.IsNullOrEmpty(referer)) request.Referer = referer;
            byte[] data = Encoding.UTF8.GetBytes(body ?? "");
            request.ContentLength = data.Length;
            using (Stream s = request.GetRequestStream())
                s.Write(data, 0, data.Length);
            return ReadResponse(request, Encoding.UTF8);
        }

        /// <summary>
        /// 读取响应内容（错误响应也读取其内容；响应声明了字符集时按其字符集解码）
        /// </summary>
        private static string ReadResponse(HttpWebRequest request, Encoding enc)
        {
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
            if (response.ContentType != null && response.ContentType.ToLower().Contains("charset="))
            {
                try { enc = Encoding.GetEncoding(response.CharacterSet); } catch (ArgumentException) { }
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), enc))
                return reader.ReadToEnd();
        }
    }
}
