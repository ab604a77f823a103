using CefSharp;

namespace Mogujie.common
{
    /// <summary>
    /// 弹出窗口在当前浏览器中打开
    /// </summary>
    public class OpenPageSelf : ILifeSpanHandler
    {
        public bool OnBeforePopup(IWebBrowser browserControl, string targetUrl, out IWebBrowser newBrowser)
        {
            newBrowser = null;
            browserControl.Load(targetUrl);
            return true;
        }

        public void OnAfterCreated(IWebBrowser browserControl) { }

        public bool DoClose(IWebBrowser browserControl)
        {
            return false;
        }

        public void OnBeforeClose(IWebBrowser browserControl) { }
    }
}
