/*
 * Serves as the base for the quest battle FSM states. Each state gets a lazily cached
 * QuestBattleController, a lookup of states by enum name, and network wiring kept in static
 * fields, so every state shares one socket, one reflector room, the member lists and the sound
 * config. SetupSocketEvent subscribes this state's virtual handlers once room and socket exist,
 * TeardownSocketEvent removes them, and ClearSocketEvent drops all handlers, disposes the room and
 * closes the socket. Tap targeting runs from a subclass's Update through CheckTargetting: a touch
 * coroutine gathers characters while the button is held and acts on them at release. Most action
 * hooks are empty virtuals for subclasses.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using Alice.Config.QuestBattle;
using Alice.Model.QuestBattle;
using Alice.View.QuestBattle;
using Alice.View.Character;
using Aries.Http;
using UnityEngine.UI;
using Alice.Model.Card;
using Aries.Common;
using RenvaNix.Core.Extension;
using Alice.Net.Socket.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.Data.QuestBattle;
using LitJson;
using DG.Tweening;
using Arbor;
using UnityEngine;
using UniRx;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
	/// <summary>
	/// クエストバトルコントローラーで使用するFSMのベースクラス.
	/// </summary>
	public class QuestBattleFsmBase : StateBehaviour
	{
		/// <summary>
		/// クエストバトルコントローラー.
		/// </summary>
        protected QuestBattleController controller;
		/// <summary>
		/// Looks up the QuestBattleController on this GameObject on first use and caches it; while
		/// none is found, each read repeats the lookup and returns null.
		/// </summary>
		internal QuestBattleController Controller
		{
			get
			{
				if (controller == null)
				{
					controller = GetComponent<QuestBattleController>();
				}
				return controller;
			}
		}

		/// <summary>
		/// サウンドパス設定クラス.
		/// </summary>
        protected static IQuestBattleSoundConfig soundConfig;

        /// <summary>
        /// 現在のウェーブごとに1回送信されるメッセージ用.
        /// </summary>
        protected static int currentWaveMstId;

        /// <summary>
        /// 別ルームに参加したらtrue.
        /// サーバ指定ウェーブに参加するのですぐ削除される.
        /// </summary>
        protected static List<int> executeJoinInWaveMemberList = new List<int>();
        /// <summary>
        /// Returns the static list itself, so changes made through any state instance are seen by
        /// all of them.
        /// </summary>
        public List<int> ExecuteJoinInWaveMemberList {
            get { return executeJoinInWaveMemberList; }
        }

        /// <summary>
        /// 進行中ウェーブへ新規参加したメンバーのIdリスト.
        /// 戦闘開始時はリスト登録せず会話演出にする.
        /// </summary>
        protected static List<int> joinNewMemberList = new List<int>();
        /// <summary>
        /// Like ExecuteJoinInWaveMemberList, this hands out the list shared by every state;
        /// OnJoinRoomMember adds to it.
        /// </summary>
        public List<int> JoinNewMemberList {
            get { return joinNewMemberList; }
        }

        /// <summary>
        /// ルーム.
        /// PlayManagerからすぐに使いたい場合があるので位置注意.
        /// </summary>
        internal static QuestBattleReflectorRoom reflectorRoom;

        /// <summary>
        /// ソケット.
        /// </summary>
        internal static QuestBattleSocketClient socket;

        /// <summary>
        /// 自分のメンバーモデル (looked up anew on each read).
        /// </summary>
        internal static QuestBattleMemberModel ownModel
        {
            // Queries the repository on every access, so no model is held between reads.
            get { return AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn(); }
        }

        /// <summary>
        /// ステートを取得.
        /// </summary>
        /// <returns>The state.</returns>
        /// <param name="state">State.</param>
        public State GetState(QuestBattleState state)
        {
            // Finds the Arbor state whose name equals the enum member's name; for example
            // QuestBattleState.BossWave looks up a state named BossWave, so states must be named
            // exactly after the enum values.
            return stateMachine.FindState(state.ToString());
        }

        /// <summary>
        /// ステート直接切替.
        /// </summary>
        /// <param name="state">State.</param>
        public void TransitionDirect(QuestBattleState state)
        {
            // Used where no StateLink is serialized for the target, as in the boss-wave drama's
            // early exit.
            State targetState = GetState(state);
            Transition(targetState);
        }

        /// <summary>
        /// ソケットクライアントの初期化: the quest socket on the open reflector (one per process;
        /// its constructor connects it). The room is made on it once it is open.
        /// </summary>
        protected IEnumerator InitializeSocket(string socketNameSpace, string nameSpace)
        {
            // Reuses the existing client when QuestBattleSocketClient.Instance is set, so later
            // calls do not create a second client; the callback given to a new client does
            // nothing.
            socket = QuestBattleSocketClient.Instance ?? new QuestBattleSocketClient(socketNameSpace, () => { });
            yield break;
        }

        /// <summary>
        /// ソケットでコールできるメソッド登録.
        /// </summary>
        protected void SetupSocketEvent()
        {
            // Returns silently when either static is missing, so this must run after both the
            // socket and the room exist or no handler is attached.
            if (reflectorRoom == null || socket == null)
            {
                return;
            }

            // Each call adds one more subscription; calling this twice without TeardownSocketEvent
            // in between makes every handler run twice per message.
            reflectorRoom.OnJoin += OnJoin;
            reflectorRoom.OnLeave += OnLeave;
            // Delegate.Combine has the same effect as += on the events above; the cast is needed
            // because Combine returns a plain Delegate.
            reflectorRoom.OnChangeSharedFromUser = (Action<QuestBattleSharedFromUserRes>)Delegate.Combine(reflectorRoom.OnChangeSharedFromUser, new Action<QuestBattleSharedFromUserRes>(OnChangeSharedFromUser));
            reflectorRoom.OnJoinRoomMe = (Action<QuestBattleJoinRoomMeRes>)Delegate.Combine(reflectorRoom.OnJoinRoomMe, new Action<QuestBattleJoinRoomMeRes>(OnJoinRoomMe));
            socket.OnSystemScheduleInfo = (Action<QuestBattleSystemScheduleInfoRes>)Delegate.Combine(socket.OnSystemScheduleInfo, new Action<QuestBattleSystemScheduleInfoRes>(OnSystemScheduleInfo));
            socket.OnUserAct = (Action<QuestBattleUserActRes>)Delegate.Combine(socket.OnUserAct, new Action<QuestBattleUserActRes>(OnUserAct));
            socket.OnQuestContinue = (Action<QuestBattleQuestContinueRes>)Delegate.Combine(socket.OnQuestContinue, new Action<QuestBattleQuestContinueRes>(OnQuestContinue));

            // Connection errors go to OnCauseError and logical errors to OnCauseAppError, which is
            // empty in this base class.
            socket.Connection.OnUnexpectedExeption += OnCauseError;
            socket.Connection.OnLogicalExeption += OnCauseAppError;
        }

        /// <summary>
        /// ソケットでコールできるメソッド登録を削除.
        /// </summary>
        protected void TeardownSocketEvent()
        {
            // Same guard as SetupSocketEvent: once the room or socket has been cleared, nothing is
            // removed here.
            if (reflectorRoom == null || socket == null)
            {
                return;
            }

            reflectorRoom.OnJoin -= OnJoin;
            reflectorRoom.OnLeave -= OnLeave;
            // A new delegate built from the same method and target compares equal to the one
            // added, so Delegate.Remove finds and drops it; removing one not present leaves the
            // list unchanged.
            reflectorRoom.OnChangeSharedFromUser =
                (Action<QuestBattleSharedFromUserRes>)Delegate.Remove(reflectorRoom.OnChangeSharedFromUser, new Action<QuestBattleSharedFromUserRes>(OnChangeSharedFromUser));
            reflectorRoom.OnJoinRoomMe =
                (Action<QuestBattleJoinRoomMeRes>)Delegate.Remove(reflectorRoom.OnJoinRoomMe, new Action<QuestBattleJoinRoomMeRes>(OnJoinRoomMe));
            socket.OnSystemScheduleInfo =
                (Action<QuestBattleSystemScheduleInfoRes>)Delegate.Remove(socket.OnSystemScheduleInfo, new Action<QuestBattleSystemScheduleInfoRes>(OnSystemScheduleInfo));
            socket.OnUserAct =
                (Action<QuestBattleUserActRes>)Delegate.Remove(socket.OnUserAct, new Action<QuestBattleUserActRes>(OnUserAct));
            socket.OnQuestContinue =
                (Action<QuestBattleQuestContinueRes>)Delegate.Remove(socket.OnQuestContinue, new Action<QuestBattleQuestContinueRes>(OnQuestContinue));

            socket.Connection.OnUnexpectedExeption -= OnCauseError;
            socket.Connection.OnLogicalExeption -= OnCauseAppError;
        }

        /// <summary>
        /// ソケットイベントを全て削除.
        /// </summary>
        public void ClearSocketEvent()
        {
            // ルーム
            if (reflectorRoom != null)
            {
                // Unlike TeardownSocketEvent, assigning null drops every subscriber of these
                // events, including handlers added by other state instances.
                reflectorRoom.OnJoin = null;
                reflectorRoom.OnLeave = null;
                reflectorRoom.OnJoinRoomMember = null;
                // After disposal the static is set to null, so SetupSocketEvent and
                // TeardownSocketEvent return early until a new room is assigned.
                reflectorRoom.Dispose();
                reflectorRoom = null;
            }

            // ソケット
            if (socket != null)
            {
                socket.OnSystemScheduleInfo = null;
                socket.OnUserAct = null;
                socket.OnQuestContinue = null;
                // The error events hang off Connection, so it is checked before they are cleared.
                if (socket.Connection != null)
                {
                    socket.Connection.OnUnexpectedExeption = null;
                    socket.Connection.OnLogicalExeption = null;
                }
                socket.Close();
            }
        }

        /// <summary>
        /// 別のユーザのターゲット変更を受信.
        /// </summary>
        /// <param name="res">Res.</param>
        protected virtual void OnChangeSharedFromUser(QuestBattleSharedFromUserRes res)
        {
            // Forwards other users' target changes straight to the controller.
            Controller.OnChangeSharedFromUser(res);
        }

        /// <summary>
        /// ルーム参加を受信.
        /// </summary>
        /// <param name="res">Res.</param>
        protected virtual void OnJoin(JsonData res)
        {
        }

        protected virtual void OnJoinRoomMe(QuestBattleJoinRoomMeRes res)
        {
        }

        /// <summary>
        /// 別ルームが参加した時の処理.
        /// 進行中ウェーブへ参加の場合のみリストへ登録.
        /// </summary>
        /// <param name="res">Res.</param>
        protected virtual void OnJoinRoomMember(QuestBattleJoinRoomMemberRes res)
        {
            // Only members flagged with showEffect are listed; a repeated message adds the same
            // userId again.
            if (res.showEffect)
            {
                joinNewMemberList.Add(res.member.userId);
            }
        }

        /// <summary>
        /// ルーム退出を受信.
        /// </summary>
        /// <param name="res">Res.</param>
        protected virtual void OnLeave(JsonData res)
        {
        }

        protected virtual void OnSystemScheduleInfo(QuestBattleSystemScheduleInfoRes res)
        {
        }

        protected virtual void OnUserAct(QuestBattleUserActRes res)
        {
        }

        protected virtual void OnQuestContinue(QuestBattleQuestContinueRes res)
        {
            // Hands the work to a shared helper, passing this state so the helper can act on it.
            QuestBattleFsmBaseExt.OnQuestContinueGeneral(this, res);
        }

        /// <summary>
        /// エラーイベント.
        /// </summary>
        /// <param name="error">Error.</param>
        protected virtual void OnCauseError(JsonData error)
        {
            QuestBattleFsmBaseExt.OnCauseErrorGeneral(this, error);
        }

        /// <summary>
        /// アプリケーションエラーイベント.
        /// </summary>
        /// <param name="error">Error.</param>
        protected virtual void OnCauseAppError(TelvonexResError error)
        {
        }


        /// <summary>
        /// 攻撃ボタンのアクション.
        /// </summary>
        public virtual void OnClickNormalAttack()
        {
        }

        public virtual void OnClickNormalAttackMulti(List<QuestCharacterActionView> normalConnectAttackTargetList)
        {
        }

        /// <summary>
        /// スキルカード使用ボタンのアクション.
        /// </summary>
        /// <param name="cardDataId">Card data identifier.</param>
        public virtual void OnClickUseSkillCard(int cardDataId)
        {
        }

        /// <summary>
        /// スキルカード使用ボタンのアクション (auto).
        /// </summary>
        /// <param name="cardDataId">Card data identifier.</param>
        public virtual void OnUseSkillAttackWhenAuto(int cardDataId)
        {
        }

        /// <summary>
        /// 秘伝の技選択のアクション.
        /// </summary>
        /// <param name="artMstId">Art mst identifier.</param>
        public virtual void OnClickUseArt(int artMstId)
        {
        }

        /// <summary>
        /// カード追加送信ボタンのアクション.
        /// </summary>
        public virtual void OnClickSupplyCard()
        {
        }

        /// <summary>
        /// カード詳細画面ボタンのアクション.
        /// </summary>
        public virtual void OnClickShowSkillDetail(int cardDataId)
        {
        }

        /// <summary>
        /// カード詳細画面ボタンのアクション.
        /// </summary>
        public virtual void OnClickShowArtDetail(int artMstId, bool isUsed, bool artPlayingCheck, bool userAlreadyUsedArt)
        {
        }

        /// <summary>
        /// AIモードチェンジボタンのアクション.
        /// </summary>
        public virtual void OnClickChangeAiMode()
        {
            QuestBattleFsmBaseExt.ChangeAiMode(this);
        }

        /// <summary>
        /// コンティニューボタンのアクション.
        /// </summary>
        public virtual void OnClickContinue()
        {
        }

        /// <summary>
        /// カード使用失敗.
        /// </summary>
        /// <param name="reason">Reason.</param>
        public virtual void onUsedCardFail(string reason)
        {
        }

        /// <summary>
        /// 自分のデッキ切れ.
        /// </summary>
        public virtual void onUsedNoCard()
        {
        }

        /// <summary>
        /// タップ処理.
        /// </summary>
        /// <param name="inBattle">If set to <c>true</c> in battle.</param>
        public void CheckTargetting(bool inBattle = false)
        {
			// Runs on every call: once the user has died the UI is paused; otherwise the art and
			// skill controls are enabled in battle and grayed out outside it.
			if (Controller.uiManager.userAlreadyDie)
			{
				Controller.uiManager.ControllPause(true);
			}
			else
			{
				if (inBattle)
				{
					Controller.uiManager.ArtBlockAndSkillGrayout(false);
				}
				else
				{
					Controller.uiManager.ArtBlockAndSkillGrayout(true);
				}
			}

            // A new touch starts only on the frame the primary button goes down and only while no
            // touch coroutine is running; TouchCoroutine clears touchProcess when the previous
            // touch ends.
            if (Input.GetMouseButtonDown(0) && touchProcess == null)
            {
                touchProcess = TouchProcess(inBattle);
                // The touch coroutine runs on the controller, while the attack cooldown coroutine
                // runs on this state.
                Controller.StartCoroutine(TouchCoroutine(touchProcess));
            }
        }

        /// <summary>
        /// タップ中.
        /// </summary>
        /// <returns>The process.</returns>
        private IEnumerator TouchProcess(bool inBattle)
        {
            // This exit, like the early exits inside the loop, skips ExecuteTargetOrMultiAttack,
            // so nothing is targeted or attacked for this touch.
            if (Controller.playManager.CheckAnyCameraZoom()) { yield break; }

            // Loops once per frame while the button is held; on the release frame GetMouseButton
            // is false and the loop ends.
            while (Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0))
            {
                // The own model is fetched again each frame, so a death in the middle of a drag
                // cancels the touch.
                QuestBattleMemberModel myModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
                if (myModel.IsDead())
                {
                    yield break;
                }

                // ポップアップ表示中、ソケット未接続時はタップを無視
                if (Controller.CheckPopupView() || socket == null || !socket.IsOpen)
				{
                    yield break;
                }

                UpdateTargetOrMultiAttack(inBattle);

                yield return null;
            }

            // 最後にボタンを離した位置でターゲット判定
            ExecuteTargetOrMultiAttack();
        }

        /// <summary>
        /// 繋げて判定用.
        /// </summary>
        List<QuestCharacterActionView> normalConnectAttackTargetList = new List<QuestCharacterActionView>();

        /// <summary>
        /// タップを離したらリストクリア.
        /// </summary>
        /// <returns>The coroutine.</returns>
        /// <param name="coroutine">Coroutine.</param>
        private IEnumerator TouchCoroutine(IEnumerator coroutine)
        {
            // Clearing both before and after the touch keeps picks from an aborted or finished
            // touch out of the next one.
            normalConnectAttackTargetList.Clear();

            yield return Controller.StartCoroutine(coroutine);

            normalConnectAttackTargetList.Clear();
            // Setting touchProcess to null is what lets CheckTargetting start the next touch.
            touchProcess = null;
        }

        /// <summary>
        /// ポップアップが表示中か受信してフラグ設定.
        /// </summary>
        /// <param name="val">If set to <c>true</c> value.</param>
        public void GetPopupVisible(bool val)
        {
            checkPopup = val;
        }

        /// <summary>
        /// タップ中にタッチ位置のキャラクターをターゲットリストへ追加.
        /// </summary>
        private void UpdateTargetOrMultiAttack(bool inBattle)
        {
            Ray ray = new Ray();
            RaycastHit hit = new RaycastHit();

            // The play manager builds the ray from the pointer position; a miss leaves the list
            // unchanged for this frame.
            ray = Controller.playManager.TouchPositionRay(Input.mousePosition);

            if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity) == false)
            {
                return;
            }

            // The check below also ignores every later hit once the own character has been listed,
            // and skips a character already in the list.
            QuestCharacterActionView currentTarget = hit.collider.transform.GetComponent<QuestCharacterActionView>();

            // すでに行動済み、リスト内に存在したら無視
            if (normalConnectAttackTargetList.Any(x => x.isOwn || x == currentTarget))
            {
                return;
            }

            // Enemy hits are gathered only when inBattle is true; a Player-tagged hit is taken
            // only while the list is still empty.
            if (hit.collider.gameObject.tag == "Enemy" && inBattle == true)
            {
                normalConnectAttackTargetList.Add(currentTarget);

                // 2個以上なら繋げる目印
                if (normalConnectAttackTargetList.Count() <= 1)
                {
                    // A single enemy gets no link mark; marks and lines start with the second
                    // target.
                    return;
                }

                currentTarget.connectedSelectedMark.SetActive(true);

                QuestCharacterActionView firstView = normalConnectAttackTargetList[0];
                // Example with enemies A, B, C dragged in order. Adding B gives a count of 2, so
                // the previous view is A and A's line runs from A's mark to B's. Adding C gives a
                // count of 3, so the previous view is B and B's line runs to C.
                QuestCharacterActionView lastFromTargetView = normalConnectAttackTargetList[normalConnectAttackTargetList.Count() - 2];

                // 繋げる目印であるlinkをリセット&更新
                if (firstView.connectedSelectedMark.activeInHierarchy == false)
                {
                    // The first view's mark is switched on only when the second target arrives,
                    // because the first add returned before reaching here.
                    firstView.connectedSelectedMark.SetActive(true);
                }
                lastFromTargetView.connectedLine.SetPosition(0, lastFromTargetView.connectedSelectedMark.transform.position);
                lastFromTargetView.connectedLine.SetPosition(1, currentTarget.connectedSelectedMark.transform.position);
            }
            else if (hit.collider.gameObject.tag == "Player")
            {
                if (normalConnectAttackTargetList.Count() == 0)
                {
                    normalConnectAttackTargetList.Add(currentTarget);
                }
            }
        }

        /// <summary>
        /// タップを離した時の動き.
        /// </summary>
        private void ExecuteTargetOrMultiAttack()
        {
            // Fetched before filtering so the death check further down uses this same model.
            QuestBattleMemberModel myModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();

            // HP0に統一
            normalConnectAttackTargetList = normalConnectAttackTargetList.Where(x => {
                // Drops views whose member is no longer found or has died by release time, so a
                // target killed during the drag is not attacked.
                QuestBattleMemberModel targetModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserId(x.UserId);
                return targetModel != null && !targetModel.IsDead();
            }).ToList();

            // Nothing is left after filtering, so nothing is sent.
            if (normalConnectAttackTargetList.Count() <= 0)
            {
                return;
            }

            // すべてのターゲットマーク、繋げる線を隠す
            normalConnectAttackTargetList.Where(x => x.isEnemy)
                .ForEach(x =>
                {
                    // Only enemy views still in the filtered list have their line collapsed to
                    // zero and their mark hidden.
                    x.connectedLine.SetPosition(0, Vector3.zero);
                    x.connectedLine.SetPosition(1, Vector3.zero);
                    x.connectedSelectedMark.SetActive(false);
                });

            // もう一回ここでHP判定必要. すでに自分は死んでいたら無視
            if (myModel.IsDead())
            {
                // Checked after hiding the marks, so a dead player's chain is still cleared from
                // the screen.
                return;
            }

            // Two or more survivors form a chained attack; during the cooldown the chain is
            // dropped without being sent.
            if (normalConnectAttackTargetList.Count() > 1)
            {
                if (impossibleAttack == false)
                {
                    OnClickNormalAttackMulti(normalConnectAttackTargetList);
                    NormalAttackCoolTime();
                }
            }
            else if (normalConnectAttackTargetList.Count() == 1)
            {
                if (Controller.playManager == null)
                {
                    Debug.LogWarning("null??");
                    return;
                }

                // 攻撃ターゲットを送信
                QuestCharacterActionView targetView = normalConnectAttackTargetList[0];

                // Tapping the own character sets the own target rank and restarts the cooldown
                // without attacking.
                if (targetView.isOwn)
                {
                    myModel.OwnTargetMemberRank = targetView.statusGroupManagerQuest.myMemberRank;

                    // クールタイム抜けて攻撃押すと発射する
                    if (impossibleAttack == false)
                    {
                        NormalAttackCoolTime();
                    }
                }
                else
                {
                    // 他ユーザに送信
                    QuestBattleSharedFromUserRes req = new QuestBattleSharedFromUserRes();
                    req.user = new QuestBattleSharedFromUserRecord();
                    req.user.enemyTargetMemberRank = targetView.statusGroupManagerQuest.myMemberRank;
                    req.user.userId = myModel.UserId;
                    // The chosen enemy rank is shared with the room on every tap, even during the
                    // cooldown.
                    reflectorRoom.SetSharedFromUser(req);

                    // このターゲットへ攻撃中かの判定
                    if (myModel.EnemyTargetMemberRank == targetView.statusGroupManagerQuest.myMemberRank && impossibleAttack == false)
                    {
                        // Tapping the enemy already targeted attacks, while tapping another enemy
                        // only switches target and starts the cooldown. For example, with
                        // EnemyTargetMemberRank 2, tapping rank 2 attacks; tapping rank 3
                        // retargets, and a later tap on rank 3 attacks once the cooldown ends.
                        OnClickNormalAttack();
                        NormalAttackCoolTime();
                    }
                    else if (impossibleAttack == false)
                    {
                        NormalAttackCoolTime();
                    }
                    // Updated after the comparison above, so that comparison always sees the
                    // previous target.
                    myModel.EnemyTargetMemberRank = targetView.statusGroupManagerQuest.myMemberRank;
                }

                // 自分の矢印を描く
                Controller.playManager.ChangeOwnTarget(targetView.statusGroupManagerQuest.myMemberRank, targetView.isOwn);
            }
        }

        /// <summary>
        /// 攻撃ボタンのクールタイム中はターゲットゲージを進めなくする.
        /// normalAttackで設定.
        /// </summary>
        public void NormalAttackCoolTime()
        {
            // Sets the flag, then replaces any running countdown, so each call restarts the full
            // 4-second wait; calls 1 second apart keep impossibleAttack true until 4 seconds after
            // the last one.
            impossibleAttack = true;

            if (normalAttackWaitCoolTime != null)
            {
                StopCoroutine(normalAttackWaitCoolTime);
            }
            normalAttackWaitCoolTime = NormalAttackWaitCoolTime();
            StartCoroutine(normalAttackWaitCoolTime);
        }

        /// <summary>
        /// 攻撃のクールタイムを待つコルーチン.
        /// </summary>
        /// <returns>The normal attack cool time wait.</returns>
        private IEnumerator NormalAttackWaitCoolTime()
        {
            yield return new WaitForSeconds(4f);

            impossibleAttack = false;
        }

        /// <summary> タッチ処理. </summary>
        private IEnumerator touchProcess;

        /// <summary> キャラクタータップで攻撃. </summary>
        private bool impossibleAttack = false;

        /// <summary> ポップアップ表示中. </summary>
        private bool checkPopup = false;

        /// <summary> カウントダウン処理. </summary>
        private IEnumerator normalAttackWaitCoolTime;
    }
}
