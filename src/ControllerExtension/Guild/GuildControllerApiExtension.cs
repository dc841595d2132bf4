/*
 * Wraps the guild, guild search, invitation, settings and ranking HTTP calls for guild screens,
 * turns their responses into models through the matching factories, and hands the results to
 * caller callbacks. Many write operations follow one pattern: build an Action that makes the
 * request, show a CommonQuestionPopup carrying that Action, and on success show a CommonOKPopup
 * that often carries the caller's callback as its action. Requests given OnError as their error
 * handler show an error popup whose close moves to the guild top scene or the non-affiliated scene
 * through the GuildControllerExtension fetched in Start. Guild creation runs as a coroutine that
 * first waits for creation and then for a fresh own-guild fetch.
 */
using Aries.Common;
using Alice.Model.Guild;
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.View.Common;
using UnityEngine;
using Aries.Http;
using Alice.Net.Http.Guild;
using Alice.Data.Guild;
using Alice.View.Common.Popup;
using Alice.Data.Ranking;
using Alice.Manager.LocalPush;
using RenvaNix.Core.Common;
using Alice.Net.Http.Ranking;
using Alice.Model.User;
using Alice.Controller.Common;

namespace Alice.ControllerExtension.Guild
{
    /// <summary>
    /// A MonoBehaviour, so StartCoroutine in ExecCreateGuild and ExecGuildUserConfig runs on this
    /// component, and Start must run before OnError's close handler can use the extension field.
    /// </summary>
    public class GuildControllerApiExtension : MonoBehaviour
    {
        /// <summary> 専用コントローラ </summary>
	    protected GuildControllerExtension extension;

        /// <summary>
        /// Fills the extension field from the same GameObject; OnError's close handler reads this
        /// field, so a GuildControllerExtension has to sit beside this component.
        /// </summary>
        private void Start()
        {
            // GetComponent yields null when no such component is attached, and OnError's close
            // handler would then fail when it calls into it.
            extension = GetComponent<GuildControllerExtension>();
        }

        #region ドメイン知識

        /// <summary>
        /// 自身の公際モデルの取得
        /// </summary>
        /// <param name="callback"></param>
        public void GetOwnGuildModel(Action<GuildModel> callback)
        {
            // This overload takes no guild id and answers with the guild data, the own-guild data
            // and the user's guild config together; errors are not handled here because null is
            // passed as the handler.
            GuildApi.GetGuildData(res =>
            {
                // All three response parts go to one factory call, so the resulting GuildModel
                // combines shared guild data with the caller's own membership data.
                var guildModel = GuildModelFactory.Instance.Create(res.guildData, res.guildOwnData, res.myGuildUserConfigData);
                callback(guildModel);

            }, null, false);
        }

        /// <summary>
        /// 公会ID指定で自身の公会モデルの取得
        /// </summary>
        /// <param name="callback"></param>
        public void GetGuildModelByGuildDataId(int guildDataId, bool isApplying, Action<GuildModel> callback)
        {
            // Unlike GetOwnGuildModel, only res.guildData is used, so the model carries public
            // guild data plus the caller-supplied isApplying flag and no own-membership data.
            GuildApi.GetGuildData(guildDataId, res =>
            {
                // Data are built in two stages: record to GuildDataModel here, then GuildDataModel
                // to GuildModel on the next line.
                var guildDataModel = GuildDataModelFactory.Instance.Create(res.guildData);
                var guildModel = GuildModelFactory.Instance.Create(guildDataModel, isApplying);
                callback(guildModel);

            }, null, false);
        }

        /// <summary>
        /// 公会ID指定で自身の公会メンバーリストの取得
        /// </summary>
        /// <param name="callback"></param>
        public void GetGuildMemberList(int guildDataId, Action<GuildMemberInfo[]> callback)
        {
            // The member array is passed on exactly as the server returned it, without any model
            // conversion; null is passed as the error handler.
            GuildApi.GuildMemberList(guildDataId, res =>
            {
                callback.Invoke(res.guildMemberList);
            }, null);
        }

        /// <summary>
        /// おすすめ公会リスト取得
        /// </summary>
        /// <param name="callback"></param>
        public void GetRecommendGuildDataList(Action<List<GuildDataModel>> callback)
        {
            // The list is created before the request and filled only inside the response handler,
            // so the callback always gets a new list whose order follows res.guildDataList.
            List<GuildDataModel> recommendGuildDataList = new List<GuildDataModel>();
            GuildSearchApi.GuildRecommendSearch(res =>
            {
                // Each GuildDataRecord is turned into a GuildDataModel one by one; an empty
                // guildDataList gives the callback an empty list.
                foreach (GuildDataRecord guildData in res.guildDataList)
                {
                    recommendGuildDataList.Add(GuildDataModelFactory.Instance.Create(guildData));
                }
                callback(recommendGuildDataList);
            }, null);
        }

        /// <summary>
        /// 申請中の公会モデル取得
        /// </summary>
        /// <param name="callback"></param>
        public void GetApplyingGuildModel(Action<GuildModel> callback)
        {
            // 申請中の公会データリスト取得
            GuildApi.UserJoinRequestList(res =>
            {
                // Starts as null and is always assigned by the factory below before the callback
                // runs.
                GuildModel guildModel = null;

                // 公会データ取得
                GuildDataRecord guildData = null;
                // Only the first entry of the list is used. With an empty list guildData stays
                // null and is still passed to the factory, so the callback gets whatever model the
                // factory builds from null.
                if (res.guildDataList.Length > 0) guildData = res.guildDataList[0];
                // The GuildModel built from this is always marked as applying, because true is
                // passed as the second argument.
                GuildDataModel guildDataModel = GuildDataModelFactory.Instance.Create(guildData);

                // 公会モデル取得
                guildModel = GuildModelFactory.Instance.Create(guildDataModel, true);
                callback(guildModel);

            }, null);
        }

        // 申請中の公会リストを取得
        public void GetGuildJoinRequestModelList(Action<List<GuildJoinRequestModel>> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The caller's onError, which defaults to null, goes straight to the request, so this
            // method adds no error popup of its own.
            GuildApi.GuildJoinRequestList(res =>
            {
                // A new list is built per response, so the callback never sees results from an
                // earlier call.
                List<GuildJoinRequestModel> guildJoinRequestModelList = new List<GuildJoinRequestModel>();

                // 公会モデル取得
                foreach (GuildJoinRequestData guildJoinRequestData in res.guildJoinRequestList)
                {
                    // Each raw join request record is converted in two steps, first to a data
                    // model and then to the GuildJoinRequestModel that is added to the list.
                    var guildJoinRequestDataModel = GuildJoinRequestDataModelFactory.Instance.Create(guildJoinRequestData);
                    var guildJoinRequestModel = GuildJoinRequestModelFactory.Instance.Create(guildJoinRequestDataModel);
                    guildJoinRequestModelList.Add(guildJoinRequestModel);
                }
                callback(guildJoinRequestModelList);

            }, onError);
        }

        /// <summary>
        /// 届いている公会へのお誘いリストを取得
        /// </summary>
        /// <param name="callback"></param>
        public void GetGuildInvitationList(Action<List<GuildInvitationMemberModel>> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Same two-step pattern as GetGuildJoinRequestModelList, using the invitation
            // factories; the caller's onError is passed through unchanged.
            GuildInvitationApi.GuildInvitationList(res =>
            {
                List<GuildInvitationMemberModel> guildInvitationMemberModelList = new List<GuildInvitationMemberModel>();

                // プレイヤー招待モデル群作成
                foreach (GuildInvitationList guildInvitationList in res.guildInvitationList)
                {
                    // The loop variable's type is named GuildInvitationList even though it is a
                    // single element of res.guildInvitationList.
                    var guildInvitationMemberDataModel = GuildInvitationMemberDataModelFactory.Instance.Create(guildInvitationList);
                    var guildInvitationMemberModel = GuildInvitationMemberModelFactory.Instance.Create(guildInvitationMemberDataModel);
                    guildInvitationMemberModelList.Add(guildInvitationMemberModel);
                }
                callback(guildInvitationMemberModelList);

            }, onError);
        }
        #endregion

        #region 通信関連
        /// <summary>
        /// 公会作成実行
        /// </summary>
        public void ExecCreateGuild(string guildName, string guildDescription, PopupView popupView, Action callback)
        {
            // The lambda runs only after CreateGuild has seen both the creation response and the
            // own-guild refetch complete.
            StartCoroutine(CreateGuild(guildName, guildDescription, () =>
            {
                // 確認ポップアップ非表示
                BaseController.Instance.OnHidePopup(popupView);

                // ローカルプッシュ削除
                SingletonMonoBehaviour<LocalPushManager>.Instance.RemoveGvgBattleStartTimeLocalNotifications();

                // イベント完了ポップアップ表示
                string message = "已創立公會。";
                // Wraps the caller's callback so that it runs only through the OK popup.
                Action action = () =>
                {
                    callback();
                };
                // The popupView passed in is hidden and the GVG battle start notifications are
                // cleared before this completion popup appears.
                BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, action));

            }));
        }

        /// <summary>
        /// 申請入会実行
        /// </summary>
        public void ExecJoinRequest(int guildDataId, string guildName, bool isAutoAccept, bool existsAppliyngGuild, Action callback)
        {
            // 公会入会API
            Action action = () =>
            {
                // Runs only when the confirmation popup invokes the action. The server's
                // res.message is shown, and the caller's callback becomes that OK popup's action.
                GuildApi.GuildJoinRequest(guildDataId, res =>
                {
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(res.message, callback));

                }, OnError);
            };

            // 確認ポップアップ
            string message = existsAppliyngGuild ? "確定取消申請中的公會要求，\n對【{0}】發送新的申請入會要求嗎？" : "申請加入【{0}】。\n確定嗎？";
            // Both texts have a single {0}, which is filled with guildName; existsAppliyngGuild
            // only chooses which text is used.
            message = string.Format(message, guildName);
            // No request is sent here; the join request is made only if this question popup
            // invokes the action.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 申請入会キャンセル実行
        /// </summary>
        public void ExecJoinRequestCancel(int guildDataId, string guildName, Action callback)
        {
            // 公会入会リクエストキャンセルAPI
            Action action = () =>
            {
                // Called with the target guildDataId only after confirmation; on success the
                // server's message is shown with the caller's callback attached.
                GuildApi.UserJoinRequestCancel(guildDataId, res =>
                {
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(res.message, callback));

                }, OnError);
            };

            // 確認ポップアップ
            string message = string.Format("取消對【{0}】的申請入會要求。\n確定嗎？", guildName);
            // The cancel request stays pending until this popup invokes the action.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 個人設定実行
        /// </summary>
        public void ExecGuildUserConfig(int[] gvgTimeTypeArray, bool isInvitationSearch, int invitationGvgJoinType, int invitationGuildRankType, int[] invitationActionTypeArray, bool isFrontRowChange, PopupView popupView, Action<UserModel> callback)
        {
            // 確認ポップアップ非表示
            BaseController.Instance.OnHidePopup(popupView);

            // The popup is hidden before the request is sent, so it is already gone if the request
            // fails and OnError shows its error popup. The two trailing booleans are passed in the
            // opposite order to this method's own parameters.
            GuildSettingsApi.SetGuildUserConfig(gvgTimeTypeArray, invitationGvgJoinType, invitationGuildRankType, invitationActionTypeArray, isInvitationSearch, isFrontRowChange, res =>
            {
                // ユーザー情報取得
                StartCoroutine(UserModelRepository.Instance.GetUserData(userModel =>
                {
                    // Assigned on both branches below, so it is always set before the popup is
                    // built.
                    string message;
                    // The completion text depends only on the isInvitationSearch argument, not on
                    // anything in the response.
                    if (isInvitationSearch)
                    {
                        message = "已設定為等待公會邀請。\n當有邀請寄來時，將會在首頁通知您。";
                    }
                    else
                    {
                        // Used when invitation search is turned off, and so for any call that only
                        // changes the other settings.
                        message = "已反映個人設定。";
                    }

                    // 完了ポップアップ表示
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message));

                    // Called right after the OK popup is shown, without waiting for it to close,
                    // and with the user model freshly loaded by UserModelRepository rather than
                    // built from the settings response.
                    callback(userModel);

                }));
            }, OnError);
        }

        /// <summary>
        /// 公会名検索実行
        /// </summary>
        public void ExecGuildNameSearch(string guildName, Action<GuildSearchRes> callback)
        {
            // Passes the whole search response to the caller unchanged; null is passed as the
            // error handler.
            GuildSearchApi.GuildSearch(guildName, res =>
            {
                callback(res);
            }, null);
        }

        /// <summary>
        /// 公会詳細検索実行
        /// </summary>
        public void ExecGuildConditionsSearch(int[] gvgTimeTypeArray, int styleType, int gvgJoinType, int[] actionTypeArray, Action<GuildSearchRes> callback)
        {
            // Same GuildSearch call name as the name search but the overload for condition arrays;
            // the raw response is passed through.
            GuildSearchApi.GuildSearch(gvgTimeTypeArray, styleType, gvgJoinType, actionTypeArray, res =>
            {
                callback(res);

            }, null);
        }

        /// <summary>
        /// 公会脱退実行
        /// </summary>
        public void ExecLeaveGuild(Action callback)
        {
            // One variable is shared by the confirmation text and the completion closure; the
            // closure overwrites it only when the leave response arrives.
            string message = string.Empty;

            // 公会脱退API
            Action action = () =>
            {
                // Sent only after confirmation. On success it clears the GVG battle start local
                // notifications before the OK popup that runs the caller's callback.
                GuildApi.GuildLeave(res =>
                {
                    // ローカルプッシュ削除
                    SingletonMonoBehaviour<LocalPushManager>.Instance.RemoveGvgBattleStartTimeLocalNotifications();

                    // 完了ポップアップ表示
                    message = "已退出公會。";
                    // The callback becomes this popup's action, so the caller's follow-up waits on
                    // the popup.
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, callback));

                }, OnError);
            };

            // 確認ポップアップ
            message = "確定要退出公會嗎？";
            // This assignment happens before the popup is shown, so the question text is the one
            // displayed; the completion text is set later in the response handler.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 公会解散実行
        /// </summary>
        public void ExecRemoveGuild(Action callback)
        {
            // Shared with the closure below the same way as in ExecLeaveGuild.
            string message = string.Empty;

            // 公会解散API
            Action action = () =>
            {
                // Mirrors ExecLeaveGuild with the disband call: notifications are cleared, then
                // the completion popup carries the callback.
                GuildApi.GuildRemove(res =>
                {
                    // ローカルプッシュ削除
                    SingletonMonoBehaviour<LocalPushManager>.Instance.RemoveGvgBattleStartTimeLocalNotifications();

                    // 完了ポップアップ表示
                    message = "已解散公會。";
                    // The caller's callback runs through the popup's action, not directly from the
                    // response.
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, callback));

                }, OnError);
            };

            // 確認ポップアップ
            message = "確定要解散公會嗎？";
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 公会メンバーキック実行
        /// </summary>
        public void ExecRemoveMember(int userId, string userName, int guildDataId, Action<GuildMemberInfo[]> callback)
        {
            // Holds the confirmation text first and the completion text after the removal
            // response.
            string message = string.Empty;

            // 公会メンバーキックAPI
            Action action = () =>
            {
                // Removes userId from guildDataId only after confirmation; the response carries
                // the updated member list.
                GuildApi.GuildMemberRemove(guildDataId, userId, res =>
                {
                    // 完了ポップアップ表示
                    message = string.Format("已將{0}除名。", userName);
                    // The updated list from res is captured and given to the callback only when
                    // the OK popup runs its action.
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, () =>
                    {
                        // The caller receives the server's member list after the removal, so it
                        // does not need to fetch the list again.
                        callback(res.guildMemberList);
                    }));

                }, OnError);
            };

            // 確認ポップアップ
            message = string.Format("要將{0}除名嗎？", userName);
            // userName is formatted into both the question and the completion text.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// プレイヤーID指定で公会招待情報検索実行
        /// </summary>
        public void ExecGuildInvitationSearchByPlayerId(int playerId, Action<GuildInvitationSearchRes> callback)
        {
            // The playerId overload of GuildInvitationSearch; the raw response is passed through
            // and null is passed as the error handler.
            GuildInvitationApi.GuildInvitationSearch(playerId, res =>
            {
                callback(res);
            }, null);
        }

        /// <summary>
        /// 招待条件指定で公会招待情報検索実行
        /// </summary>
        public void ExecGuildInvitationSearchByConditions(int gvgJoinType, List<int> actionTypeList, PopupView popupView, Action<GuildInvitationSearchRes> callback)
        {
            // 確認ポップアップ非表示
            BaseController.Instance.OnHidePopup(popupView);

            // The list is copied to an array for the request; a null actionTypeList would throw
            // here, after popupView has already been hidden.
            GuildInvitationApi.GuildInvitationSearch(gvgJoinType, actionTypeList.ToArray(), res =>
            {
                callback(res);
            }, null);
        }

        /// <summary>
        /// 公会参加,加入申請承認実行
        /// </summary>
        public void ExecJoinRequestApproval(int userId, string userName, Action<GuildJoinRequestData[]> callback)
        {
            // 公会入会許可API
            Action action = () =>
            {
                // Approves by userId after confirmation. On success it first starts a reload of
                // the join request list and then shows the server message.
                GuildApi.GuildJoinRequestApproval(userId, res =>
                {
                    // 加入申請データリスト再読み込み
                    GuildJoinRequestModelList(callback);

                    // 完了ポップアップ表示
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(res.message));

                }, OnError);
            };

            // 確認ポップアップ
            string message = string.Format("要允許【{0}】加入嗎？", userName);
            // Approval is sent only if this popup invokes the action.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));

        }

        /// <summary>
        /// 公会参加,加入申請拒否実行
        /// </summary>
        public void ExecJoinRequestDeny(int userId, string userName, Action<GuildJoinRequestData[]> callback)
        {
            // 公会入会拒否API
            Action action = () =>
            {
                // Same flow as approval with the deny call: reload the pending list, then show
                // res.message.
                GuildApi.GuildJoinRequestDeny(userId, res =>
                {
                    // 加入申請データリスト再読み込み
                    GuildJoinRequestModelList(callback);

                    // 完了ポップアップ表示
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(res.message));

                }, OnError);
            };

            // 確認ポップアップ
            string message = string.Format("要拒絕【{0}】加入嗎？", userName);
            // Nothing is sent until this popup invokes the action.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 公会正式招待実行
        /// </summary>
        public void ExecInvitationRequest(int userId, string userName, Action callback)
        {
            // 公会正式招待API
            Action action = () =>
            {
                // Sends the invitation for userId after confirmation.
                GuildInvitationApi.GuildInvitationRequest(userId, res =>
                {
                    // Unlike most methods here, the callback runs before the OK popup is shown and
                    // does not wait for the popup.
                    callback();

                    // 完了ポップアップ表示
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(res.message));
                }, OnError);
            };

            // 確認ポップアップ
            string message = string.Format("要邀請【{0}】加入嗎？", userName);
            // The request is made only through the action attached to this popup.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 公会正式招待キャンセル実行
        /// </summary>
        public void ExecInvitationCancel(int userId, string userName, Action callback)
        {
            // 公会正式招待キャンセルAPI
            Action action = () =>
            {
                // Cancels the invitation for userId after confirmation.
                GuildInvitationApi.GuildInvitationCancel(userId, res =>
                {
                    // As in ExecInvitationRequest, the callback runs at once and the popup
                    // follows.
                    callback();

                    // 完了ポップアップ表示
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(res.message));
                }, OnError);
            };

            // 確認ポップアップ
            string message = string.Format("要取消對【{0}】\n的邀請嗎？", userName);
            // The text contains a line break between the name and the rest of the question.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 公会団長委譲実行
        /// </summary>
        public void ExecGuildMasterMigration(int userId, string guildName, Action<GuildMemberInfo[]> callback)
        {
            // 公会団長移譲API
            Action action = () =>
            {
                // Transfers the master role to userId; the response includes the updated member
                // list.
                GuildSettingsApi.GuildMasterMigration(userId, res =>
                {
                    // 完了ポップアップ表示
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(res.message, () =>
                    {
                        // The member list is delivered only when the OK popup runs its action.
                        callback(res.guildMemberList);
                    }));

                }, OnError);
            };

            // 確認ポップアップ
            string message = string.Format("將權限轉讓給【{0}】。\n確定嗎？", guildName);
            // The guildName argument fills {0}, the name of whoever takes over the role.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 公会副団長設定実行
        /// </summary>
        public void ExecSetGuildSubMaster(int userId, int guildDataId, string guildName, bool isSetting, string guildRoleName, Action<GuildMemberInfo[]> callback)
        {
            // Shared between the confirmation text set below and the completion text set in the
            // response handler.
            string message = string.Empty;

            // 公会副長任命API
            Action action = () =>
            {

                // isSetting decides both the request (appoint or remove) and which texts are
                // shown.
                GuildSettingsApi.SetGuildSubMaster(userId, isSetting, res =>
                {
                    // 完了ポップアップ表示
                    message = isSetting ? "已任命。" : "已卸除職位。";
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, () =>
                    {
                        // The caller gets the server's updated member list after the popup action
                        // runs.
                        callback(res.guildMemberList);
                    }));

                }, OnError);
            };

            // 確認ポップアップ
            message = isSetting ? "將【{0}】任命為{1}。\n確定嗎？" : "卸除【{0}】的{1}職位。\n確定嗎？";
            // {0} takes the guildName argument and {1} the role name, for example "將【X】任命為Y。" when
            // isSetting is true.
            message = string.Format(message, guildName, guildRoleName);
            // The appoint or remove request waits on this popup invoking the action.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 基本情報変更実行
        /// </summary>
        public void ExecChangeBasicConfiguration(string guildName, string guildDescription, int[] gvgTypeArray, PopupView popupView, Action<GuildDataRecord> callback)
        {
            // No confirmation step; the request is sent at once with the new name, description and
            // type array.
            GuildSettingsApi.SetGuildBasicData(guildName, guildDescription, gvgTypeArray, res =>
            {
                // 基本情報モデル更新
                GuildModelRepository.Instance.Update(res.guildData);

                // 完了ポップアップ非表示
                BaseController.Instance.OnHidePopup(popupView);

                // 完了ポップアップ表示
                var message = "已變更公會資訊。";
                Action action = () =>
                {
                    // Reads res.guildData again when the popup action runs; it is the same record
                    // already written to GuildModelRepository above.
                    var guildDataRecord = res.guildData;
                    // The caller receives the record from the response, matching what the
                    // repository now holds.
                    callback(guildDataRecord);
                };
                BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, action));

            }, OnError);
        }

        /// <summary>
        /// 招集設定変更実行
        /// </summary>
        public void ExecChangeSubscriptionConfiguration(bool isAutoAccept, bool isRecruit, int[] actionArray, int powerType, int joinType, int styleType, string subscriptionComment, PopupView popupView, Action<GuildDataRecord> callback)
        {
            // The three integer recruitment settings are sent as one dictionary under fixed string
            // keys; the keys are distinct, so none of the Add calls can collide.
            Dictionary<string, int> subscriptionDic = new Dictionary<string, int>();
            subscriptionDic.Add("subscriptionPowerType", powerType);
            subscriptionDic.Add("subscriptionGvgJoinType", joinType);
            subscriptionDic.Add("subscriptionStyleType", styleType);

            // The order here is to hide the popup first and then update the repository, the
            // reverse of ExecChangeBasicConfiguration.
            GuildSettingsApi.SetRecruitSettings(isAutoAccept, isRecruit, subscriptionDic, subscriptionComment, actionArray, res =>
            {
                // 完了ポップアップ非表示
                BaseController.Instance.OnHidePopup(popupView);

                // 基本情報モデル更新
                GuildModelRepository.Instance.Update(res.guildData);

                // 完了ポップアップ表示
                var message = "已變更公會資訊。";
                // The callback is deferred to the OK popup's action, as in the basic configuration
                // change.
                Action action = () =>
                {
                    // The same guildData that was just stored in GuildModelRepository.
                    var guildDataRecord = res.guildData;
                    callback(guildDataRecord);
                };
                BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, action));

            }, OnError);
        }

        /// <summary>
        /// gvg通知設定実行
        /// </summary>
        public void ExecSetGvgPushCall(string comment, PopupView popupView, Action<GuildDataRecord> callback)
        {
            // true固定
            bool isCall = true;

            // isCall is always true, so this method only ever sends the comment with the call
            // switched on.
            GuildSettingsApi.SetGvgPushCall(isCall, comment, res =>
            {
                // 完了ポップアップ非表示
                BaseController.Instance.OnHidePopup(popupView);

                // 基本情報モデル更新
                GuildModelRepository.Instance.Update(res.guildData);

                // 完了ポップアップ表示
                var message = "已變更通知留言。";
                // Delivers the updated record only when the popup runs its action.
                Action action = () =>
                {
                    var guildDataRecord = res.guildData;
                    callback(guildDataRecord);
                };
                BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(message, action));

            }, OnError);
        }

        /// <summary>
        /// 作戦情報の登録、修正実行
        /// </summary>
        public void ExecSetGuildTactics(string tacticsDescription, GameObject view, Action callback)
        {
            // No popups are involved; on success the given view is deactivated and then the
            // callback runs.
            GuildSettingsApi.SetGuildTactics(tacticsDescription, res =>
            {
                // On a GameObject, .gameObject returns the object itself, so this deactivates the
                // view that was passed in.
                view.gameObject.SetActive(false);
                callback();

            }, OnError);
        }

        #endregion

        #region new公会API
        /// <summary>
        /// 公会勧誘リストの取得実行
        /// </summary>
        public void ExecInvitationGuildList(Action<GuildDataRecord[]> callback)
        {
            // Passes the raw invitationGuildList array to the caller; failures go to OnError.
            GuildInvitationApi.InvitationGuildList(res =>
            {
                callback(res.invitationGuildList);

            }, OnError);
        }

        /// <summary>
        /// プレイヤー招待（片思い選手）への参加・加入申請を承認実行
        /// </summary>
        public void ExecInvitationApproval(int guildDataId, string guildName, Action callback)
        {
            // プレイヤー招待（片思いプレイヤー）承認API
            Action action = () =>
            {
                // Accepts the invitation from guildDataId after confirmation; the server message
                // and the caller's callback go into the OK popup.
                GuildInvitationApi.GuildInvitationApproval(guildDataId, res =>
                {
                    // 完了ポップアップ表示
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(res.message, callback));

                }, OnError);
            };

            // 確認ポップアップ
            string message = string.Format("答應【{0}】發出的邀請。\n確定嗎？", guildName);
            // guildName is used only in the confirmation text; the request is keyed by
            // guildDataId.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// プレイヤー招待（片思い選手）への参加・加入申請を拒否実行
        /// </summary>
        public void ExecInvitationDeny(int guildDataId, string guildName, Action callback)
        {
            // プレイヤー招待（片思いプレイヤー）拒否API
            Action action = () =>
            {
                // Declines the invitation from guildDataId after confirmation, in the same flow as
                // ExecInvitationApproval.
                GuildInvitationApi.GuildInvitationDeny(guildDataId, res =>
                {
                    // 完了ポップアップ表示
                    BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup", new GeneralPopupView.InitData(res.message, callback));

                }, OnError);
            };

            // 確認ポップアップ
            string message = string.Format("拒絕【{0}】發出的邀請。\n確定嗎？", guildName);
            // The request waits on this popup invoking the action.
            BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonQuestionPopup", new GeneralPopupView.InitData(message, action));
        }

        /// <summary>
        /// 公會排行榜取得
        /// </summary>
        /// <param name="periodType"></param>
        /// <param name="modeType"></param>
        /// <param name="rank"></param>
        /// <param name="pageNo"></param>
        /// <param name="callback"></param>
        public void ExecGetGuildRanking(GuildRankingModel.PeriodType periodType, GuildRankingModel.ModeType modeType, int rank, int pageNo, GuildDataModel ownGuildDataModel, Action<int, List<GuildRankingGuildModel>> callback)
        {
            // The enums are cast to int and sent in the order period, mode, pageNo, rank, which
            // differs from this method's own parameter order; null is passed as the error handler.
            RankingApi.GuildRanking((int)periodType, (int)modeType, pageNo, rank, res =>
            {
                List<GuildRankingGuildModel> guildRankingGuildModelList = new List<GuildRankingGuildModel>();
                // A missing list yields a max page of 0 and an empty list instead of an iteration
                // over null.
                if (res.guildRankingDataList == null)
                {
                    // The empty list was created above, so the callback never gets null.
                    callback(0, guildRankingGuildModelList);
                    return;
                }

                // The page size is fixed at 20. For pageNo 3 the start is 40, and the
                // pre-increment below gives the first row rank 41.
                int index = (res.pageNo - 1) * 20;
                // Ranks are assigned from the order of the server list, not read from the records.
                foreach (GuildRankingDataRecord rankingDataRecord in res.guildRankingDataList)
                {
                    // ownGuildDataModel is passed to every entry so the factory can compare each
                    // row against the own guild.
                    guildRankingGuildModelList.Add(GuildRankingGuildModelFactory.Instance.Create(rankingDataRecord, ++index, ownGuildDataModel));
                }
                // The server's maxPageNo is returned together with the built list.
                callback(res.maxPageNo, guildRankingGuildModelList);

            }, null);
        }

        /// <summary>
        /// 公会gvgring排行榜取得
        /// </summary>
        /// <param name="modeType"></param>
        /// <param name="guildDataId"></param>
        /// <param name="pageNo"></param>
        /// <param name="callback"></param>
        public void ExecGetGvgEventGuildRanking(GuildGvgEventRankingModel.ModeType modeType, int guildDataId, int pageNo, Action<int, List<GuildGvgEventRankingGuildModel>> callback)
        {
            // The id given marks the own guild's row, also when the request sends zero.
            int ownGuildDataId = guildDataId;
            // 自身の見る順位の場合はguildDataIdをゼロにする
            if ((int)modeType == (int)GuildGvgEventRankingModel.ModeType.SelfRanking)
            {
                // Only the request argument is zeroed; ownGuildDataId keeps the caller's value.
                guildDataId = 0;
            }
            // Failures go to OnError, unlike ExecGetGuildRanking, which passes null.
            Alice.Net.Http.GvgEvent.GvgEventApi.GetGvgEventRanking(guildDataId, pageNo, 0, res =>
            {
                // CreateList receives the data list and the kept ownGuildDataId, and the server's
                // maxPageNo goes back with the result.
                callback(res.maxPageNo, GuildGvgEventRankingGuildModelFactory.Instance.CreateList(res.gvgEventRankingDataList, ownGuildDataId));
            }, OnError);
        }
        #endregion

        #region 公会称号

        /// <summary>
        /// 公会称号取得
        /// </summary>
        public void GetGuildTitleList(GuildModel guildModel, Action<List<GuildTitleModel>> callback)
        {
            // The response handler replaces this list with the factory result, so the callback
            // gets the list built from the response.
            List<GuildTitleModel> guildTitleModelList = new List<GuildTitleModel>();
            // guildModel and its GuildDataModel must be non-null, because they are read here and
            // again inside the response handler.
            GuildApi.GuildTitleList(guildModel.GuildDataModel.GuildDataId, res =>
            {
                // 参照可能な称号モデル作成
                guildTitleModelList = GuildTitleModelFactory.Instance.CreateList(guildModel.GuildDataModel.CurrentGuildTitleMstId, res.guildTitleDataList);
                // The factory gets the current title id along with the response's title data, so
                // it can relate each title to the one in use.
                callback(guildTitleModelList);

            }, OnError);
        }

        /// <summary>
        /// 称号設定実行
        /// </summary>
        public void ExecSetGuildTitle(int guildTitleMstId, Action<string> callback)
        {
            // Not read after this point; the callback gets only the server message.
            List<GuildTitleModel> guildTitleModelList = new List<GuildTitleModel>();
            GuildSettingsApi.SetGuildTitle(guildTitleMstId, res =>
            {
                // Passes res.message to the caller, which decides how to show it.
                callback(res.message);
            }, OnError);
        }
        #endregion

        #region 通信関連
        /// <summary>
        /// エラー処理
        /// </summary>
        public void OnError(IEnumerable<TelvonexResError> res)
        {
            // OKボタンコールバック
            System.Action onClose = () =>
            {
                // 公会モデル取得
                GuildModel guildModel = GuildModelRepository.Instance.GetOwn();
                // 公会に加入している状態
                if (guildModel.IsAffiliation)
                {
                    // 公会トップへ遷移
                    extension.TransitionToGuildTopSceneAsOwnGuild();
                }
                else
                {
                    // 未加入シーンへ遷移
                    extension.TransitionToNotAffiliationScene();
                }
            };

            // エラーポップアップ表示
            BaseController.Instance.OnShowErrorPopup(res, onClose);

        }

        /// <summary>
        /// 申請中の公会リストモデルを取得して返す
        /// </summary>
        private void GuildJoinRequestModelList(Action<GuildJoinRequestData[]> callback)
        {
            // Unlike the public GetGuildJoinRequestModelList, this passes the raw
            // GuildJoinRequestData array without model conversion and uses a null error handler;
            // only the approve and deny refreshes call it.
            GuildApi.GuildJoinRequestList(res =>
            {
                // The array is forwarded as the server returned it.
                callback(res.guildJoinRequestList);

            }, null);
        }

        /// <summary>
        /// 公会作成
        /// </summary>
        private IEnumerator CreateGuild(string guildName, string guildDescription, Action callback)
        {
            // 公会作成
            bool hasCreatedGuild = false;
            // The flag is set only by the success handler; failures go to OnError instead.
            GuildApi.CreateGuild(guildName, guildDescription, res =>
            {
                // The WaitUntil below is checked once per frame, so the coroutine moves on in the
                // first frame after this flag becomes true.
                hasCreatedGuild = true;

            }, OnError);

            // 公会作成完了まで待つ
            yield return new WaitUntil(() => hasCreatedGuild);

            // 公会モデル取得
            bool hasGotOwnGuildModel = false;
            // The model from this fetch is not kept; only its completion is waited for before the
            // final callback.
            GetOwnGuildModel(res =>
            {
                // Marks that the own-guild fetch has finished.
                hasGotOwnGuildModel = true;
            });

            // 公会モデル取得完了まで待つ
            yield return new WaitUntil(() => hasGotOwnGuildModel);

            // 全工程完了
            callback();
        }
        #endregion
    }
}
