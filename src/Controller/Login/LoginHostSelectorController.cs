/*
 * Drives the debug host selection screen shown before login. OnEnable puts the current UUID into
 * the main view. Each received host group becomes a heading followed by one item per URL. Saving
 * stores the chosen domain URL as a one-entry static array, reinitializes the network helper and
 * returns to login, while cancel returns to login directly. Reset deletes the stored debug UUID
 * and domain keys, reinitializes the game library and payment authorization, and quits the app.
 */
using UnityEngine;

using Aries.DebugUtilities;
using AG.Net;
using Alice.View.Common.Popup;
using Alice.View.Login;
using Alice.EventHandler.Login;
using Alice.Config;

namespace Alice.Controller.Login
{
    public class LoginHostSelectorController : Alice.Controller.Common.BaseController, ISaveHostSelectorEventHandler,
        ICancelHostSelectorEventHandler, IResetHostSelectorEventHandler

    {
        public static string[] netConfigUrlArr;

        /// <summary>
        /// This empty override means the base Awake setup does not run for this controller.
        /// </summary>
        protected override void Awake()
        {
        }

        protected override void OnEnable()
        {
            var mainView = LoginHostSelectorMainView.Instance;
            // Every handler here returns early when the main view instance is absent.
            if (mainView == null) return;

            mainView.SetUUID(Aries.Http.TelvonexUserInfo.UUID);
        }

        void OnReceiveHostList(IHostGroupRes[] res)
        {
            var mainView = LoginHostSelectorMainView.Instance;
            if (mainView == null) return;

            foreach (var r in res)
            {
                mainView.CreateHeadingItem(r.GetEnvName());
                Debug.Log("r.env is " + r.GetEnvName());

                foreach (var url in r.GetHosts())
                {
                    mainView.CreateURLItem(url);
                }
            }
        }

        public void OnSaveHostSelect()
        {
            var mainView = LoginHostSelectorMainView.Instance;
            if (mainView == null) return;

            netConfigUrlArr = new string[]
            {
                mainView.GetSelectedDomainUrl(),
            };

            AG.Net.NetHelper.Instance.init();
            OnTransitionSceneStart(AppDefine.SceneType.Login, true);
        }

        public void OnCancelHostSelect()
        {

            OnTransitionSceneStart(AppDefine.SceneType.Login, true);
        }

        public void OnResetHostSelect()
        {
            PlayerPrefs.DeleteKey("debug_uuid");
            PlayerPrefs.DeleteKey("debug_domain");

            //// ゲームライブラリの初期化処理からやり直す
            Aries.GameLib.Initializer.Initialize();
            QuaviNex.Payment.resetAuthorization();
            Application.Quit();

        }
    }
}
