/*
 * Top menu of the relationship screens, with four list buttons that each raise the transition mask
 * and open the friend list screen. Each handler pairs a RelationShipListButtonType with an array
 * of status names drawn from the constants below, then passes both to OnTransitionFriendListScene.
 * That method builds FriendListController.InitialData with the button type and starts the scene
 * change. Start raises the mask and, after one frame, starts the entrance animation itself.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using static Alice.Config.AppDefine;
using Alice.Controller.Character;
using Alice.Controller.Common;
using Alice.EventHandler.Friend;
using Alice.Model.Mst;
using Alice.Model.RelationShip;
using Alice.Net.Http.Profile;
using Alice.View.Common;
using Alice.View.RelationShip;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using static Alice.Net.Http.RelationShip.RelationShipApi;

namespace Alice.Controller.RelationShip
{
    public class FriendTopController : BaseController, IFollowListButtonEventHandler, IFollowerListButtonEventHandler,
        IFollowerListDeleteButtonEventHandler, IBlockListButtonEventHandler
    {
        /// <summary>
        /// Status names that the handlers group per list: FOLLOW with FRIEND for the follow list,
        /// FOLLOWED with FRIEND for the follower lists, and BLOCK alone for the block list.
        /// </summary>
        public const string FOLLOW = "FOLLOW";
        public const string FOLLOWED = "FOLLOWED";
        public const string FRIEND = "FRIEND";
        public const string BLOCK = "BLOCK";
        public const string NONE = "NONE";

        /// <summary>
        /// Set to false; Start starts the entrance animation itself.
        /// </summary>
        protected override bool IsAutoTransition => false;

        /// <summary>
        /// Start
        /// </summary>
        private IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // Waits for the end of the first frame before starting the entrance animation.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        /// <summary>
        /// 追ボタン押下時の処理
        /// </summary>
        public void OnFollowListButtonClicked()
        {
            // Each button handler raises the mask before starting the transition, so the screen is
            // covered from the moment the button is pressed.
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            var relationShipType = new[] { FOLLOW, FRIEND };
            OnTransitionFriendListScene(RelationShipListButtonType.FollowListButton, relationShipType);
        }

        /// <summary>
        /// 追われボタン押下時の処理
        /// </summary>
        public void OnFollowerListButtonClicked()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            var relationShipType = new[] { FOLLOWED, FRIEND };
            OnTransitionFriendListScene(RelationShipListButtonType.FollowedListButton, relationShipType);
        }

        /// <summary>
        /// 追われフレンド管理ボタン押下時の処理
        /// </summary>
        public void OnFollowerListDeleteButtonClicked()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // Same statuses as OnFollowerListButtonClicked; the two follower handlers differ only
            // in the button type they pass.
            var relationShipType = new[] { FOLLOWED, FRIEND };
            OnTransitionFriendListScene(RelationShipListButtonType.FollowedListDeleteButton, relationShipType);
        }

        /// <summary>
        /// ブロックボタン押下時の処理
        /// </summary>
        public void OnBlockListButtonClicked()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            var relationShipType = new[] {BLOCK};
            OnTransitionFriendListScene(RelationShipListButtonType.BlockListButton, relationShipType);
        }

        /// <summary>
        /// フレンドリスト画面遷移処理
        /// </summary>
        private void OnTransitionFriendListScene(RelationShipListButtonType buttonType, string[] relationShipList)
        {
            // The button type is the only field set on the data handed to the friend list screen.
            var initialData = new FriendListController.InitialData();
            initialData.buttonType = buttonType;

            // フレンドリスト画面へ遷移
            OnTransitionSceneStart<FriendListController>(AppDefine.SceneType.FriendList.ToString(), initialData,
                                                null, TransitionTime);
        }
    }
}
