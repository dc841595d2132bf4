/*
 * Controller for the Tips screen that turns UI events into actions: it hides the
 * different-platform warning popup and then opens transfer settings, passes URLs to the OS, and
 * delegates the achievement button to the menu view.
 */
using Alice.Config;
using static Alice.Config.AppDefine;
using Alice.EventHandler.Common;
using Alice.EventHandler.Tips;
using Alice.EventHandler.Transfer;
using Alice.Model;
using Alice.Model.Mst;
using Alice.Util;
using Alice.View.Common;
using Alice.View.Common.SystemCanvas;
using Alice.View.Tips;
using Alice.View.Tutorial;
using Alice.View.Transfer;
using Aries.Common;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.TipsController
{
    /// <summary>
    /// Tips画面のController
    /// </summary>
    public class TipsController : Common.BaseController, IShowAchievementEventHandler, ITransferInputEventHandler, IOpenUrlEventHandler
    {
        /// <summary>
        /// MenuButtonView
        /// </summary>
        [SerializeField]
        private MenuButtonView menuButtonView;

        #region 別端末でバトル中のポップアップ
        /// <summary>
        /// 引き継ぎへボタン
        /// </summary>
        public void OnDifferentPlatformWarningButtonClick(PopupView view)
        {
            // The scene transition is passed as the hide callback, so it starts only after the
            // popup has been dismissed.
            OnHidePopup(view, () =>
            {
                // The scene name is the enum member's name obtained through ToString().
                base.OnTransitionSceneStart<Common.TransferSettingController>(AppDefine.SceneType.TransferSetting.ToString());
            });
        }

        /// <summary>
        /// ID/Pass確定ボタン
        /// </summary>
        public void OnIdPasswordConfirmClick(TransferInputPopupParts view)
        {
        }
        #endregion

        public void OnOpenUrl(string url)
        {
            // Application.OpenURL hands the string to the operating system's handler for that URL.
            Application.OpenURL(url);
        }

        /// <summary>
        /// INCENTIVEボタン
        /// </summary>
        public void OnShowAchievementButton()
        {
            // The achievement action is delegated to the serialized menuButtonView, so the Tips
            // screen opens it the same way the menu button does.
            menuButtonView.OnClickAchievement();
        }
    }
}
