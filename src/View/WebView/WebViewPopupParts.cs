/*
 * Web view popup that keeps its one open instance in a static field. Show stores the URL, records
 * and then forces the header and footer fit state, and unfits the popup camera; Hide restores
 * both. Start, a coroutine, measures at the end of the frame, opens the web view with a
 * platform-specific size, and then publishes itself as instance. An application pause closes the
 * web view and hides the popup at once through the base controller's IPopupHideEventHandler.
 */
using System;
using System.Collections;
using UnityEngine;
using Aries.AriesUniWebView;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.View.Common;
using UnityEngine.EventSystems;
using Alice.Data.OptionSetting;
using Alice.Manager.Common;

namespace Alice.View.WebView
{
	public class WebViewPopupParts : PopupView
	{
        /// <summary>
        /// WebView表示に必要なデータ
        /// </summary>
        public class InitData
        {
            public string url;

            public InitData(string url)
            {
                this.url = url;
            }
        }

        /// <summary>
        /// WebView本体。１つしか使えないので、シングルトンにして他者に拡張で出来るようにする
        /// </summary>
        public static WebViewPopupParts instance;

		[SerializeField] GameObject webViewParts;
		private WebViewParts uniWebView;
        private UniWebViewEx uniWebViewEx;

		private string url;
        /// <summary>
        /// Header and footer hidden state seen at Show and restored by Hide; it stays true if Hide
        /// runs without Show.
        /// </summary>
        private bool lastFitHide = true;
        
		private IEnumerator Start() 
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
			// The canvas and rect measurements below are taken after the current frame has
			// finished.
			yield return new WaitForEndOfFrame();

			float scaleW = canvas.scaleFactor * UniWebViewHelper.screenWidth / Screen.width;
			float scaleH = canvas.scaleFactor * UniWebViewHelper.screenHeight / Screen.height;

			RectTransform rectTransform = webViewParts.GetComponent<RectTransform>();

			UWV.Size size = null;
            switch (Application.platform)
            {
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.LinuxPlayer:
                    break;
                case RuntimePlatform.IPhonePlayer:
					size = new UWV.Size(UWV.Anchor.Center,
						(int)(scaleW * rectTransform.rect.width),
						(int)(scaleH * rectTransform.rect.height),
						(int)(scaleW * -rectTransform.localPosition.x),
						(int)(scaleH * -rectTransform.localPosition.y));
                    break;
                default:
                    float correctionValue = ResolutionManager.GetCorrectionValue(EnergyModeConfigValue.GetEnergyModeConfigValue().currentEnergyMode);
					// The top-anchored height also loses 100 units when ScreenRate exceeds 1.95;
					// for example, rect height 1000 at scale 0.5 with correction 40 gives 500 − 40
					// − 100 = 360.
					size = new UWV.Size(UWV.Anchor.Top,
                        (int)(scaleW * rectTransform.rect.width),
						(int)(scaleH * rectTransform.rect.height - correctionValue - (FullVisionUtility.ScreenRate > 1.95 ? 100 : 0)),
                        (int)(scaleW * -rectTransform.localPosition.x),
                        (int)(scaleH * -rectTransform.localPosition.y));
                    break;
            }

			uniWebView.SetWebView(url, size, true);
            // Cached for OnClickClose; it stays null until Start reaches this line, and closing
            // before then skips the stop.
            uniWebViewEx = uniWebView.GetComponentInChildren<UniWebViewEx>();
            // instance is set only after the web view exists, and it is cleared on close or on
            // immediate hide.
            instance = this;
        }

        public override void Show<T>(Transform container, T data, Action action)
        {
            InitData castData = data as InitData;
            url = castData.url;

            // The hidden state has to be read before ControlFit(true) changes it, so that Hide can
            // put it back.
            lastFitHide = FitHeaderFooter.isHide();
            FitHeaderFooter.ControlFit(true);
            if (FitCamera.curPopUPCamera != null) FitCamera.curPopUPCamera.unfit();

            base.Show(container, data, action);
        }

        public override void Hide(Action action)
        {
            if (FitCamera.curPopUPCamera != null) FitCamera.curPopUPCamera.fit();
            FitHeaderFooter.ControlFit(lastFitHide);

            base.Hide(action);
        }

		public void OnClickClose()
		{
            Debug.Log("OnClickClose Start");
            // Skipped when Start has not yet cached the component.
            if (uniWebViewEx != null)
            {
                uniWebViewEx.Stop(); // WebView破棄
                Destroy(uniWebViewEx);
            }

            Debug.Log("OnClickClose End");
            instance = null;
        }

        void OnApplicationPause(bool pauseStatus)
        {
            Debug.Log("OnApplicationPause Start");
            // Only a pause, not a resume, closes the view, and only after Start has set
            // uniWebView.
            if(pauseStatus && uniWebView != null)
            {
                doClose();
                Debug.Log("OnApplicationPause Processing");
            }
            Debug.Log("OnApplicationPause End");
        }

        public void doClose() {
            OnClickClose();
            // Sends to the handler on BaseController's GameObject with null event data; if nothing
            // there implements IPopupHideEventHandler, no callback runs.
            ExecuteEvents.Execute<IPopupHideEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => {
                Execute(controller);
            });
        }

        void Execute(IPopupHideEventHandler controller)
        {
            // Hides this popup immediately through the controller, then clears instance again.
            controller.OnHidePopupImmediate(this);
            instance = null;
        }
	}
}
