/*
 * Wraps the quest-out-of-battle, relationship and item HTTP calls in callback-style methods,
 * turning responses into models through factory singletons and keeping the local quest and friend
 * repositories in step with the server. Most calls hand failures to the base controller's error
 * popup, but CheckQuestEvent, CheckQuestUnit and AP recovery use OnError, which adds an action
 * that returns to the quest menu scene through the companion QuestOutBattleControllerExtension.
 * Multi-step flows such as quest results and AP recovery run as coroutines on this MonoBehaviour
 * and wait with WaitUntil on flags set inside API callbacks, so the GameObject must stay active
 * until they complete. Awake has to run before OnError is used, because it resolves the extension
 * field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Aries.Common;
using Alice.Data.QuestOutBattle;
using Alice.Model.Guild;
using Alice.Model.QuestOutBattle;
using Alice.Model.Tutorial;
using Alice.Net.Http.Item;
using Alice.Net.Http.QuestOutBattle;
using Alice.Net.Http.RelationShip;
using Alice.View.Common.Header;
using Alice.ControllerExtension.Guild;
using Alice.Manager.LocalPush;
using Aries.Http;
using Alice.Model.Item;
using Alice.View.Common;
using RenvaNix.Core.Common;

namespace Alice.ControllerExtension.QuestOutBattle {

    /// <summary>
    /// クエストコントローラーのAPIレスポンスクラス
    /// </summary>
#pragma warning disable 0414
    public class QuestOutBattleControllerApiExtension : MonoBehaviour {

        /// <summary>
        /// 拡張クラス
        /// </summary>
        protected QuestOutBattleControllerExtension extension;

        /// <summary>
        /// 初期化
        /// </summary>
        void Awake() {
            // Reuses an extension already on this GameObject and adds one only if GetComponent
            // finds none, so this path creates at most one per object.
            extension = gameObject.GetComponent<QuestOutBattleControllerExtension>();

            if (extension == null) {
                extension = gameObject.AddComponent<QuestOutBattleControllerExtension>();
            }
        }

        /// <summary>
        /// 参加ステータスに応じたユーザクエストリストを取得
        /// </summary>
        /// <param name="joinStatus" cref="QuestJoinStatus">参加ステータス</param>
        /// <param name="callback"></param>
        public void GetUnitQuestList(QuestJoinStatus joinStatus, Action<List<QuestJoinStageModel>> callback) {
            QuestOutBattleApi.GetUnitQuestList((int)joinStatus,
                (res) => {
                    // A null or empty stage list short-circuits to a new empty list, so callers
                    // get a list rather than null and the factory is not run.
                    if (RenvaNix.Util.CollectionUtil.IsNullOrEmpty(res.unitQuestStageList)) {
                        callback(new List<QuestJoinStageModel>());
                        return;
                    }

                    // The factory builds the models from the stage list together with the
                    // in-possible stage list and the job role type count from the same response.
                    callback(AriesSingleton<QuestJoinStageModelFactory>.Instance.CreateList(res.unitQuestStageList, res.inPossibleUnitQuestStageList, res.jobRoleTypeNum));
                }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// ユーザクエスト画面に表示するフレンドリストを取得
        /// </summary>
        /// <param name="callback"></param>
        public void GetFriendList(Action<List<QuestFriendDataModel>> callback) {
            QuestOutBattleApi.GetFriendList(
                (res) => {
                    callback(AriesSingleton<QuestFriendDataModelFactory>.Instance.CreateList(res.friendList));
                }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// ユーザクエストのフレンドリストを最新化
        /// </summary>
        /// <param name="callback"></param>
        public void UpdateQuestJoinFriend(Action callback) {
            // Fetches the current friend list from the server, then reconciles each of the four
            // join-friend slots in the player's own quest data against it.
            GetFriendList((questFriendDataModelList) => {
                // The slot ids are read once from this reference before any deletion below, so
                // later deletes cannot change which ids are checked.
                UserQuestDataModel userQuestDataModel = AriesSingleton<UserQuestDataModelRepository>.Instance.GetOwnData();
                // FirstOrDefault yields null when a slot's user id is not in the fetched list; for
                // example, if JoinFriend1 holds a user who is no longer returned, viewFriendModel1
                // is null and that id is removed below.
                QuestFriendDataModel viewFriendModel1 = questFriendDataModelList.Where(model => model.UserId == userQuestDataModel.JoinFriend1).FirstOrDefault();
                QuestFriendDataModel viewFriendModel2 = questFriendDataModelList.Where(model => model.UserId == userQuestDataModel.JoinFriend2).FirstOrDefault();
                QuestFriendDataModel viewFriendModel3 = questFriendDataModelList.Where(model => model.UserId == userQuestDataModel.JoinFriend3).FirstOrDefault();
                QuestFriendDataModel viewFriendModel4 = questFriendDataModelList.Where(model => model.UserId == userQuestDataModel.JoinFriend4).FirstOrDefault();

                // ローカルデータを更新
                if (viewFriendModel1 == null) {
                    // Slots whose friend is missing are first removed from the user quest
                    // repository by user id; all four user-quest deletes happen before any
                    // friend-repository change.
                    AriesSingleton<UserQuestDataModelRepository>.Instance.DeleteByUserId(userQuestDataModel.JoinFriend1);
                }
                if (viewFriendModel2 == null) {
                    AriesSingleton<UserQuestDataModelRepository>.Instance.DeleteByUserId(userQuestDataModel.JoinFriend2);
                }
                if (viewFriendModel3 == null) {
                    AriesSingleton<UserQuestDataModelRepository>.Instance.DeleteByUserId(userQuestDataModel.JoinFriend3);
                }
                if (viewFriendModel4 == null) {
                    AriesSingleton<UserQuestDataModelRepository>.Instance.DeleteByUserId(userQuestDataModel.JoinFriend4);
                }

                if (viewFriendModel1 == null) {
                    // The same missing ids are then removed from the quest friend repository, so
                    // neither store keeps an entry for a friend the server no longer lists.
                    AriesSingleton<QuestFriendDataModelRepository>.Instance.DeleteByUserId(userQuestDataModel.JoinFriend1);
                }
                if (viewFriendModel2 == null) {
                    AriesSingleton<QuestFriendDataModelRepository>.Instance.DeleteByUserId(userQuestDataModel.JoinFriend2);
                }
                if (viewFriendModel3 == null) {
                    AriesSingleton<QuestFriendDataModelRepository>.Instance.DeleteByUserId(userQuestDataModel.JoinFriend3);
                }
                if (viewFriendModel4 == null) {
                    AriesSingleton<QuestFriendDataModelRepository>.Instance.DeleteByUserId(userQuestDataModel.JoinFriend4);
                }

                if (viewFriendModel1 != null) {
                    // Friends still present overwrite their stored data with the fresh server
                    // copy.
                    AriesSingleton<QuestFriendDataModelRepository>.Instance.UpdateByDataModel(viewFriendModel1);
                }
                if (viewFriendModel2 != null) {
                    AriesSingleton<QuestFriendDataModelRepository>.Instance.UpdateByDataModel(viewFriendModel2);
                }
                if (viewFriendModel3 != null) {
                    AriesSingleton<QuestFriendDataModelRepository>.Instance.UpdateByDataModel(viewFriendModel3);
                }
                if (viewFriendModel4 != null) {
                    AriesSingleton<QuestFriendDataModelRepository>.Instance.UpdateByDataModel(viewFriendModel4);
                }

                // The caller is notified only after both repositories are updated; if
                // GetFriendList fails, the error popup handler takes over instead of this lambda.
                callback();
            });
        }

        /// <summary>
        /// ユーザクエストのユニット情報を取得
        /// </summary>
        public void GetUnitInfo(Action callback) {
            // The response is not read here; the callback only signals that the request succeeded.
            QuestOutBattleApi.GetUnitInfo(
                (res) => {
                    callback();
                }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// ユーザクエストのユニット情報を更新
        /// </summary>
        public void SetUnitInfo(Action callback) {
            UserQuestDataModel userQuestDataModel = AriesSingleton<UserQuestDataModelRepository>.Instance.GetOwnData();
            // Sends the locally stored join status as an int and the four join-friend ids, so
            // local data must already hold the wanted values before this call.
            QuestOutBattleApi.SetUnitInfo((int)userQuestDataModel.JoinStatus,
                userQuestDataModel.JoinFriend1,
                userQuestDataModel.JoinFriend2,
                userQuestDataModel.JoinFriend3,
                userQuestDataModel.JoinFriend4,
                (res) => {
                    callback();
                }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// クエストで表示するイベントエリアリストを取得
        /// </summary>
        /// <param name="callback"></param>
        public void GetEventAreaList(Action<List<QuestEventAreaModel>> callback) {
            // The repository's GetModelList is an enumerator, so it is run as a coroutine on this
            // component and its list is turned into view models by the factory.
            StartCoroutine(
                AriesSingleton<QuestEventAreaDataModelRepository>.Instance.GetModelList(
                    (list) => {
                        callback(AriesSingleton<QuestEventAreaModelFactory>.Instance.CreateList(list));
                    }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup)
                );
        }

        /// <summary>
        /// 注目データを取得
        /// </summary>
        public void GetAttention(Action<QuestAttentionDataModel> callback) {
            QuestOutBattleApi.GetAttention(
                (res) => {
                    callback(AriesSingleton<QuestAttentionDataModelFactory>.Instance.Create(res.attentionData));
                }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// クエスト報酬結果取得
        /// </summary>
        /// <param name="questDataId">クエストデータ</param>
        /// <param name="callback">コールバック</param>
        public void GetResult(int questDataId, Action<QuestResultModel> callback) {
            // Runs ExecGetResult, so the callback fires only after the result, any mini tutorial
            // reload and the first clear reward sprite are ready.
            StartCoroutine(ExecGetResult(questDataId, callback));
        }

        /// <summary>
        /// チュートリアルクエスト報酬取得
        /// </summary>
        public void GetTutorialResult(int questStageMstId, int characterMstId, Action<QuestResultModel> callback) {
            // Runs ExecGetTutorialResult, which returns the result as soon as the API responds.
            StartCoroutine(ExecGetTutorialResult(questStageMstId, characterMstId, callback));
        }

        /// <summary>
        /// フレンド申請アライス情報登録
        /// </summary>
        /// <param name="questFriendModel">フレンドモデル</param>
        /// <param name="callback"></param>
        public void RegistFriendRelationAlice(QuestFriendModel questFriendModel, Action<QuestFriendModel> callback) {
            RelationShipApi.RegistFriendRelationAlice(questFriendModel.QuestFriendDataModel.UserId,
                (res) => {
                    // The relationship value from the response is written into the model passed
                    // in, and that same instance is handed back to the caller.
                    questFriendModel.QuestFriendDataModel.SetRelationship(res.relationshipData.relationship);
                    callback(questFriendModel);
                }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// 仮フレンドを正式登録
        /// </summary>
        /// <param name="questFriendModel">フレンドモデル</param>
        /// <param name="callback"></param>
        public void AcceptFriendRelationAlice(QuestFriendModel questFriendModel, Action<QuestFriendModel> callback) {
            RelationShipApi.AcceptFriendRelationAlice(questFriendModel.QuestFriendDataModel.UserId,
                (res) => {
                    questFriendModel.QuestFriendDataModel.SetRelationship(res.relationshipData.relationship);
                    callback(questFriendModel);
                }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// Requests deletion of the relationship with this friend's user id, then stores the
        /// relationship value from the response on the same model and returns it, as the register
        /// and accept methods do.
        /// </summary>
        public void SetDeleteRelationAlice(QuestFriendModel questFriendModel, Action<QuestFriendModel> callback) {
            RelationShipApi.SetDeleteRelationAlice(questFriendModel.QuestFriendDataModel.UserId,
                (res) => {
                    questFriendModel.QuestFriendDataModel.SetRelationship(res.relationshipData.relationship);
                    callback(questFriendModel);
                }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// ブーストアイテムを取得
        /// </summary>
        public void GetBoostItem(Action callback) {
            // Passes null as the error handler, unlike the other calls here that pass an error
            // popup handler.
            ItemApi.GetBoostItem((res) => {
                callback();
            }, null);
        }

        /// <summary>
        /// ブーストアイテムを使用
        /// </summary>
        /// <param name="itemMstId">アイテムID</param>
        /// <param name="callback">コールバック</param>
        public void UserBoostItem(int itemMstId, PopupView confirmPopupView, Action callback) {
            // The confirm popup is hidden before the request is sent.
            Alice.Controller.Common.BaseController.Instance.OnHidePopup(confirmPopupView, null, null);

            // The item's effect type comes from the item master and is sent with the id, so the id
            // must exist in the master repository for model to be usable.
            ItemMstModel model = AriesSingleton<ItemMstModelRepository>.Instance.GetByItemMstId(itemMstId);
            // The effect type enum is cast to int for the request.
            ItemApi.SetBoostItem(itemMstId, (int)model.EffectType, (res) => {
                callback();
            }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// AP回復
        /// </summary>
        public void SetStaminaRecover(Action callback) {
            // Runs ExecSetStaminaRecover, which finishes the header and notification updates
            // before calling back.
            StartCoroutine(ExecSetStaminaRecover(callback));
        }

        /// <summary>
        /// クエストに関連するイベント開放済みかの確認をする
        /// </summary>
        public void CheckQuestEvent(int questStageMstId, Action<bool, string> callback) {
            // Success flag and message are passed straight through; request errors go to OnError,
            // which returns to the quest menu.
            QuestOutBattleApi.CheckQuestEvent(questStageMstId, (res) => {
                callback(res.success, res.message);
            }, OnError);
        }

        /// <summary>
        /// クエストユニット配置チェック
        /// </summary>
        public void CheckQuestUnit(int battleNum, int questDataId, Action<bool, string> callback) {
            QuestOutBattleApi.CheckQuestUnit(battleNum, questDataId, (res) => {
                callback(res.success, res.message);
            }, OnError);
        }

        /// <summary>
        /// AP回復
        /// </summary>
        /// <returns></returns>
        private IEnumerator ExecSetStaminaRecover(Action callback) {
            bool finishStaminaRecover = false;

            // The flag is set only in the success callback; on error OnError runs and the wait
            // below does not end from that path.
            QuestOutBattleApi.SetStaminaRecover((res) => { finishStaminaRecover = true; }, OnError);
            yield return new WaitUntil(() => finishStaminaRecover);

            // After a successful recovery the header is refreshed and the pending AP-full
            // notification is removed, since AP has just been restored.
            SingletonMonoBehaviour<HeaderCanvas>.Instance.updateCoin();
            SingletonMonoBehaviour<LocalPushManager>.Instance.RemoveLocalNotification(LocalPushManager.LocalNotificationId.ApFullRecoverNotificationId);

            callback();
        }

        /// <summary>
        /// クエスト報酬結果取得
        /// </summary>
        /// <param name="questDataId">クエストデータ</param>
        /// <param name="callback">コールバック</param>
        /// <returns></returns>
        private IEnumerator ExecGetResult(int questDataId, Action<QuestResultModel> callback) {
            bool hasGotResult = false;
            QuestResultModel questResultModel = null;

            // The factory receives every reward, mission, relationship, effect and rank-up section
            // of the response to build one result model.
            QuestOutBattleApi.GetResult(questDataId, (res) => {
                questResultModel = AriesSingleton<QuestResultModelFactory>.Instance.Create(res.resultData, res.relationshipInfo, res.defaultReward, res.enemyReward, res.stageRoundReward, res.stageReward, res.stageJoinReward, res.questMissionReward, res.questMissionList, res.questMissionCompleteReward, res.cardBonusReward, res.friendRelationshipDataRecordList, res.effectList, res.rankupResultData);
                hasGotResult = true;
            }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);

            // Waits until the success callback has set the flag, so questResultModel is not null
            // past this point.
            yield return new WaitUntil(() => hasGotResult);

            bool modifyMiniTutorialData = false;
            MiniTutorialModel miniTutorialModel = AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();
            // Any difference between the four locally stored release or clear flags and the ones
            // in the result forces a reload; for example, local HasGuildReleased false with result
            // HasGuildRelease true makes the flag true.
            modifyMiniTutorialData = modifyMiniTutorialData || (miniTutorialModel.HasGuildReleased != questResultModel.QuestResultDataModel.HasGuildRelease);
            modifyMiniTutorialData = modifyMiniTutorialData || (miniTutorialModel.HasQuestEventReleased != questResultModel.QuestResultDataModel.HasQuestEventRelease);
            modifyMiniTutorialData = modifyMiniTutorialData || (miniTutorialModel.HasQuestUnitReleased != questResultModel.QuestResultDataModel.HasQuestUnitRelease);
            modifyMiniTutorialData = modifyMiniTutorialData || (miniTutorialModel.HasHatredCleared != questResultModel.QuestResultDataModel.HasHatredClear);

            bool finishCheckMiniTutorialData = false;
            if (modifyMiniTutorialData) {
                // On a mismatch all local mini tutorial data is deleted and reloaded through the
                // repository's GetData coroutine, whose callback sets the finish flag.
                AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.DeleteAllMiniTutorialData();
                StartCoroutine(AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetData(
                                   (model) => {
                                       finishCheckMiniTutorialData = true;
                                   }, null));
            } else {
                // No mismatch means nothing to reload, so the flag is set at once.
                finishCheckMiniTutorialData = true;
            }

            bool hasGotGuildUserConfigData = false;
            // Guildコントローラを初期化すると、ミニチュートリアルデータがNullになるので、先にセーブデータをローカルから読み込んでから初期化すること
            if (modifyMiniTutorialData) {
                // A new GuildControllerApiExtension component is added each time this branch runs,
                // and the flag is set when its own guild model arrives.
                GuildControllerApiExtension guildControllerApiExtension = gameObject.AddComponent<GuildControllerApiExtension>();
                guildControllerApiExtension.GetOwnGuildModel((model) => {
                    hasGotGuildUserConfigData = true;
                });
            } else {
                hasGotGuildUserConfigData = true;
            }

            // Continues only when both the mini tutorial reload and the guild data fetch are done;
            // when nothing changed both flags were already set above.
            yield return new WaitUntil(() => (finishCheckMiniTutorialData && hasGotGuildUserConfigData));

            if (questResultModel.ExistsFirstClearReward) {
                // When there is a first clear reward, waits for its sprite to be ready so the
                // result can show it on arrival.
                yield return new WaitUntil(() => questResultModel.FirstClearRewardModel.IsReadySprite);
            }

            callback(questResultModel);
        }

        /// <summary>
        /// チュートリアルクエスト報酬取得
        /// </summary>
        /// <returns></returns>
        private IEnumerator ExecGetTutorialResult(int questStageMstId, int characterMstId, Action<QuestResultModel> callback) {
            bool hasGotResult = false;
            // Unlike ExecGetResult, this path builds the same result model but skips the mini
            // tutorial check and the sprite wait.
            QuestResultModel questResultModel = null;

            QuestOutBattleApi.GetTutorialResult(questStageMstId, characterMstId, (res) => {
                questResultModel = AriesSingleton<QuestResultModelFactory>.Instance.Create(res.resultData, res.relationshipInfo, res.defaultReward, res.enemyReward, res.stageRoundReward, res.stageReward, res.stageJoinReward, res.questMissionReward, res.questMissionList, res.questMissionCompleteReward, res.cardBonusReward, res.friendRelationshipDataRecordList, res.effectList, res.rankupResultData);
                hasGotResult = true;
            }, Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);

            yield return new WaitUntil(() => hasGotResult);

            callback(questResultModel);
        }

        /// <summary>
        /// エラー時に出す共通処理
        /// </summary>
        /// <param name="res">APIレスポンスの配列</param>
        public void OnError(IEnumerable<TelvonexResError> res) {
            // The action sends the user back to the quest menu scene through the extension
            // resolved in Awake, and is handed to the error popup with the errors.
            Action action = () => { extension.TransitionToQuestMenuScene(); };
            Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup(res, action);
        }

    }
#pragma warning restore 0414
}
