/*
 * Runs the profile screen. Initialize builds a ProfileModel from the profile response in the
 * transition data. Start either shows that model or, when none was given, loads the current user's
 * data and then that user's profile. It waits until the parts report their UI is built, then
 * starts the transition-in animation. Button handlers then read profileModel to edit name and
 * comment (after a keyword filter), follow, unfollow, block and unblock through confirm popups,
 * open guild screens or send invitations, open chat, go to title selection and copy the player ID.
 * Relationship responses update the buttons on profileTopParts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Aries.Common;
using Alice.Config;
using Alice.EventHandler.Common;
using Alice.EventHandler.Profile;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.Login;
using Alice.Model.Profile;
using Alice.Model.RelationShip;
using Alice.Model.Mst;
using Alice.Net.Http.Common;
using Alice.Net.Http.Profile;
using Alice.Net.Http.RelationShip;
using Alice.Net.Http.Mst;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Profile;
using Alice.ControllerExtension;
using Alice.Controller.Common;
using Alice.Model.User;
using RenvaNix.Core.Common;

using Aries.Http;
using Alice.Net.Http.Guild;
using System.Text.RegularExpressions;
using QuaviNex;
using Alice.Model.Tutorial;
using Aries.NativeInterfaces;
using Alice.Model.Chat;
using Alice;
using Alice.Net.Http.Chat;
using Alice.Model.Guild;
using Alice.View.Guild;
using Alice.ControllerExtension.Guild;

namespace Alice.Controller.Profile
{
    /// <summary>
    /// プロフィールトップコントローラー
    /// </summary>
    public class ProfileTopController : BaseController,
        IProfileEventHandler
    {
        /// <summary>
        /// View parts that receive the model and every later UI update; each handler dereferences
        /// it, so it must be assigned in the inspector.
        /// </summary>
        [SerializeField]
        private ProfileTopParts profileTopParts;

        /// <summary>
        /// Set by Initialize, or later by GetSelfProfile; it stays null until one of them succeeds.
        /// Handlers read UserId, UserName, PlayerId and Relationship from it, so they assume
        /// loading has finished.
        /// </summary>
        private ProfileModel profileModel;

        /// <summary>
        /// 初期化用TransitionData
        /// </summary>
        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// Profile response handed over by the previous screen; Initialize turns it into
            /// profileModel.
            /// </summary>
            public GetAliceProfileDataRes aliceProfileDataRes;
        }

        /// <summary>
        /// Reports false; Start calls StartTransitionInAnimation itself once the view has been
        /// built.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get { return false; }
        }
		public override void Initialize(BaseInitialData data)
        {
            // A null or differently typed data leaves profileModel null, and Start then falls back
            // to loading the current user's own profile.
            var initialData = data as InitialData;

            if (initialData == null)
            {
                return;
            }

            profileModel = AriesSingleton<ProfileModelFactory>.Instance.Create(initialData.aliceProfileDataRes);
        }

        #region Coroutine

        /// <summary>
        /// 開始
        /// </summary>
        private IEnumerator Start()
        {
            // The transition mask is shown before any data work starts.
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            // Flipped by whichever branch runs; both branches finish asynchronously through
            // callbacks, so the coroutine polls this flag.
            bool initFinished = false;
            if (profileModel != null)
            {
                profileTopParts.SetData(profileModel);
                profileTopParts.SetUI(() => initFinished = true);
            }
            else
            {
                StartCoroutine(GetSelfProfile(() => initFinished = true));
            }
            // Waits for the flag, then for the end of that frame, before the in-animation starts.
            yield return new WaitUntil(() => initFinished);
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
            yield break;
        }

        private IEnumerator GetSelfProfile(System.Action callback)
        {
            // Filled from the repository callback; the profile request below needs its UserId, so
            // nothing is sent until this flag is set.
            bool isUserDataFinished = false;
            UserModel userModel = null;

            StartCoroutine(
                AriesSingleton<UserModelRepository>.Instance.GetUserData((userDataRes) =>
                {
                    userModel = userDataRes;
                    isUserDataFinished = true;
                }, OnShowErrorPopup));
            yield return new WaitUntil(() => isUserDataFinished);

            // A failed profile request shows the error popup and still calls callback, so Start
            // does not keep waiting with the mask shown.
            ProfileApi.GetAliceTargetProfileData(
                    userModel.UserId,
                    (res) =>
                    {
                        // Replaces profileModel with the fetched profile before handing it to the
                        // parts, so later handlers act on this user.
                        profileModel = AriesSingleton<ProfileModelFactory>.Instance.Create(res);
                        profileTopParts.SetData(profileModel);
                        profileTopParts.SetUI(() => callback());
                    },
                    (error) =>
                    {
                        OnShowErrorPopup(error);
                        callback();
                    }
                );
            yield break;
        }


        #region イベント

        /// <summary>
        /// ユーザーネーム出すポップアップ
        /// </summary>
        public void OnUserNamePopupButtonClecked()
        {
            // Prefills the popup with the name currently shown by the parts, with an empty second
            // argument.
            var data = new UserNameEditPopupParts.InitialData(profileTopParts.GetUserName(), "");
            OnShowPopup("UserNameEditPopupParts", data);
        }

        /// <summary>
        /// ユーザーの一言出すポップアップ
        /// </summary>
        public void OnUserCommentPopupButtonClecked()
        {
            var data = new UserCommentEditPopupParts.InitialData(profileTopParts.GetUserComment(), "");
            OnShowPopup("UserCommentEditPopupParts", data);
        }

        public void OnUserNameOkButtonClicked(UserNameEditPopupParts userNameEditPopupParts)
        {
            // The popup decides whether a rename is allowed; if not, the click is ignored with no
            // message.
            if (!userNameEditPopupParts.IsCanUpdateUserName())
            {
                return;
            }

            // Takes the text of the first InputField found under popupList, so it relies on the
            // open popup containing that field.
            string userName = popupList.gameObject.GetComponentInChildren<InputField>().text;
            // Only null or empty input is caught here; a whitespace-only name passes and goes on
            // to the filter and the server.
            if (string.IsNullOrEmpty(userName))
            {
                userNameEditPopupParts.SetErrorMessage("請輸入名字。");
                return;
            }

            // Steps run in this order: local empty check, keyword filter, then SetUserName. Only a
            // success response updates the shown name and closes the popup. A failure response
            // puts the server message in the popup and leaves it open.
            FilterString(userName, delegate()
            {
                ProfileApi.SetUserName(
                userName,
                (res) =>
                {
                    if (res.success)
                    {
                        profileTopParts.UpdateUserName(userName);
                        OnHidePopup(popupList.Popup);
                    }
                    else
                    {
                        userNameEditPopupParts.SetErrorMessage(res.message);
                    }
                },
                (error) => OnShowErrorPopup(error));

            });


		}

        public void OnUserCommentOkButtonClicked(UserCommentEditPopupParts userCommentEditPopupParts)
        {
            // Same flow as the name edit, but with no IsCanUpdateUserName-style gate before
            // reading the input.
            string userComment = popupList.gameObject.GetComponentInChildren<InputField>().text;
            if (string.IsNullOrEmpty(userComment))
            {
                userCommentEditPopupParts.SetErrorMessage("請輸入留言。");
                return;
            }

            FilterString(userComment, delegate()
            {
               ProfileApi.SetComment(
                   userComment,
                   (res) =>
                   {
                       if (res.success)
                       {
                           profileTopParts.UpdateUserComment(userComment);
                           OnHidePopup(popupList.Popup);
                       }
                       else
                       {
                           userCommentEditPopupParts.SetErrorMessage(res.message);
                       }
                   },
                   (error) => OnShowErrorPopup(error));

            });
		}

        // フィルター処理します
        private void FilterString(string str, System.Action onSuccess)
        {
            // 空白文字除去
            Aries.GameLib.KeywordFilter.FilterText(str, delegate(QuaviNex.KeywordFilter.Result result)
            {
                // The filter answers through a callback. BLACK and ERROR both show the same fixed
                // OK popup and never call onSuccess. Any other result runs onSuccess, so the API
                // request is only sent after the filter has replied.
                switch (result)
                {
                    case QuaviNex.KeywordFilter.Result.BLACK:
                    case QuaviNex.KeywordFilter.Result.ERROR:
                        OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData("由於含有不適當的文字，無法輸入。"));
                        break;
                    default:
                        // NG含んでない場合動かす
                        onSuccess();
                        break;
                }
            });
        }

        ///ギルドアイコンをクリックした時に呼ばれるイベントです。
        public void OnProfileGuildButtonClicked(int guildDataId, bool isGuildAvailable, bool isJoinGuild)
        {
            // Compares the current user's PlayerId with the shown profile's PlayerId to tell an
            // own profile from another player's.
            var model = AriesSingleton<UserModelRepository>.Instance.GetOwn();

            bool IsSameProfile = (model.PlayerId == profileModel.PlayerId);

            // On the own profile with a guild, a GuildControllerExtension is added to this
            // GameObject and opens the own guild top; without one, the mini tutorial's
            // guild-disabled message is shown.
            if (IsSameProfile)
            {
                if (isGuildAvailable)
                {
                    var c = gameObject.AddComponent<GuildControllerExtension>();
                    c.TransitionToGuildTopSceneAsOwnGuild();
                }
                else
                {
                    var miniTutorialModel =
                        AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();

                    var e = new GeneralPopupView.InitData(miniTutorialModel.GuildDisableMessage, null, null);

                    OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, e, null);

                }

            }
            else if (isGuildAvailable)//otherprofile and guild.
            {

                // Another player's guild opens only when isGuildAvailable and isJoinGuild are both
                // true; otherwise the click does nothing.
                if (isJoinGuild)
                {
                    var c = gameObject.AddComponent<GuildControllerExtension>();
                    c.TransitionToGuildTopScene(guildDataId);
                }


            }

        }

        /// <summary>
        /// ギルド招待ボタンクリック時の処理です。
        /// </summary>
        public void OnGuildInvitationButtonClicked(bool isGuildAvailable, bool isSelfGuildJoined)
        {
            // The invitation is offered only when both flags are true; any other combination is
            // ignored silently.
            if (isGuildAvailable)//加入ギルドあり
            {
                if (isSelfGuildJoined)//自分がギルドあり
                {
                    var okAction = new Action(() =>
                      {
                          // Runs only after the player confirms. The server's message is shown
                          // as-is, whatever the outcome of the request.
                          GuildInvitationApi.GuildInvitationRequest(profileModel.UserId, (res) =>
                            {
                                BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName,
                                    new GeneralPopupView.InitData(res.message),
                                    null);
                            },
                            (error) => OnShowErrorPopup(error));
                      });

                    // For a UserName of "abc" this yields "要邀請【abc】加入嗎？".
                    var content = string.Format("要邀請【{0}】加入嗎？", profileModel.UserName);
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName,
                        new GeneralPopupView.InitData(content, okAction, null), null);
                }
            }
        }

        public void OnUnFollowButtonClicked()
        {
            var okAction = new Action(() =>
                    {
                        // Runs on confirm. A success response passes true to SwitchFollowButton,
                        // while the follow paths pass false. A non-success response shows nothing.
                        RelationShipApi.SetDeleteRelationAlice(
                            profileModel.UserId,
                            (res) =>
                            {
                                if (res.success)
                                {
                                    profileTopParts.SwitchFollowButton(true);
                                    OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData("解除追蹤了。"), null);
                                }
                            },
                            (error) => OnShowErrorPopup(error));
                    }
            );

            var e = new GeneralPopupView.InitData("要解除追蹤嗎？", okAction, null);

            OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, e, null);
        }

        public void OnUnBlockButtonClicked()
        {
            var okAction = new Action(() =>
                    {
                        RelationShipApi.SetUnblockRelationAlice(
                            profileModel.UserId,
                            (res) =>
                            {
                                if (res.success)
                                {
                                    profileTopParts.SwitchBlockButton(true);
                                    // The chat button state is recomputed from the relationship
                                    // string in the response, not from profileModel.Relationship.
                                    profileTopParts.SwitchOnChatButton(ConvertStringToType(res.relationshipData.relationship));
                                    OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData(profileModel.UserName + "已移出黑名單。"), null);
                                }
                            },
                            (error) => OnShowErrorPopup(error));
                    }
            );

            var e = new GeneralPopupView.InitData("要解除封鎖嗎？", okAction, null);

            OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, e, null);
        }


        public void OnWeaponButtonClicked()
        {
            profileTopParts.SetWeaponData();
        }

        public void OnNightmareButtonClicked()
        {
            profileTopParts.SetNightmareData();
        }

        /// <summary>
        /// 聊天按鈕
        /// </summary>
        public void OnChatButtonClicked(bool canClick)
        {
            // A false canClick is ignored silently. Otherwise the popup name is routed through the
            // OnShowPopup override below, which sets up chat instead of opening a page popup.
            if (canClick)
            {
                OnShowPopup("NormalChatTopPopup");
            }
        }

        /// <summary>
        /// ユーザー称号設定画面への遷移
        /// </summary>
        public void OnUserTitleSelectButtonClicked()
        {
            var initialUserData = new UserTitleSelectController.InitialData(profileModel.UserId);
            // Passes the shown profile's UserId; UserTitleSelectController sends any id other than
            // the current user's back to ProfileTop.
            BaseController.Instance.OnTransitionSceneStart<UserTitleSelectController>(AppDefine.SceneType.UserTitleSelect.ToString(), initialUserData, null, TransitionTime);
        }

        /// <summary>
        /// プレイヤーID横のコピーボタン
        /// </summary>
        public void OnPlayerIdCopyButtonClicked()
        {
            // Copies the ID string held by the parts, not a value from profileModel.
            NativeUtilitiesPluginInterface.SetClipBoard(profileTopParts.PlayerIdString);
            var data = new GeneralPopupView.InitData("已複製ID。");
            OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, data);
        }

        /// <summary>
        /// フォローボタン
        /// </summary>
        public void OnFollowButtonClicked()
        {
            // Only Followed takes the accept path; None, Friend, Block and any other value all
            // send a new follow request.
            switch (profileModel.Relationship)
            {
                case RelationShipStatusEnum.None:
                    RegistNewRelationship(profileModel.UserId);
                    break;
                case RelationShipStatusEnum.Followed:
                    AcceptRelationship(profileModel.UserId);
                    break;
                case RelationShipStatusEnum.Friend:
                case RelationShipStatusEnum.Block:
                default:
                    RegistNewRelationship(profileModel.UserId);
                    break;
            }
        }

        /// <summary>
        /// 新規フォロー
        /// </summary>
        private void RegistNewRelationship(int userId)
        {
            // The confirm popup comes first; the API call runs only from its OK action.
            var okAction = new Action(() =>
                    {
                        RelationShipApi.RegistFriendRelationAlice(
                            userId,
                            (res) =>
                            {
                                if (res.success)
                                {
                                    // Passing false here is the counterpart of the true passed
                                    // after an unfollow.
                                    profileTopParts.SwitchFollowButton(false);
                                    OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData(profileModel.UserName + "被你追蹤了。"), null);
                                }
                            },
                            (error) => OnShowErrorPopup(error));
                    }
            );

            var e = new GeneralPopupView.InitData("要追蹤玩家嗎？", okAction, null);

            OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, e, null);
        }

        /// <summary>
        /// 承認
        /// </summary>
        private void AcceptRelationship(int userId)
        {
            // Shows the same question and success text as RegistNewRelationship; only the API call
            // differs.
            var okAction = new Action(() =>
                    {
                        RelationShipApi.AcceptFriendRelationAlice(
                            userId,
                            (res) =>
                            {
                                if (res.success)
                                {
                                    profileTopParts.SwitchFollowButton(false);
                                    OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData(profileModel.UserName + "被你追蹤了。"), null);
                                }
                            },
                            (error) => OnShowErrorPopup(error));
                    }
            );

            var e = new GeneralPopupView.InitData("要追蹤玩家嗎？", okAction, null);

            OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, e, null);

        }

        public void OnBlockButtonClicked()
        {
            var okAction = new Action(() =>
                {
                    RelationShipApi.BlockRelationDataAlice(
                        profileModel.UserId,
                        (res) =>
                        {
                            if (res.success)
                            {
                                // Blocking passes false to SwitchBlockButton, and unblocking
                                // passes true. The chat button follows the relationship string
                                // returned by the server.
                                profileTopParts.SwitchBlockButton(false);
                                profileTopParts.SwitchOnChatButton(ConvertStringToType(res.relationshipData.relationship));
                                OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData("已登錄在黑名單。"), null);
                            }
                        },
                        (error) => OnShowErrorPopup(error));
                }
            );

            var e = new GeneralPopupView.InitData("真的要封鎖嗎？", okAction, null);

            OnShowPopup<GeneralPopupView.InitData>(CommonQuestionPopupName, e, null);
        
}
#endregion

        #endregion

        #region Popup
        public override void OnShowPopup(string pagePopupName, Action action = null)
		{
			// Only "NormalChatTopPopup" is intercepted; every other name goes to the base
			// implementation with just the name.
			switch (pagePopupName)
			{
                case "NormalChatTopPopup":
                    // Chat is set up for the shown profile's user id and name; no base popup is
                    // opened for this name.
                    SetUpChatExtension(profileModel.UserId, profileModel.UserName);
                    break;
				default:
					base.OnShowPopup(pagePopupName);
					break;
			}
		}

        #endregion

        #region Private
        private RelationShipStatusEnum ConvertStringToType(string text)
        {
            // Result used when no enum name matches the text.
            var relationShipStatus = RelationShipStatusEnum.None;
            var relationShipStatusList = Enum.GetValues(typeof(RelationShipStatusEnum));
            // Case-insensitive match against the enum member names: "followed" gives Followed,
            // "FRIEND" gives Friend, and an unknown string gives None. A null text throws on
            // ToLower.
            foreach(RelationShipStatusEnum relationShip in relationShipStatusList){
                if (relationShip.ToString().ToLower() == text.ToLower())
                {
                    relationShipStatus = relationShip;
                    break;
                }
            }
            return relationShipStatus;
        }
        #endregion
    }
}
