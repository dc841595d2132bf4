/*
 * Opens a web view over this banner's RectTransform area in Start, reusing a WebViewParts on the
 * same object or adding one. Size and offset are converted from canvas units to UniWebViewHelper's
 * screen units, and the offset adds the sub-footer's position. SetUrl only takes effect if called
 * before Start runs.
 */
using UnityEngine;
using Aries.AriesUniWebView;

namespace Alice.View.WebView
{
	public class BannerParts : MonoBehaviour
	{
        [SerializeField] private RectTransform canvasRectTransform;
        [SerializeField] private RectTransform subFooterParts;

        public UWV.Size InitialSize { get; private set; }
        private WebViewParts uniWebView;

		private string url = "/web/banner/get_banner_data";

		private void Start () 
		{
			Canvas canvas = GetComponentInParent<Canvas>();
			// Scale factor from canvas units to helper units; for example, scaleFactor 2, helper
			// width 375 and Screen width 750 give 1.
			float scaleW = canvas.scaleFactor * UniWebViewHelper.screenWidth / Screen.width;
			float scaleH = canvas.scaleFactor * UniWebViewHelper.screenHeight / Screen.height;
            
			RectTransform rectTransform = GetComponent<RectTransform>();

			WebViewParts parts = this.gameObject.GetComponent<WebViewParts>();
			if (parts != null) 
            {
				uniWebView = parts;
			} else 
            {
				uniWebView = this.gameObject.AddComponent<WebViewParts>();
			}

            // Offsets add the banner's and sub-footer's local positions, with the Y sum negated;
            // the int casts truncate toward zero.
            InitialSize = new UWV.Size(UWV.Anchor.Center,
                (int)(rectTransform.sizeDelta.x * scaleW),
                (int)(rectTransform.sizeDelta.y * scaleH),
                (int)((rectTransform.localPosition.x + subFooterParts.localPosition.x) * scaleW),
                (int)((-rectTransform.localPosition.y - subFooterParts.localPosition.y) * scaleH));

            uniWebView.SetWebView(url, InitialSize, true);
		}

		public void SetUrl(string url)
		{
			this.url = url;
		}
	}
}
