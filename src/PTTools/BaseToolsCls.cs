/*
 * Provides helpers that the tool classes inherit: saving a remote image to a file, empty default
 * results for two interface methods, and a general HTTP request method. DownloadPicture and
 * OpenUrl both pass the address through HttpHelper.SiteUrl before creating the request. OpenUrl
 * shares one static CookieContainer across every instance and call, so cookies set by one response
 * are sent with later requests that ask for cookies.
 */
using System;
using System.Collections.Generic;
using System.Net;

using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Data.OleDb;

namespace PTTools
{
    public class BaseToolsCls
    {
        /// <summary>
        /// Shared by all instances: OpenUrl adds every response's cookies here, and requests made
        /// with useCookie set send them back.
        /// </summary>
        public static CookieContainer container = new CookieContainer();
        #region 下载远程图片保存至本地
        /// <summary>
        /// 获取远程图片保存至本地
        /// </summary>
        /// <param name="PicPath">图片在网上的绝对路径</param>
        /// <param name="SavePath">本地要保存的绝对路径</param>
        /// <returns></returns>
        public bool DownloadPicture(string PicPath, string SavePath)
        {
            // Copies the response to SavePath in 512-byte chunks, creating or overwriting the
            // file, and returns true. Any exception, from the request or from the file write,
            // makes it return false.
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(LannoVik.common.HttpHelper.SiteUrl(PicPath));
                request.Method = "Get";
                request.ContentType = "image/jpeg";
                response = (HttpWebResponse)request.GetResponse();
                using (Stream resStream = response.GetResponseStream())
                {
                    FileStream stream = new FileStream(SavePath, FileMode.Create, FileAccess.Write);
                    byte[] buffer = new byte[512];
                    int i = 0;
                    while ((i = resStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        stream.Write(buffer, 0, i);
                    }
                    stream.Close();
                    stream.Dispose();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
        #region 接口默认实现
        /// <summary>
        /// 按商品ID采集（平台未提供时返回空）
        /// </summary>
        public Dictionary<string, string> Get_ItemInfoByGoodID(string GoodID)
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// 平台类目（平台未提供时返回空）
        /// </summary>
        public Model.Category_List Get_Category()
        {
            return new Model.Category_List();
        }
        #endregion
        #region 网页工具类
        /// <summary>
        /// Returns the response body decoded with encodeing. On any failure it returns the
        /// exception message instead, so callers always get a string and cannot tell an error from
        /// page text by type.
        /// </summary>
        public string OpenUrl(string url, string Method, string postData, bool useCookie, Dictionary<string, string> Heards,Encoding encodeing)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            try
            {
                request = (HttpWebRequest)HttpWebRequest.Create(LannoVik.common.HttpHelper.SiteUrl(url));
                request.Method = Method;

                // Referer, Host, User-Agent, Accept and Content-Type are matched
                // case-insensitively and set through their properties, because HttpWebRequest
                // refuses them in Headers.Add; every other key goes into Headers.
                if (Heards != null)
                    foreach (string key in Heards.Keys)
                    {
                        if (key.ToLower() == "referer")
                        {
                            request.Referer = Heards[key];
                            continue;
                        }
                        else if (key.ToLower() == "host")
                        {
                            request.Host = Heards[key];
                            continue;
                        }
                        else if (key.ToLower() == "user-agent")
                        {
                            request.UserAgent = Heards[key];
                            continue;
                        }
                        else if (key.ToLower() == "accept")
                        {
                            request.Accept = Heards[key];
                            continue;
                        }
                        else if (key.ToLower() == "content-type")
                        {
                            request.ContentType = Heards[key];
                            continue;
                        }
                        request.Headers.Add(key, Heards[key]);

                    }

                // These two lines run after the caller's headers, so any Content-Type or
                // User-Agent passed in Heards is overwritten.
                request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
                request.UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/45.0.2454.101 Safari/537.36";
                request.AllowAutoRedirect = true;
                if (useCookie)
                {
                    request.CookieContainer = container;
                }

                request.KeepAlive = true;
                // The body is always encoded as UTF-8, whatever encodeing is given; encodeing
                // applies only to reading the reply.
                if (postData != null && postData != "")
                {
                    System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                    byte[] bytes = encoding.GetBytes(postData);
                    request.ContentLength = bytes.Length;
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(bytes, 0, bytes.Length);
                    }
                }
                response = (HttpWebResponse)request.GetResponse();

                string result = string.Empty;
                using (Stream resStream = response.GetResponseStream())
                {
                    // Response cookies are added to the shared container even when useCookie is
                    // false.
                    container.Add(response.Cookies);
                    StreamReader reader = new StreamReader(resStream, encodeing);
                    result = reader.ReadToEnd();
                }
                return result;
            }
            catch (Exception e)
            {
                (e as WebException)?.Response?.Close();
                string result = e.Message;
                return result;
            }

        }
        #endregion
    }
}
