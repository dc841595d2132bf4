/*
 * Extension methods that let quest battle state-machine states act on shared battle data. This
 * data lives in repository and manager singletons, plus the static reflectorRoom and ownModel on
 * QuestBattleFsmBase. Server calls (AI mode, wave start, member info) change local models only
 * from their callbacks. Socket influences are grouped per action and applied in questHistoryId
 * order, and QuestBattleDataManager.questHistoryId only moves forward, so stale records are
 * dropped. Other helpers set the enemy target, handle socket errors by sending the player back to
 * Login, play the wave BGM, rebuild our-side members and track which join dramas have played.
 */
using Alice.Config.Battle;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using Alice.Controller.Common;
using Alice.Data.QuestBattle;
using Alice.Model.QuestBattle;
using Alice.Net.Http.QuestBattle;
using Alice.Model.QuestOutBattle;
using Alice.Net.Socket.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.Controller;
using Aries.Common;
using UnityEngine;
using static Alice.Config.AppDefine;
using Alice.Manager.QuestBattle;
using Alice.Net.Http.User;
using RenvaNix.Core.Extension;
using RenvaNix.Manager.Sound;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;
using Alice.View.Common.Popup;
using Aries.Reflector;


namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    public static class QuestBattleFsmBaseExt
    {
        /// <summary>
        /// Asks for the opposite of the current IsAi (1 turns AI on, 0 turns it off) and changes
        /// the model, UI and saved value only after a successful response; for example, IsAi true
        /// sends 0 and sets IsAi false.
        /// </summary>
        public static void ChangeAiMode(this QuestBattleFsmBase fsm)
        {
            var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
            var requestAiMode = ownModel.IsAi ? 0 : 1;
            QuestBattleApi.ChangeAiMode(requestAiMode, res =>
                {
                    if (!res.success) return;
                    ownModel.IsAi = (requestAiMode > 0);
                    if (ownModel.IsAi)
                    {
                        // Set only when entering AI mode; this method leaves the flag alone when
                        // AI is turned off.
                        fsm.Controller.uiManager.automodeMaskVisible = true;
                    }
                    fsm.Controller.uiManager.ChangeAiMode(requestAiMode);

                    //aiの状態を保存しておく
                    var lastAiModeValue = new QuestBattleLastAiModeValue();
                    // Saved only after the server accepted the change, so the stored mode matches
                    // the one applied.
                    lastAiModeValue.autoMode = requestAiMode;
                    AriesSingleton<Kvs>.Instance.SetData<QuestBattleLastAiModeValue>(lastAiModeValue);
                }
            , null);
        }

        // 敵ターゲットランダムアタックを相手に送る
        public static void NoTargetRandomAttack(this QuestBattleFsmBase fsm, int memberRank)
        {
            // The shared-from-user response is built locally, so the reflector room takes the new
            // target as if the own user had shared it; the own model is then set to the same rank.
            var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();

            // 敵ターゲットを更新
            var dummyRes = new QuestBattleSharedFromUserRes();
            dummyRes.user = new QuestBattleSharedFromUserRecord();
            dummyRes.user.enemyTargetMemberRank = memberRank;
            dummyRes.user.userId = ownModel.UserId;
            QuestBattleFsmBase.reflectorRoom.SetSharedFromUser(dummyRes);
            ownModel.EnemyTargetMemberRank = memberRank;
        }

        // 敵ターゲットの初期化
        public static void TargetReset(this QuestBattleFsmBase fsm)
        {
            // Same path as NoTargetRandomAttack, with rank 0 written to both the room and the own
            // model.
            var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();

            // 敵ターゲットをリセット
            var dummyRes = new QuestBattleSharedFromUserRes();
            dummyRes.user = new QuestBattleSharedFromUserRecord();
            dummyRes.user.enemyTargetMemberRank = 0;
            dummyRes.user.userId = ownModel.UserId;
            QuestBattleFsmBase.reflectorRoom.SetSharedFromUser(dummyRes);
            ownModel.EnemyTargetMemberRank = 0;
        }

        /// <summary>
        /// Shows the disconnect popup when the payload says E_NOT_JOINED_ROOM or the room is
        /// missing or not joined; every other case, including an exception while reading the
        /// payload, shows the generic message text.
        /// </summary>
        public static void OnCauseErrorGeneral(this QuestBattleFsmBase fsm, LitJson.JsonData payload)
        {
            Debug.LogErrorFormat(@"QuestBattleFsmExtension OnCauseErrorGeneral: {0}", payload["error_message"].GetString());

            try
            {
                //joinRoom前にエラーメッセージを受け取っている or 接続できていない場合
                if (payload.Keys.Contains("error_message") && payload["error_message"] != null)
                {
                    var errorMessage = payload["error_message"].GetString();
                    // The room checks apply whatever the message says, so any error that arrives
                    // before the room is joined leads to the popup.
                    if (errorMessage == QuestBattleSocketReflectorErrorMessage.E_NOT_JOINED_ROOM.ToString() || QuestBattleFsmBase.reflectorRoom == null || !QuestBattleFsmBase.reflectorRoom.HasJoinedRoom)
                    {
                        Debug.LogWarning("#OnCauseErrorGeneral joinRoom? message:" + errorMessage);
                        fsm.ShowDisconnectPopup();
                        // Returning here keeps the generic message text from also showing under
                        // the popup.
                        return;
                    }
                }

                fsm.Controller.uiManager.ShowMessageText("發生不明錯誤");
            }
            catch (Exception)
            {
                fsm.Controller.uiManager.ShowMessageText("發生不明錯誤");
            }
        }


        public static void ShowDisconnectPopup(this QuestBattleFsmBase fsm)
        {
            Debug.LogWarning("#ShowDisconnectPopup");

            const string message = "連線失敗。\n回到首頁。";
            // Handed to the popup, it starts the scene transition to Login.
            Action callback = () => fsm.Controller.OnTransitionSceneStart(SceneType.Login);
            BaseController.Instance.OnShowPopup("CommonOKPopup",
                new GeneralPopupView.InitData(message, callback)
            );
        }


        /// <summary>
        /// A failed response changes nothing, not even the action buttons. The continuing user is
        /// looked up on our side (Lhs); if that is the own user, every character is revived,
        /// otherwise that friend's name is shown.
        /// </summary>
        public static void OnQuestContinueGeneral(this QuestBattleFsmBase fsm, QuestBattleQuestContinueRes res)
        {
            if (!res.success)
            {
                return;
            }

            var friend = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserIdAndSide(res.userId, SideType.Lhs);

            if (friend.IsOwn())
            {
                fsm.Controller.uiManager.ShowMessageText("已讓全員復活");
                fsm.Controller.playManager.CharacterAllRevival();
                //戦闘中にUserDataを更新すると報酬用データが開始時に戻ってしまうので
                //ここで受け取る報酬用のAPI呼び出しのみ行っておく
                UserApi.GetUserData(null);
            }
            else
            {
                var text = string.Format("{0}幫助你復活", friend.Name);
                fsm.Controller.uiManager.ShowMessageText(text);
            }

            // Runs for both own and friend continues, so action buttons come back either way.
            fsm.Controller.uiManager.AllActionButtonActivate(true);
        }


        /// <summary>
        /// Records are grouped by questHistoryId and applied in ascending id order, so SP use and
        /// HP changes follow action order; for example, ids 7, 5, 7 give group 5 first, then group
        /// 7 with two records.
        /// </summary>
        public static void UpdateByInfluence(this QuestBattleFsmBase fsm, IEnumerable<QuestBattleUserActInfluenceData> influences)
        {
            //アクションのタイミングでグループ化
            var grouped = influences.GroupBy(item => item.questHistoryId).OrderBy(item => item.FirstOrDefault().questHistoryId);
            var isFirstForceMove = false;//ターゲットしていない敵からの攻撃を受け、ターゲットパネルを移動させるか

            foreach (var eachAction in grouped)
            {
                if(eachAction == null || eachAction.Count() <= 0) continue;
                isFirstForceMove |= UpdateByInfluenceEachAction(eachAction);
            }
        }

        /// <summary>
        /// 同一アクション内でのリソース更新
        /// このメソッドでは敵キャラクター・味方キャラクターの分りフィールドで配列があるはずなので、その分Modelレポシトリから取得して更新する。
        /// </summary>
        private static bool UpdateByInfluenceEachAction(IEnumerable<QuestBattleUserActInfluenceData> influences)
        {
            // The first record of a group stands for the whole action: it gives the actor ids and
            // the SP used.
            var isForceMove = false;
            var actionInfluence = influences.FirstOrDefault();
            if (actionInfluence == null) return false;

            // guildDataId is cast straight to SideType; IsNeedReInitMember likewise treats
            // guildDataId 1 as the Lhs side.
            var actor = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserIdAndSide(actionInfluence.actionUserId, (SideType)actionInfluence.actionGuildDataId);
            if (actor == null)
            {
                Debug.LogWarning("actor is nothing warning");
                // With no actor nothing is applied: no SP is used, no HP changes, and
                // questHistoryId does not advance.
                return false;
            }
            // spを消費させる
            actor.UseSp(actionInfluence.usedSp);

            foreach (var eachReceiver in influences)
            {
                var receiver = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserIdAndSide(eachReceiver.receivedUserId, (SideType)eachReceiver.receivedGuildDataId);
                if(receiver == null)
                {
                    var message = "receiver => {0} does not exist";
                    var result = string.Format(message, eachReceiver.receivedUserId);
                    Debug.LogWarning(result);
                    // A missing receiver is skipped; the other receivers of the same action are
                    // still applied.
                    continue;
                }

                // True when an our-side actor hits an enemy whose MemberRank is not the actor's
                // current target; for example, target rank 2 hitting rank 3 gives true.
                isForceMove |= actor.IsOurSide() && receiver.IsEnemySide() && !(actor.EnemyTargetMemberRank == receiver.MemberRank);

                //もし、即時にリソースを更新する場合、 ここから先は使わない、その場合actionのオーナーを取得しておかないと乗算効果が反映されないので注意
                if (eachReceiver.questHistoryId < AriesSingleton<QuestBattleDataManager>.Instance.questHistoryId)
                {
                    Debug.Log("questHistoryId order is mistaken".WithColor("red"));
                    continue;
                }

                // Only Damage and Recovery change a receiver here; other flags do nothing. Passing
                // receiver by ref lets the called method reassign the local variable.
                switch (eachReceiver.ActionFlag)
                {
                    case ActionFlag.Damage:
                        if (receiver != null)
                        {
                            actor.AttackMember(ref receiver, eachReceiver.actionValue);
                        }
                        break;

                    case ActionFlag.Recovery:
                        if (receiver != null)
                        {
                            actor.RecoveryMember(ref receiver, eachReceiver.actionValue);
                        }
                        break;
                }
            }

            // Moves the manager's id up to this group's id, never down; because groups come in
            // ascending order, the id grows as actions are applied.
            if (influences.FirstOrDefault().questHistoryId >= AriesSingleton<QuestBattleDataManager>.Instance.questHistoryId)
            {
                AriesSingleton<QuestBattleDataManager>.Instance.questHistoryId = influences.FirstOrDefault().questHistoryId;
            }

            return isForceMove;
        }

        public static void PlayBgm(this QuestBattleFsmBase fsm)
        {
            //bgmを再生
            var questStageMstId = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattle.questStageMstId;
            // The stage master supplies separate cue sheet and cue names for normal and boss
            // waves.
            var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(questStageMstId);
            //bossかどうか
            var bgmQueueSheetName = questStageMstModel.NormalWaveBgmQueueSheetName;
            var bgmQueueName = questStageMstModel.NormalWaveBgmQueueName;
            if (AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent().IsBossWave)
            {
                bgmQueueSheetName = questStageMstModel.BossWaveBgmQueueSheetName;
                bgmQueueName = questStageMstModel.BossWaveBgmQueueName;
            }
            // The cue sheet is loaded before the cue from it is played.
            SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(bgmQueueSheetName, true);
            SingletonMonoBehaviour<SoundManager>.Instance.Play(bgmQueueSheetName, bgmQueueName, false);
        }

        /// <summary>
        /// Each error calls this method again with the same wave id and callback, so it keeps
        /// retrying until a response succeeds; the callback runs only on success.
        /// </summary>
        public static void SendWaveStartToServer(this QuestBattleFsmBase fsm, int currentWaveMstId, Action callback)
        {
            //ウェーブスタート処理し, レスポンスが来たら初めてOnStateBeginに進む
            QuestBattleApi.WaveStart(currentWaveMstId,
                res =>
                {
                    if (callback != null)
                    {
                        callback();
                    }
                },
                err =>
                {
                    //やり直し
                    SendWaveStartToServer(fsm, currentWaveMstId, callback);
                }
            );
        }

        /// <summary>
        /// True when the current wave model no longer has the wave id the caller passed in; for
        /// example, 101 passed while the model holds 102 gives true.
        /// </summary>
        public static bool IsForceClear(this QuestBattleFsmBase fsm, int currentWaveMstid)
        {
            var dummyWaveModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
            return (currentWaveMstid != dummyWaveModel.CurrentWaveMstId);
        }

        /// <summary>
        /// Sets Hp to 0 on every Rhs member model; nothing else is changed here.
        /// </summary>
        public static void MakeEnemyModelDead(this QuestBattleFsmBase fsm)
        {
            Debug.LogWarning("call MakeEnemyModelDead");
            var currentEnemies = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Rhs);
            //ステータス上やられたこととする
            foreach (var enemyModel in currentEnemies)
            {
                enemyModel.Hp = 0;
            }
        }

        /// <summary>
        /// True as soon as a guildDataId 1 member from the server history has no non-retired Lhs
        /// model with the same user id; for example, if the server lists users 3 and 4 and local
        /// user 4 is retired, this gives true.
        /// </summary>
        public static bool IsNeedReInitMember(this QuestBattleFsmBase fsm, QuestBattleSystemScheduleInfoRes res)
        {
            var rebuildMemberList = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Lhs);
            var currentMemberList = res.questSituationHistory.member.Where(member => member.guildDataId == 1);

            foreach (var currentMember in currentMemberList)
            {
                bool anyTrue(QuestBattleMemberModel modelMember) { return modelMember.UserId == currentMember.userId && !modelMember.IsRetire; };
                var isExistRebuildMemberList = rebuildMemberList.Any(anyTrue);
                if (!isExistRebuildMemberList)
                {
                    return true;
                }
            }
            return false;
        }

        /*
         * 現在のユーザー登録と、API結果から取得したユーザー登録とを比較して再度インストール
         */
        public static IEnumerator ReInitMember(this QuestBattleFsmBase fsm, Action callback)
        {
            //メンバー再初期化
            Alice.Data.QuestBattle.QuestBattleMemberRecord[] members = null;
            // Set by the API callbacks; the WaitUntil below polls them each frame.
            bool isFinished = false, isFailure = false;

            QuestBattleApi.GetPlayerMemberInfo(res =>
            {
                members = res.member;
                isFinished = true;
            },
            error =>
            {
                isFailure = true;
            });

            // The coroutine waits for either success or failure. On failure the rebuild is skipped
            // and the callback is still invoked.
            yield return new WaitUntil(() => isFinished || isFailure);

            // members stays null on failure, so the repository is left as it was and only the
            // callback runs.
            if (members == null)
            {
                if (callback != null)
                {
                    callback.Invoke();
                }
                yield break;
            }

            // The fetched records become new models and are registered. Then every our-side model
            // whose user id is not in the fetched list is removed, while models of users still
            // present stay.
            var rebuildMember = members.Select(memberRecord => AriesSingleton<QuestBattleMemberModelFactory>.Instance.Create(memberRecord)).ToList();
            AriesSingleton<QuestBattleMemberModelRepository>.Instance.RegisterAll(rebuildMember);
            //ユーザーのmodelを消す処理は行わない
            var ourSideMembersModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(Alice.Config.Battle.SideType.Lhs).Where(model => model.Side == Alice.Config.Battle.SideType.Lhs);
            foreach (var oldModel in ourSideMembersModel)
            {
                bool func(QuestBattleMemberModel m) { return !rebuildMember.Any(n => n.UserId == m.UserId); };
                var result = func(oldModel);
                if (result)
                {
                    AriesSingleton<QuestBattleMemberModelRepository>.Instance.Remove(oldModel);
                }
            }
            //再度最初のメンバーを取得
            var updatedFirstMember = ourSideMembersModel.Where(m => m.IsFirst).FirstOrDefault();
            //編成が変わったので以前に選択していたメンバーがいない場合はuserActManagerを更新するきっかけがない
            bool anyTrue(QuestBattleMemberModel oldModel) { return oldModel.UserId == updatedFirstMember.UserId; };
            var isExist = ourSideMembersModel.Any(anyTrue);
            // When the IsFirst member's user id is not found among our-side models, the user
            // action manager's current and last self ids are pointed back at the own user.
            if (!isExist)
            {
                UnityEngine.Debug.Log("!!not exist!!");
                var userId = QuestBattleFsmBase.ownModel.UserId;
                fsm.Controller.userActionManager.selfId = userId;
                fsm.Controller.userActionManager.lastSelfId = userId;
                updatedFirstMember.IsOwn();
            }

            // The callback runs on both the failure and the success path.
            if (callback != null)
            {
                callback.Invoke();
            }
        }

        /*
         * 
         * 以下、仲間が参加してきた時の演出用メソッド
         * 
         */
        public static IEnumerable<int> GetNeedPlayJoinMemberList(this QuestBattleFsmBase fsm)
        {
            //まだドラマを再生してない
            var result = fsm.JoinNewMemberList.Except(fsm.ExecuteJoinInWaveMemberList);
            // Except is deferred and drops duplicates, so each joined user id that has no played
            // drama yet appears once.
            return result;
        }

        /// <summary>
        /// Starts one coroutine per user and does not wait for them; recording each id keeps
        /// GetNeedPlayJoinMemberList from returning it again.
        /// </summary>
        public static void PlayJoinMemberDrama(this QuestBattleFsmBase fsm, IEnumerable<int> userIdList)
        {
            foreach (var eachUserId in userIdList)
            {
                fsm.StartCoroutine(fsm.Controller.playManager.ShowJoinRoomMember(eachUserId));
                fsm.ExecuteJoinInWaveMemberList.Add(eachUserId); //重複して再生しないようにしておく
            }
        }
    }
}
