/*
 * Shows the result of a friend search as a scrollable list of relationship models, with a title
 * that depends on how the search was entered and a current/maximum count. Initialize copies the
 * handed-over InitialData into fields, and Unity's Start then reads them to build the view, so
 * Initialize has to run first. When a list row's confirm popup button is pressed, the user is
 * asked again, the relationship API is called, and a successful response goes through
 * UpdateTargetList. UpdateTargetList adjusts the count, redraws the header and replaces the model
 * in both the stored list and the row. Pressing a character fetches that user's profile and then
 * moves to the profile screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using static Alice.Config.AppDefine;
using Alice.Controller.Character;
using Alice.Controller.Common;
using Alice.Controller.Profile;
using Alice.EventHandler.Character;
using Alice.EventHandler.Friend;
using Alice.Model.Mst;
using Alice.Model.RelationShip;
using Alice.Net.Http.Profile;
using Alice.Net.Http.RelationShip;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.RelationShip;
using Aries.Common;
using Aries.Http;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using static Alice.Net.Http.RelationShip.RelationShipApi;

namespace Alice.Controller.RelationShip
{
    /// <summary>
    /// フレンド検索結果画面のControllerクラス
    /// </summary>
    public class FriendSearchResultController : BaseController, IRelationShipRegistConfirmPopupButtonEventHandler,
                                                IRelationShipReleaseConfirmPopupButtonEventHandler,
                                                ICharacterPartsPressEventHandler
    {
        /// <summary>
        /// フレンドリストビュー
        /// </summary>
        [SerializeField] private FriendListScrollView friendListScrollView;

        /// <summary>
        /// タイトルテキスト
        /// </summary>
        [SerializeField] private Text titleText;

        /// <summary>
        /// リレーションシップパーツリスト
        /// </summary>
        [SerializeField] private GameObject[] relationShipPartsList;

        /// <summary>
        /// リレーションシップ数テキスト
        /// </summary>
        [SerializeField] private Text relationShipValueText;

        /// <summary>
        /// 画面遷移先データクラス
        /// </summary>
        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// リストボタンタイプ
            /// </summary>
            public RelationShipListButtonType buttonType;

            /// <summary>
            /// リレーションシップモデルリスト
            /// </summary>
            public List<RelationShipModel> relationshipModelList;

            /// <summary>
            /// リレーションシップ数
            /// </summary>
            public int relationshipNum;

            /// <summary>
            /// 最大リレーションシップ数
            /// </summary>
            public int relationshipMaxNum;
        }

        /// <summary>
        /// Kept from InitialData and used again when a row is redrawn after a successful update.
        /// </summary>
        private RelationShipListButtonType buttonType;
        private List<RelationShipModel> relationshipModelList;
        /// <summary>
        /// Starts as the count handed over in InitialData and then moves up or down in
        /// UpdateTargetList as actions succeed.
        /// </summary>
        private int relationshipNum;
        private int relationshipMaxNum;
        private string titleString;
        private int friendUserPartsTypeNum;

        /// <summary>
        /// Set to false; Start calls StartTransitionInAnimation itself once the list has been
        /// filled.
        /// </summary>
        protected override bool IsAutoTransition => false;

        /// <summary>
        /// 各パラメータのセット
        /// </summary>
        /// <param name="data">初期データ</param>
        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;

            // A null value or a different InitialData type returns early, leaving every field at
            // its default, so the header would read "0/0".
            if (initialData == null)
            {
                return;
            }

            buttonType = initialData.buttonType;
            relationshipModelList = initialData.relationshipModelList;
            relationshipNum = initialData.relationshipNum;
            relationshipMaxNum = initialData.relationshipMaxNum;
            return;
        }

        /// <summary>
        /// Start
        /// </summary>
        private IEnumerator Start()
        {
            // The transition mask is raised before any list content is built.
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            SetFriendListView();
            friendListScrollView.SetFriendListScrollView(relationshipModelList, buttonType);

            // Waiting for the end of the frame means the entrance animation starts only after the
            // frame in which the scroll view was filled.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        /// <summary>
        /// リストのテキストを入力されたフレンドIDに変更
        /// </summary>
        private void SetFriendListView()
        {
            // Only the two search-input button types set a title; any other type leaves the title
            // text as it was.
            switch (buttonType)
            {
                case RelationShipListButtonType.FriendPassInputButton:
                    titleText.text = "搜尋朋友密碼";
                    break;

                case RelationShipListButtonType.PlayerIdInputButton:
                    titleText.text = "搜尋玩家ID";
                    break;
            }

            // For example, 12 current and 30 maximum render as "12/30". This runs again after each
            // successful change, so the header follows relationshipNum.
            relationShipValueText.text = string.Format("{0}/{1}", relationshipNum.ToString(), relationshipMaxNum.ToString());
        }


        /// <summary>
        /// フレンド登録ポップアップの登録ボタン押下
        /// </summary>
        public void OnRelationShipRegistConfirmPopupButtonClicked(FriendUserList friendUserList)
        {
            // The action depends on the row's current status. None registers a new follow,
            // Followed accepts, Follow or Friend shows an "already followed" OK popup, and Block
            // shows a "blocked" OK popup. Any other status does nothing.
            switch (friendUserList.GetRelationshipModel().Relationship)
            {
                //追加
                case RelationShipStatusEnum.None:
                    RegistNewRelationship(friendUserList);
                    break;

                //受諾
                case RelationShipStatusEnum.Followed:
                    AcceptRelationship(friendUserList);
                    break;

                //追加済み
                case RelationShipStatusEnum.Follow:
                case RelationShipStatusEnum.Friend:
                    OnShowPopup<GeneralPopupView.InitData>(
                        CommonOKPopupName
                        , new GeneralPopupView.InitData("這是已追蹤的玩家。", null, null), null);
                    break;

                //登録不可
                case RelationShipStatusEnum.Block:
                    OnShowPopup<GeneralPopupView.InitData>(
                        CommonOKPopupName
                        , new GeneralPopupView.InitData("由於這是已經封鎖的玩家，\n無法追蹤。", null, null), null);
                    break;
            }
        }

        /// <summary>
        /// フレンドの新規登録申請を行う
        /// </summary>
        private void RegistNewRelationship(FriendUserList friendUserList)
        {
            // Nothing is sent until the user confirms in the question popup; the Action given as
            // the second argument makes the request.
            var initData = new GeneralPopupView.InitData(
                "要追蹤玩家嗎？",
                new Action(() =>
                {
                    RelationShipApi.RegistFriendRelationAlice(
                        friendUserList.GetRelationshipModel().UserId,
                        (res) =>
                        {
                            // A response with success false leaves both the row and the count
                            // unchanged. The model built from relationshipData carries the new
                            // status that UpdateTargetList counts by.
                            if (res.success)
                            {
                                UpdateTargetList(friendUserList,
                                             AriesSingleton<RelationShipModelFactory>.Instance.Create(res.relationshipData));
                            }
                        },
                        (error) =>
                        {
                            OnShowErrorPopup(error);
                        });
                }), null);

            OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, initData, null);
        }

        /// <summary>
        /// フレンド申請への返答を行う
        /// </summary>
        private void AcceptRelationship(FriendUserList friendUserList)
        {
            // Same flow as RegistNewRelationship, but it calls the accept endpoint because the
            // other user already follows this player.
            var initData = new GeneralPopupView.InitData(
                "要追蹤玩家嗎？",
                new Action(() =>
                {
                    RelationShipApi.AcceptFriendRelationAlice(
                        friendUserList.GetRelationshipModel().UserId,
                        (res) =>
                        {
                            if (res.success)
                            {
                                UpdateTargetList(friendUserList,
                                             AriesSingleton<RelationShipModelFactory>.Instance.Create(res.relationshipData));
                            }
                        },
                        (error) =>
                        {
                            OnShowErrorPopup(error);
                        });
                }), null);

            OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, initData, null);
        }

        /// <summary>
        /// フレンドの解除・削除を行う
        /// </summary>
        public void OnRelationShipReleaseConfirmPopupButtonClicked(FriendUserList friendUserList)
        {
            // Asks for confirmation first; the delete request is sent only from the popup's
            // confirm action.
            var initData = new GeneralPopupView.InitData(
        "要解除追蹤嗎？",
        new Action(() =>
        {
            RelationShipApi.SetDeleteRelationAlice(
                friendUserList.GetRelationshipModel().UserId,
                (res) =>
                {
                    // On success the returned model, not the old one, decides how the count
                    // changes in UpdateTargetList.
                    if (res.success)
                    {
                        UpdateTargetList(friendUserList,
                                     AriesSingleton<RelationShipModelFactory>.Instance.Create(res.relationshipData));
                    }
                }, null);
        }), null);

            OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, initData, null);
        }

        /// <summary>
        /// 対象と対象に含まれるモデルを更新する
        /// </summary>
        private void UpdateTargetList(FriendUserList friendUserList, RelationShipModel relationshipModel)
        {
            // Follow or Friend adds one, Followed or None subtracts one, and any other status
            // leaves the count as it is. For example, at 12/30 a new follow that returns Follow
            // gives 13/30, and releasing it with a None result goes back to 12/30.
            switch (relationshipModel.Relationship)
            {
                case RelationShipStatusEnum.Follow:
                case RelationShipStatusEnum.Friend:
                    relationshipNum += 1;
                    break;

                case RelationShipStatusEnum.Followed:
                case RelationShipStatusEnum.None:
                    relationshipNum -= 1;
                    break;
            }
            SetFriendListView();

            // The row's old model is looked up before SetData replaces it, so this lookup has to
            // come first. Afterwards the stored list holds the new model for later lookups.
            var index = relationshipModelList.IndexOf(friendUserList.GetRelationshipModel());
            relationshipModelList[index] = relationshipModel;
            friendUserList.SetData(relationshipModel);
            // Redraws the row's buttons for the new status, using the same button type the list
            // was built with.
            friendUserList.SetUI(buttonType);
        }
      
        /// <summary>
        /// 表示フレンドリストを切り替えるボタンの処理
        /// </summary>
        public void OnStatusChangeButtonClicked()
        {
            // The scroll view itself holds and switches which status list is shown; this
            // controller only forwards the press.
            friendListScrollView.SwitchListStatus();
        }

        /// <summary>
        /// アリス押下時の遷移処理
        /// </summary>
        public override void OnPressCharacter(Alice.Model.Character.CharacterModel characterModel)
        {
            // The scene change happens only inside the success callback, after the profile data
            // has arrived and been put into ProfileTopController.InitialData.
            ProfileApi.GetAliceTargetProfileData(characterModel.UserId, (res) =>
            {
                var initialData = new ProfileTopController.InitialData();
                initialData.aliceProfileDataRes = res;

                // プロフィール画面へ遷移
                OnTransitionSceneStart<ProfileTopController>(AppDefine.SceneType.ProfileTop.ToString(), initialData,
                                                             null, TransitionTime);
            }, null);
        }
    }
}
