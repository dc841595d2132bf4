/*
 * Hosts an embedded web page and routes the page's script messages into app navigation. SetWebView
 * attaches a UniWebViewEx, raises a loading mask and starts findCDN, which keeps requesting a test
 * file from the current resource line until one download succeeds, sends that line's URL as a
 * "cdn" header and only then loads the page. OnLoadComplete clears the mask and, on success,
 * reveals the hidden view. OnReceivedMessage turns "transition" messages into scene changes
 * through Transition and "move" messages into an external http URL opened by Link. The uniWebView
 * field is shared state that SetWebView must fill before findCDN or SyncSessionId can use it.
 */
using UnityEngine;
using System.Collections;
using Aries.Common;
using Aries.AriesUniWebView;
using UnityEngine.EventSystems;
using Alice.EventHandler;
using Alice.EventHandler.Common;
using RenvaNix.Core.Common;
using Alice.Controller.Common;
using Aries.Http;
using System;
using Alice.Config;
using Alice.Model.Login;
using Alice.Controller.QuestOutBattle;
using Alice.Model.QuestOutBattle;
using Alice.Model.Mst;
using Alice.Controller.Gacha;
using Alice.View.Common;
using Alice.Controller.Common;
using AG.Net;
using SceneType = Alice.Config.AppDefine.SceneType;

namespace Alice.View.WebView
{

    public class WebViewParts : MonoBehaviour
    {
        /// <summary>
        /// May be assigned in the inspector; when left null, SetWebView creates a "WebView" object
        /// under this transform.
        /// </summary>
        [SerializeField]
        private GameObject webViewGameObject;       //!< WebViewのゲームオブジェクト
        /// <summary>
        /// Stays null until SetWebView runs; each SetWebView call points it at a newly added
        /// component.
        /// </summary>
        private UniWebViewEx uniWebView;            //!< UniWebView本体

        /// <summary>
        /// Retries with no limit: it exits only when a download succeeds, then runs onFinish.
        /// </summary>
        public System.Collections.IEnumerator findCDN(System.Action onFinish)
        {
            bool done = false;

            for(;false == done; ){
                // Rebuilt on each pass, so a retry uses whatever Url ResMultiLine reports after
                // the previous Error call.
                string checkPath = NetHelper.Instance.ResMultiLine.Url + "/testcdn.txt";
                WWW www = new WWW( checkPath );
                
                // Yielding the WWW suspends the coroutine until the request finishes or fails.
                yield return www;
                
                if( null != www.error ){
                    // Waits two seconds before calling Error on the resource line and trying
                    // again.
                    yield return new WaitForSeconds(2);
                    NetHelper.Instance.ResMultiLine.Error();
                }
                else{
                    www.Dispose();
                    www = null;
                    done = true;
                }
            }
            yield return new WaitUntil(()=>done);
            // Set before onFinish runs, so the Load that SetWebView passes as the callback goes
            // out with this header.
            uniWebView.SetHeaderField("cdn",NetHelper.Instance.ResMultiLine.Url);

            onFinish.Invoke();
            yield break;
        }

        /**
         * @brief WebViewをセットする
         */
        public void SetWebView(string url, UWV.Size size = null, bool isTransparent = true)
        {
            if (webViewGameObject == null)
            {
                webViewGameObject = new GameObject("WebView");
                // Passing true keeps the new object's world position when it is parented here.
                webViewGameObject.transform.SetParent(this.transform, true);
            }
            // AddComponent runs on every call, so calling SetWebView again adds another component
            // to the same object.
            uniWebView = webViewGameObject.AddComponent<UniWebViewEx>();

            // 読み込み中はマスクを表示する
            EventMaskCanvas.Instance.Show(MaskType.WebView, TipsMstModel.TipsType.Quest);

            // 読み込みが終わるまで非表示にしてる
            uniWebView.autoShowWhenLoadComplete = false;
            // 読み込み完了したときに呼ばれる
            uniWebView.OnLoadComplete += OnLoadComplete;
            //javascriptで、uniWebView.Message(Custom URL schemeのメッセージ)が呼ばれたときのイベント
            uniWebView.OnReceivedMessage += OnReceivedMessage;
            
            uniWebView.scaleMode = UWV.ScaleMode.BySize;
            // AppUrl.GetWebUrl turns the given url into the address that is loaded.
            uniWebView.url = AppUrl.GetWebUrl(url);
            uniWebView.size = size;

            // 背景を透過する場合
            if (isTransparent)
            {
                uniWebView.SetBackgroundColor(Color.clear);
            }

            // Load is deferred until a CDN check succeeds, so the mask stays up for the whole
            // retry loop.
            StartCoroutine(findCDN(()=>{uniWebView.Load();}));

            return;
        }

        /**
         * @brief webView読み込み終了したときのイベントハンドラ
         */
        private void OnLoadComplete(UniWebView uniWebView, bool success, string errorMessage)
        {
            // The mask is hidden in both branches; only a successful load shows the view that
            // autoShowWhenLoadComplete = false kept hidden.
            if (success)
            {
                // マスク非表示
                EventMaskCanvas.Instance.Hide(MaskType.WebView);
                // 非表示にしていたのを戻して表示
                uniWebView.Show(
                    fade: false,
                    edge: UniWebViewTransitionEdge.None,
                    duration: 0.4f);
            }
            else
            {
                Debug.Log("Something wrong in webview loading: " + errorMessage);
                // マスク非表示
                EventMaskCanvas.Instance.Hide(MaskType.WebView);
            }

            return;
        }

        /**
         * @brief WebViewのCookie書き換え時に使用
         */
        private void SyncSessionId() {
            // Does nothing when SetWebView has not run yet or when there is no session id to
            // write.
            if (uniWebView == null)
            {
                return;
            }

            string sessionId = TelvonexUserInfo.SessionId;
            if(string.IsNullOrEmpty(sessionId))
            {
                return;
            }
                    
            // Cookieの書き換え
            uniWebView.SetCookieProperty("PHPSESSID", sessionId, AppUrl.SeverUrl(), "/", null);
        }

        /**
         * @brief webjavascript呼び出し時のハンドラ
         */
        private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
        {
             // message.path is the path of the custom-scheme URL that the page's script triggered.
             if (message.path.Equals("transition"))
            {
                // WebViewを破棄する
                webViewGameObject.GetComponent<UniWebViewEx>().Stop();
                // The view is stopped first, and Transition then runs even when its guards return
                // early.
                this.Transition(message);
            }
            else if (message.path.Equals("move"))
            {
                // カスタム用URLスキーム system://?key=KEY&value=VALUE&...";
                string url = System.String.Concat("http://", message.args["web"]);
                string move = String.Empty;

                foreach (System.Collections.Generic.KeyValuePair<string, string> pair in message.args)
                {
                    // 遷移先のURLは除外
                    if (pair.Key == "web")
                    {
                        continue;
                    }
                    // The first appended pair starts the query with "?", and each later pair is
                    // joined with "&"; pairs follow the dictionary's enumeration order.
                    string separater = String.IsNullOrEmpty(move) ? "?" : "&";
                    move += separater + pair.Key + "=" + pair.Value;
                }

                url += move;
                this.Link(url);
            }

        }

        private void Transition(UniWebViewMessage message)
        {
            // ログアウト or ログイン状態でなければ
            if (!LoginModel.Instance.LoggedIn || this.gameObject.scene.name == SceneType.Login.ToString())
            {
                return;
            }

            // クエストステージメニュー
            if (message.args["scene"].Equals(SceneType.QuestStageMenu.ToString()) &&
                message.args.ContainsKey("questAreaMstId"))
            {
                Debug.Log("scene: " + message.args["scene"]);
                Debug.Log("questAreaMstId: " + message.args["questAreaMstId"]);

                int questAreaMstId;
                // A parseable id is stored as an Event-type quest area and passed in typed
                // InitialData; an unparseable id falls back to a plain transition to the named
                // scene.
                if (int.TryParse(message.args["questAreaMstId"], out questAreaMstId))
                {
                    // マスタIDを保持
                    QuestUserStoredDataModelRepository.Instance.SetQuestMapType(QuestMapType.Event);
                    QuestUserStoredDataModelRepository.Instance.SetQuestAreaMstId(questAreaMstId);
                    QuestStageMenuController.InitialData initialData = new QuestStageMenuController.InitialData(questAreaMstId, true);

                    ExecuteEvents.Execute<ITransitionSceneStartEventHandler>
                    (
                        target: BaseController.Instance.gameObject,
                        eventData: null,
                        functor: (controller, data) => controller.OnTransitionSceneStart<QuestStageMenuController>(message.args["scene"], initialData)
                    );
                }
                else
                {
                    ExecuteEvents.Execute<ITransitionSceneStartEventHandler>
                    (
                        target: BaseController.Instance.gameObject,
                        eventData: null,
                        functor: (controller, data) => controller.OnTransitionSceneStart(message.args["scene"], true)
                    );
                }
            }
            // ガチャアニメーション
            else if (message.args["scene"].Equals(SceneType.GachaAnimation.ToString()) &&
                message.args.ContainsKey("gachaSeriesMstId"))
            {
                int gachaSeriesMstId;
                // Same pattern as the quest branch: a numeric id goes into
                // GachaAnimationController's InitialData, otherwise a plain transition is used.
                if (int.TryParse(message.args["gachaSeriesMstId"], out gachaSeriesMstId))
                {
                    ExecuteEvents.Execute<ITransitionSceneStartEventHandler>
                    (
                        target: BaseController.Instance.gameObject,
                        eventData: null,
                        functor: (controller, data) => controller.OnTransitionSceneStart<GachaAnimationController>(message.args["scene"], new GachaAnimationController.InitialData(gachaSeriesMstId))
                    );
                }
                else
                {
                    ExecuteEvents.Execute<ITransitionSceneStartEventHandler>
                    (
                        target: BaseController.Instance.gameObject,
                        eventData: null,
                        functor: (controller, data) => controller.OnTransitionSceneStart(message.args["scene"], true)
                    );
                }
            }
            // ミッション
            else if (message.args["scene"].Equals(SceneType.MissionTop.ToString()) &&
                message.args.ContainsKey("missionMstId"))
            {
                int missionMstId;
                // A numeric id goes into MissionTopController's InitialData; otherwise this falls
                // back to a plain transition.
                if (int.TryParse(message.args["missionMstId"], out missionMstId))
                {
                    ExecuteEvents.Execute<ITransitionSceneStartEventHandler>
                    (
                        target: BaseController.Instance.gameObject,
                        eventData: null,
                        functor: (controller, data) => controller.OnTransitionSceneStart<MissionTopController>(message.args["scene"], new MissionTopController.InitialData(missionMstId))
                    );
                }
                else
                {
                    ExecuteEvents.Execute<ITransitionSceneStartEventHandler>
                    (
                        target: BaseController.Instance.gameObject,
                        eventData: null,
                        functor: (controller, data) => controller.OnTransitionSceneStart(message.args["scene"], true)
                    );
                }
            }
            // ショップ
            else if (message.args["scene"].Equals(SceneType.ItemShopCrystal.ToString()))
            {
                // Without an open popup the shop request is dropped and no transition happens.
                if (WebViewPopupParts.instance == null)
                {
                    return;
                }

                // The AGShop transition is not fired here; it is handed to
                // AGCurrencyCheck.CheckCurrency, which decides when onClose runs.
                System.Action onClose = () =>
                {
                    ExecuteEvents.Execute<ITransitionSceneStartEventHandler>
                    (
                        target: BaseController.Instance.gameObject,
                        eventData: null,
                        functor: (controller, data) => controller.OnTransitionSceneStart(SceneType.AGShop.ToString(), true)
                    );
                };
                AGCurrencyCheck.CheckCurrency(onClose);
                // The popup is closed right after the currency check is started.
                WebViewPopupParts.instance.doClose();
            }
            // 他は遷移だけ
            else
            {
                // Any other scene name from the page is passed through unchanged as the transition
                // target.
                ExecuteEvents.Execute<ITransitionSceneStartEventHandler>
                        (
                            target: BaseController.Instance.gameObject,
                            eventData: null,
                            functor: (controller, data) => controller.OnTransitionSceneStart(message.args["scene"], true)
                        );
            }
        }

        /// <summary>
        /// Forwards the back key to the shared BaseController so the web view does not handle it
        /// itself.
        /// </summary>
        public void OnPressAndroidBackKey()
        {
            BaseController.Instance.OnPressAndroidBackKey();
        }

        /**
         * @brief URLを開く(外部ブラウザ or 公式ストア)
         */
        public void Link(string url)
        {
            // Application.OpenURL hands the URL to the operating system, which opens it outside
            // the app.
            Application.OpenURL(url);
        }

    }
}
