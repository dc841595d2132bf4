/*
 * Opens the debug web page in a web view sized to debugToolMainParts, reusing its WebViewParts or
 * adding one. The URL carries the user's id as a userId query parameter when the user record is
 * available. OnClickClose stops the web view and destroys this whole object.
 */
using UnityEngine;
using Aries.AriesUniWebView;
using Aries.Common;
using Alice.Controller.Common;
using Alice.Model.User;
using Alice.Manager.Common;

namespace Alice.View.WebView
{
    public class DebugToolParts : MonoBehaviour
    {
        [SerializeField] private GameObject debugToolMainParts;

        private WebViewParts uniWebView;
        private string Url = "/web/debug/index";

        private void Start()
        {
            WebViewParts parts = debugToolMainParts.GetComponent<WebViewParts>();
            if (parts != null)
            {
                uniWebView = parts;
            }
            else
            {
                uniWebView = debugToolMainParts.AddComponent<WebViewParts>();
            }

            Canvas canvas = GetComponentInParent<Canvas>();
            float scaleW = canvas.scaleFactor * UniWebViewHelper.screenWidth / Screen.width;
            float scaleH = canvas.scaleFactor * UniWebViewHelper.screenHeight / Screen.height;

            RectTransform rectTransform = debugToolMainParts.GetComponent<RectTransform>();
            // Width and height come from the rect scaled to helper units, and the offset is the
            // negated local position; for example, local (10, -20) at scale 1 gives offsets (-10,
            // 20).
            UWV.Size size = new UWV.Size(UWV.Anchor.Center,
                (int)(scaleW * rectTransform.rect.width),
                (int)(scaleH * rectTransform.rect.height),
                (int)(scaleW * -rectTransform.localPosition.x),
                (int)(scaleH * -rectTransform.localPosition.y));

            string url = GetUrl();
            uniWebView.SetWebView(url, size, true);
        }

		public void OnClickClose()
		{
            uniWebView.GetComponentInChildren<UniWebViewEx>().Stop();
            Destroy(gameObject);
		}

        private string GetUrl()
        {
            var _userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
            // Without a user model or its record, the bare path is used and the page opens with no
            // userId.
            if (_userModel == null || _userModel.userDataRecord == null)
            {
                return Url;
            }

            // For example, userId 123 gives /web/debug/index?userId=123.
            return Url + "?userId=" + _userModel.userDataRecord.userId;
        }
    }
}
