// Stand-in for the CefSharp embedded Chromium browser (not served for Linux): ChromiumWebBrowser is a
// plain Control that fetches its address with an HTTP GET (following redirects, cookies kept in the store
// that Cef.GetGlobalCookieManager() visits), keeps a back/forward history, and raises AddressChanged and
// then FrameLoadEnd on the UI thread. It runs no script and renders nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly object sync = new object();
        private readonly List<string> history = new List<string>();
        private int position = -1;
        private int generation;
        private bool started, created;

        /// <summary>The address is loaded when the control's handle is created, or earlier by Load.</summary>
        public ChromiumWebBrowser(string address) { Address = address; }

        public string Address { get; private set; }
        public BrowserSettings BrowserSettings { get; set; } = new BrowserSettings();
        public ILifeSpanHandler LifeSpanHandler { get; set; }

        public event EventHandler<AddressChangedEventArgs> AddressChanged;
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public void Load(string url) => Navigate(url, false);

        internal void Go(int delta)
        {
            string url;
            lock (sync)
            {
                int target = position + delta;
                if (target < 0 || target >= history.Count) return;
                position = target;
                url = history[target];
            }
            Navigate(url, true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!created) { created = true; LifeSpanHandler?.OnAfterCreated(this); }
            if (!started && !string.IsNullOrEmpty(Address)) Load(Address);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && created && LifeSpanHandler != null)
            {
                created = false;
                LifeSpanHandler.DoClose(this);
                LifeSpanHandler.OnBeforeClose(this);
            }
            base.Dispose(disposing);
        }

        private void Navigate(string url, bool fromHistory)
        {
            started = true;
            int gen = Interlocked.Increment(ref generation);
            var worker = new Thread(() =>
            {
                Fetch(url, out string final, out int status);
                Post(() => Finish(gen, fromHistory, final, status));
            }) { IsBackground = true, Name = "ChromiumWebBrowser stand-in" };
            worker.Start();
        }

        private void Post(Action action)
        {
            if (IsDisposed) return;
            if (IsHandleCreated)
            {
                try { BeginInvoke(action); } catch (InvalidOperationException) { }  // handle went away meanwhile
                return;
            }
            action();
        }

        private void Finish(int gen, bool fromHistory, string final, int status)
        {
            if (IsDisposed || gen != Volatile.Read(ref generation)) return;  // a newer navigation replaced this one
            lock (sync)
            {
                if (fromHistory) history[position] = final;
                else
                {
                    history.RemoveRange(position + 1, history.Count - position - 1);
                    history.Add(final);
                    position = history.Count - 1;
                }
                Address = final;
            }
            AddressChanged?.Invoke(this, new AddressChangedEventArgs(final));
            FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(final, status));
        }

        private static void Fetch(string url, out string final, out int status)
        {
            final = url; status = 0;
            try
            {
                if (url.IndexOf(':') < 0) url = "http://" + url;  // "www.example.com" typed into an address box
                final = url;
                // Redirects are followed one by one, so the address bar shows where they lead even when
                // that last page cannot be loaded.
                for (int hop = 0; hop < 10; hop++)
                {
                    var request = WebRequest.Create(final);
                    if (request is HttpWebRequest http)
                    {
                        http.AllowAutoRedirect = false;
                        http.CookieContainer = Cef.Cookies;
                        http.UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/89.0 Safari/537.36";
                        http.Accept = "text/html,application/xhtml+xml,*/*";
                        http.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                        http.Timeout = 30000;
                    }
                    Cef.Remember(request.RequestUri);
                    WebResponse response;
                    try { response = request.GetResponse(); }
                    catch (WebException ex) when (ex.Response != null) { response = ex.Response; }  // 4xx/5xx pages still load
                    using (response)
                    {
                        status = response is HttpWebResponse hr ? (int)hr.StatusCode : 200;
                        string location = response.Headers["Location"];
                        if (status >= 300 && status < 400 && !string.IsNullOrEmpty(location))
                        {
                            final = new Uri(new Uri(final), location).AbsoluteUri;
                            continue;
                        }
                        final = response.ResponseUri.AbsoluteUri;
                        return;
                    }
                }
            }
            catch (Exception ex) when (ex is WebException || ex is UriFormatException || ex is NotSupportedException
                                       || ex is IOException || ex is UnauthorizedAccessException) { }
        }
    }
}
