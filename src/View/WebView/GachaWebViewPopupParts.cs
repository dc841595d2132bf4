/*
 * Popup that shows a gacha web page. Show stores the URL from InitData and may remove the cancel
 * button; Start reads that URL and opens the web view over the webViewParts rect, with a size
 * chosen by platform, so Show has to run before Start. OnClickClose stops the UniWebViewEx found
 * under the web view and destroys that component.
 */
using UnityEngine;
using Aries.AriesUniWebView;
using Alice.View.Common;
using System;
using Alice.View.Gacha;
using Alice.Data.OptionSetting;
using Alice.Manager.Common;

namespace Alice.View.WebView
{
	public class GachaWebViewPopupParts : PopupView
	{
        /// <summary>
        /// WebView表示に必要なデータ
        /// </summary>
        public class InitData
        {
            public string url;
            /// <summary>
            /// When true, Show destroys the cancel button component.
            /// </summary>
            public bool gachaNotification;

            public InitData(string url, bool gachaNotification = false)
            {
                this.url = url;
                this.gachaNotification = gachaNotification;
            }
        }

        [SerializeField] GameObject webViewParts;
		[SerializeField] GachaPickupPopupCancelButton button;

        private WebViewParts uniWebView;
		private string url;

        private void Start() 
		{
			WebViewParts parts = webViewParts.GetComponent<WebViewParts>();
			if (parts != null)
			{
				uniWebView = parts;
			}
			else
			{
				uniWebView = webViewParts.AddComponent<WebViewParts>();
			}

			Canvas canvas = GetComponentInParent<Canvas>();
			float scaleW = canvas.scaleFactor * UniWebViewHelper.screenWidth / Screen.width;
			float scaleH = canvas.scaleFactor * UniWebViewHelper.screenHeight / Screen.height;

			RectTransform rectTransform = webViewParts.GetComponent<RectTransform>();

			// Windows and Linux players leave size null, and that null is passed to SetWebView as
			// it is.
			UWV.Size size = null;
			switch (Application.platform)
			{
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.LinuxPlayer:
				break;
				// iPhone centres the view; every other platform anchors it to the top and shrinks
				// its height by a correction value for the current energy mode.
				case RuntimePlatform.IPhonePlayer:
				size = new UWV.Size(UWV.Anchor.Center,
					(int)(scaleW * rectTransform.rect.width),
					(int)(scaleH * rectTransform.rect.height),
					(int)(scaleW * -rectTransform.localPosition.x),
					(int)(scaleH * -rectTransform.localPosition.y));
				break;
				default:
				// The correction is subtracted after scaling, in helper units; for example, height
				// 1000 × 0.5 − 40 gives 460.
				float correctionValue = ResolutionManager.GetCorrectionValue(EnergyModeConfigValue.GetEnergyModeConfigValue().currentEnergyMode);
				size = new UWV.Size(UWV.Anchor.Top,
					(int)(scaleW * rectTransform.rect.width),
					(int)(scaleH * rectTransform.rect.height - correctionValue),
					(int)(scaleW * -rectTransform.localPosition.x),
					(int)(scaleH * -rectTransform.localPosition.y));
				break;
			}

			uniWebView.SetWebView(url, size, true);
		}

        public override void Show<T>(Transform container, T data, Action action)
        {
            InitData castData = data as InitData;
            url = castData.url;

            // ガチャ通知で表示されたWebViewの場合はButtonがnullだったので
            if (castData.gachaNotification && button != null)
            {
                // Destroying the component removes only the button script, not its GameObject;
                // nulling the field stops a later Show from destroying it again.
                Destroy(button);
                button = null;
            }

            base.Show(container, data, action);
        }

        public void OnClickClose()
		{
            // Searches the WebViewParts object and its descendants; if Start has not run yet,
            // uniWebView is null and this throws.
            UniWebViewEx uniWebViewEx = uniWebView.GetComponentInChildren<UniWebViewEx>();
            uniWebViewEx.Stop(); // WebView破棄
            Destroy(uniWebViewEx);
        }
    }
}
