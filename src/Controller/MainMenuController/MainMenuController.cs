/*
 * Runs the main menu. Start sets the museum button's visibility from its open state, shows the
 * transition mask, plays the common BGM and starts the transition-in animation after the first
 * frame is drawn. A different-platform warning popup is hidden before the menu moves to transfer
 * settings.
 */
using Aries.Common;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler;
using Alice.EventHandler.Card;
using Alice.EventHandler.Shop;
using Alice.EventHandler.Transfer;
using Alice.Manager.Bgm;
using Alice.Model.Card;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.Card;
using Alice.Util;
using Alice.View.Card;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Quest;
using Alice.View.Shop;
using Alice.View.Transfer;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.MainMenuController
{
    public class MainMenuController : BaseController, ITransferInputEventHandler
    {
        public GameObject MuseumButtonParts;
        /// <summary>
        /// False because Start triggers the transition-in animation itself.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        IEnumerator Start()
        {
            // Set before the mask and the animation, so the button's visibility is settled before
            // the menu appears.
            MuseumButtonParts.SetActive(AriesSingleton<AG.Protocol.GameButtonDataModel>.GetInstance().GetOpenStateById(AG.Protocol.GameButtonType.MeseumType));
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            BgmManager.PlayCommon();
            // 描画が終わってから動かす
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        public void OnDifferentPlatformWarningButtonClick(PopupView view)
        {
            // The transfer settings scene opens only in the hide callback, after the popup is
            // gone, and it gets no initial data.
            OnHidePopup(view, () =>
            {
                OnTransitionSceneStart<TransferSettingController>(
                AppDefine.SceneType.TransferSetting.ToString(),
                null,
                null,
                TransitionTime);
            }, null);
        }

        /// <summary>
        /// 引き継ぎ-端末の切り替えで移動するアカウント決定のボタンを押したとき
        /// </summary>
        public void OnIdPasswordConfirmClick(TransferInputPopupParts view)
        {
        }
    }
}
