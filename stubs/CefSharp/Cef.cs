// Stand-in for the CefSharp embedded Chromium browser (not served for Linux): the shared types of the
// CefSharp namespace that the project's code uses - browser settings, event arguments, the pop-up
// handler interface, back/forward, and a global cookie manager over the cookies that every
// ChromiumWebBrowser stand-in received. There is no Chromium behind it: it runs no script and renders nothing.
using System;
using System.Collections.Generic;
using System.Net;
using CefSharp.WinForms;

namespace CefSharp
{
    public enum CefState { Default, Enabled, Disabled }

    /// <summary>Kept for the caller; the stand-in has no file access or same-origin rules to switch.</summary>
    public class BrowserSettings
    {
        public CefState FileAccessFromFileUrls { get; set; }
        public CefState UniversalAccessFromFileUrls { get; set; }
        public CefState WebSecurity { get; set; }
    }

    public class AddressChangedEventArgs : EventArgs
    {
        public AddressChangedEventArgs(string address) { Address = address; }
        public string Address { get; }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(string url, int httpStatusCode) { Url = url; HttpStatusCode = httpStatusCode; }
        public string Url { get; }
        /// <summary>The HTTP status of the page; 0 when no answer came (bad address, host unreachable).</summary>
        public int HttpStatusCode { get; }
    }

    public interface IWebBrowser
    {
        string Address { get; }
        void Load(string url);
    }

    /// <summary>
    /// Browser life-span callbacks. OnBeforePopup returns true to cancel the pop-up window (a handler that
    /// keeps pop-ups in the same browser calls browserControl.Load(targetUrl) and returns true). The
    /// stand-in runs no script, so it never opens a pop-up itself; it calls OnAfterCreated when its handle
    /// is first created and DoClose then OnBeforeClose when it is disposed.
    /// </summary>
    public interface ILifeSpanHandler
    {
        bool OnBeforePopup(IWebBrowser browserControl, string targetUrl, out IWebBrowser newBrowser);
        void OnAfterCreated(IWebBrowser browserControl);
        bool DoClose(IWebBrowser browserControl);
        void OnBeforeClose(IWebBrowser browserControl);
    }

    public class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Domain { get; set; }
        public string Path { get; set; }
    }

    public interface ICookieVisitor : IDisposable
    {
        /// <summary>Return false to stop visiting; set deleteCookie to remove the cookie from the store.</summary>
        bool Visit(Cookie cookie, int count, int total, ref bool deleteCookie);
    }

    public interface ICookieManager
    {
        bool VisitAllCookies(ICookieVisitor visitor);
    }

    public static class Cef
    {
        /// <summary>The one cookie store shared by every ChromiumWebBrowser request.</summary>
        internal static readonly CookieContainer Cookies = new CookieContainer();
        // CookieContainer cannot list its cookies on net48, so the addresses fetched are remembered and asked for.
        private static readonly List<Uri> fetched = new List<Uri>();

        internal static void Remember(Uri address)
        {
            var key = new Uri(address.GetLeftPart(UriPartial.Path));
            lock (fetched) if (!fetched.Contains(key)) fetched.Add(key);
        }

        public static ICookieManager GetGlobalCookieManager() => new CookieManager();

        private sealed class CookieManager : ICookieManager
        {
            /// <summary>Visits the cookies synchronously, on the caller's thread, then disposes the visitor.</summary>
            public bool VisitAllCookies(ICookieVisitor visitor)
            {
                if (visitor == null) return false;
                var all = new List<System.Net.Cookie>();
                var seen = new HashSet<string>();
                Uri[] addresses;
                lock (fetched) addresses = fetched.ToArray();
                foreach (var address in addresses)
                    foreach (System.Net.Cookie c in Cookies.GetCookies(address))
                        if (!c.Expired && seen.Add(c.Name + "\n" + c.Domain + "\n" + c.Path)) all.Add(c);
                try
                {
                    for (int i = 0; i < all.Count; i++)
                    {
                        var c = all[i];
                        bool delete = false;
                        bool more = visitor.Visit(new Cookie { Name = c.Name, Value = c.Value, Domain = c.Domain, Path = c.Path },
                                                  i, all.Count, ref delete);
                        if (delete) c.Expired = true;
                        if (!more) break;
                    }
                }
                finally { visitor.Dispose(); }
                return true;
            }
        }
    }

    public static class WebBrowserExtensions
    {
        public static void Back(this IWebBrowser browser) => (browser as ChromiumWebBrowser)?.Go(-1);
        public static void Forward(this IWebBrowser browser) => (browser as ChromiumWebBrowser)?.Go(+1);
    }
}
