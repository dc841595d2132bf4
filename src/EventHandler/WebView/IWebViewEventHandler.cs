/*
 * Declares the call that opens a WebView by definition name; url defaults to null, so callers may
 * pass the name alone.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.WebView
{
    public interface IWebViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// WebViewを表示
        /// </summary>
        /// <param name="pageWebViewName">ページやエラー時に表示するWebView定義用変数名</param>
        /// <param name="url">渡すURL</param>
        void OnShowWebView(string pageWebViewName, string url = null);
    }
}
