/*
 * Button that sends its stored page name and URL to OnShowWebView. SetWebViewUrl appends "/" and
 * the parameter on every call, so calls with a and then b give url/a/b.
 */
using Alice.EventHandler.WebView;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.WebView
{
	public class ShowWebViewPopupButton : BaseButton<IWebViewEventHandler>
	{
		[SerializeField] private string url;
		[SerializeField] protected string pageWebViewName;

		public void SetPagePopUpName(string _webViewName)
		{
			pageWebViewName = _webViewName;
		}

		public void SetWebViewUrl(string urlParameter)
		{
			url = url + "/" + urlParameter;
		}

		public override void Execute(IWebViewEventHandler controller)
		{
			controller.OnShowWebView(pageWebViewName, url);
		}
	}


}
