/*
 * Acts as the controller for the guild battle scene, taking UI, play, chat and contract events and
 * passing each one to the UI manager, the play manager, or the GvgBattleFsmBase behaviour of the
 * Arbor FSM state that is current on this object. Server calls through GvgBattleApi and ChatApi
 * feed their results back into those managers or into popups, and failed calls go to
 * OnShowErrorPopup. Most handlers need uiManager and playManager, so both OnSendInstance overloads
 * must run before events arrive, and ChatInit must finish before the chat handlers work. Scene
 * changes first pass through PrepareTransition, which shows the transition mask and clears socket
 * events. A local copy of the transition sequence then loads the next scene and unloads the
 * battle's own scenes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aries.Http;
using System;
using AG.Net;
using Alice.Data.Chat;
using Alice.Data.GvgBattle;
using Alice.Model.Chat;
using Alice.Model.GvgBattle;
using Alice.View.GvgBattle;
using Alice.EventHandler.GvgBattle;
using Alice.Net.Http;
using Alice.Net.Http.Chat;
using Alice.Net.Http.GvgBattle;
using Alice.Controller.GvgOutBattle;
using Alice.Manager.GvgBattle;
using Alice.Net.Socket.GvgBattle.Response;
using Alice.View.Chat;
using Alice.Controller.Common;
using Alice.Controller.GvgBattle.GvgBattleFsm;
using Alice.View.Common.Popup;
using UnityEngine;
using Arbor;
using Alice.Config.Battle;
using Alice.Model.Character;
using UniRx.Triggers;
using Alice.EventHandler.Chat;
using UniRx;
using Alice.Model.User;
using Alice.View.Character;
using UnityEngine.EventSystems;
using Alice.View.Common;
using Aries.Chat;
using Aries.Common;
using Alice.Config;
using DG.Tweening;
using Venus.View.GvgBattle;
using RenvaNix.Core;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using RenvaNix.Manager.Sound;
using Kvs = RenvaNix.Core.Local.Kvs;
using ActionFlag = Alice.Config.Battle.ActionFlag;
using SceneType = Alice.Config.AppDefine.SceneType;
using TipsType = Alice.Model.Mst.TipsMstModel.TipsType;

namespace Alice.Controller.GvgBattle
{
    public class GvgBattleController
        : BaseController
            , IEventSystemHandler
            , IBattleChatEventHandler
            , IGvgBattleUiEventHandler
            , IGvgBattlePlayEventHandler
            , IContractEventHandler
    {
        #region var

        /// <summary>
        /// Popup names passed to OnShowPopup; each must match a GameObject name registered in
        /// popupMap by SetPopupMap.
        /// </summary>
        private const string confirmArtPopupName = "ConfirmArtPopup";
        private const string guildMemberListPopupName = "GuildMemberListPopup";
        private const string partySequenceChangePopupName = "PartySequenceChangePopup";
        private const int chatRoomType = 3;

        /// <summary>
        /// Assigned by the OnSendInstance overloads; handlers dereference these with no null check,
        /// so they must be set before those handlers run.
        /// </summary>
        internal GvgBattleUiManager uiManager;
        internal GvgBattlePlayManager playManager;
        
        /// <summary>
        /// 実際に選択されているターゲット
        /// </summary>
        private int enemyGuildTargetRank;

        /// <summary>
        /// 実際に選択されている敵
        /// </summary>
        private int ownGuildTargetRank;

        /// <summary>
        /// ルームへの参加をループで行うコルーチン情報を保持
        /// </summary>
        private IEnumerator joinRoomCoroutine;

        /// <summary>
        /// Taken from uiManager in ChatInit; until then IsOpenAnyWindow reports true because this
        /// is null.
        /// </summary>
        private BattleChatTopView battleChatTop;
        private InGameChat chat;
        /// <summary>
        /// Messages already handed to the chat view: seeded from Kvs in ChatInit, passed as the
        /// previous list to SetMessageList, then replaced by the newly sorted list on each
        /// OnGetMessageList.
        /// </summary>
        internal List<Message> acquireMessageList = new List<Message>();
        internal UserModel userModel;
        private List<ChatFixedMessageDataModel> fixedMessageModelList;
        private List<ChatStampMstModel> stampModelList;
        private IEnumerable<CharacterModel> characterModelItr;
        internal bool targetingFlag;

        #endregion

        /// <summary>
        /// Reads the current battle model on every access, so it always follows whichever battle
        /// the repository holds as current.
        /// </summary>
        private int ChatRoomId
        {
            get
            {
                var gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
                return gvgBattleModel.GvgChatRoom.roomId;
            }
        }

        /// <summary>
        /// Looks up the ArborFSM and its current state's behaviour on each access, so a call
        /// reaches the state that is active at that moment rather than one cached earlier.
        /// </summary>
        public GvgBattleFsmBase FsmBase
        {
            get
            {
                var fsmComponent = GetComponent<ArborFSM>();
                var fsmBehaviour = fsmComponent.currentState.GetBehaviour<GvgBattleFsmBase>();
                return fsmBehaviour;
            }
        }

        /// <summary>
        /// These overrides tell the base controller to hide the header and footer, skip touch
        /// particles and the common BGM, and keep the device from sleeping during battle.
        /// </summary>
        protected override BackType ViewBackType
        {
            get { return BackType.Default; }
        }

        protected override bool IsViewHeader
        {
            get { return false; }
        }

        protected override bool IsViewFooter
        {
            get { return false; }
        }

        protected override bool IsShowTouchParticle
        {
            get { return false; }
        }

        protected override bool IsNeverSleep
        {
            get { return true; }
        }

        protected override bool IsPlayBgmCommon
        {
            get { return false; }
        }
        
        internal bool IsOpenAnyWindow
        {
            // A missing chat view or UI manager counts as an open window, so callers that gate on
            // this (OnSpRecoveryUpdate) do nothing until both exist.
            get { return battleChatTop == null || uiManager == null || battleChatTop.IsOpen || uiManager.IsOpenAnyWindow; }
        }

        protected override void Awake()
        {
            base.Awake();
            // Cached once here; ChatInit hands it to the chat view and OnChangeAiMode uses it to
            // find this user's member.
            userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
        }

        /// <summary>
        /// Builds the name-to-index map that popups are opened by, from the UI manager's page
        /// popups; uiManager must be set first, and two popups with the same GameObject name make
        /// Dictionary.Add throw.
        /// </summary>
        internal void SetPopupMap()
        {
            popupList = uiManager.popupList;
            popupMap = new Dictionary<string, int>();
            // Example: page popups named A and B at positions 0 and 1 give popupMap {A:0, B:1}.
            popupList.PagePopupList().For((elem, index) => { popupMap.Add(elem.gameObject.name, index); });
        }
        
        public void OnSendInstance(GvgBattleUiManager uiManager)
        {
            this.uiManager = uiManager;
        }

        public void OnClearPopup()
        {
            uiManager.ClearPopup();
        }

        public void OnTestSinmaMovie(int sinmaNum)
        {
            uiManager.TestSinmaMovie(sinmaNum);
        }

        public void OnSpRecoveryModeStart(GameObject closeButton)
        {
            // Ignored while SP mode is already on, so the close button is flagged and the mode
            // switched only once per entry.
            if (uiManager.SpModeCheck) return;
            closeButton.transform.GetComponent<GvgBattleCloseRecoverySP>().viewCheck = true;
            uiManager.SpRecoveryMode(true);
        }

        public void OnSpRecoveryModeEnd()
        {
            // Mirror of the start guard: leaving SP mode is a no-op when it is not active.
            if (!uiManager.SpModeCheck) return;
            uiManager.SpRecoveryMode(false);
        }

        public void OnSetSpRecoveryButtonCoolTime(float coolTime)
        {
            uiManager.SetSpRecoveryButtonCoolTime(coolTime);
            // Besides the UI cooldown, the current FSM state applies its own normal-attack
            // cooldown.
            FsmBase.NormalAttackCoolTime();
        }

        public void OnNotifyToGuildMember()
        {
            // On success the confirmation popup is shown and the notify button is disabled so the
            // same notice is not sent again; on failure the button stays usable.
            GvgBattleApi.SendNotification(res =>
            {
                OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, new GeneralPopupView.InitData(
                    "已送給公會成員訊息通知。", null), null);
                uiManager.ActivateNotifyToGuileMemberButton(false);
            }, OnShowErrorPopup);
            
        }

        /// <summary>陣形リロード通信処理の成否にかかわらず補給ボタンを押下可能にしておく</summary>
        public void OnSupplyCard()
        {
            // Success reloads the deck view from the server data and checks the refresh delay;
            // failure makes the UI re-read its current deck for auto mode instead.
            GvgBattleApi.ReloadDeck(res =>
            {
                StartCoroutine(uiManager.DeckReloadFromServer(false));
                uiManager.DeckRefreshDelayTimeCheck();
            }, e =>
            {
                uiManager.AutoModeRegetCurrentDeckData();
                Debug.Log("AutoModeReloadDeck".WithColor("red"));
            });

            // The 3-second cooldown is set at once, without waiting for the reload response.
            uiManager.SetSpRecoveryButtonCoolTime(3f);
        }

        /// <summary>スキル詳細を表示する</summary>
        /// <param name="cardDataId">スキル詳細の対応するカードのexceptid</param>
        public void OnShowSkillDetail(int cardDataId)
        {
            // The card data id is resolved to its model only to read the skill master id the
            // detail view needs.
            var cardModel = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindById(cardDataId);
             
            uiManager.SkillDetailInit(cardModel.SkillMstId);
        }

        public void OnReportSelfUsedCardMstId(int cardMstId)
        {
            uiManager.ReportSelfUsedCardMstId(cardMstId);
        }

        /// <summary>UIのカメラを非表示にする（デバッグ用）</summary>
        public void OnUiCameraOffForDebug()
        {
            uiManager.UiCameraOffForDebug();
        }

        /// <summary>オールオーバードライブ時に使用時に、詳細を表示する</summary>
        /// <param name="ultimateArtMstId">アートID</param>
        /// <param name="faceImage"></param>
        /// <param name="isBuff"></param>
        public void OnShowUltimateSkillDetail(int ultimateArtMstId, Sprite faceImage, bool isBuff)
        {
            var data = new GvgBattleUltimatePopupParam();
            data.ultimateArtMstId = ultimateArtMstId;
            data.faceImage = faceImage;
            data.isBuff = isBuff;

            // The popup is opened by a literal name, which must exist in popupMap.
            OnShowPopup<GvgBattleUltimatePopupParam>("UltimateSkillDetailPopup", data);
        }

        /// <summary>draw詳細を確認するウインドウを表示する</summary>
        /// <param name="artMstId"></param>
        /// <param name="isOwn"></param>
        /// <param name="usedPlayerID"></param>
        /// <param name="guildID"></param>
        public void OnShowSummonSkillDetail(int artMstId, bool isOwn, int usedPlayerID, int guildID)
        {
            var data = new GvgBattleConfirmUsedArtPopupParam();
            data.artMstId = artMstId;
            data.isOwn = isOwn;
            data.usePlayerID = usedPlayerID;
            data.guildID = guildID;

            OnShowPopup<GvgBattleConfirmUsedArtPopupParam>("UsedSummonDetailPopup", data);
        }

        /// <summary>アレキサンギフトの演出用</summary>
        /// <param name="set">trueで表示　falseで非表示</param>
        public void OnActivateOtherCameras(bool set, int artMstId, bool isOwn)
        {
            // Both managers switch their extra cameras together; only when enabling does the UI
            // manager also get the end of the ultimate art movie.
            uiManager.ActivateOtherCameras(set);
            playManager.ActivateOtherCameras(set);
            
            if (set) uiManager.UltimateArtMovieEnd(artMstId, isOwn);
        }

        public void OnArtPopupClose()
        {
            uiManager.OnArtPopupClose();
        }

        public void OnLockUpdateHpData(IEnumerable<int> userIdItr)
        {
            uiManager.LockUpdateHpData(userIdItr);
        }

        public void OnUnlockUpdateHpData(IEnumerable<int> userIdItr)
        {
            // OnCharacterDie is handed over as the callback, so any status view the UI reports
            // while unlocking has its user id sent on to the play manager.
            uiManager.UnlockUpdateHpData(userIdItr, OnCharacterDie);
        }

        /// <summary>アレキサンギフトの終了後、強制的に遷移する。</summary>
        public void OnResultTransition()
        {
            // 解析用
            Debug.LogWarning("OnResultTransition to NextScene");
            // The result scene is keyed by the current battle's GvgDataId; the generic transition
            // override below routes this through PrepareTransition.
            var currentGvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            var initialData = new GvgResultController.InitialData(currentGvgBattleModel.GvgDataId);
            OnTransitionSceneStart<GvgResultController>(SceneType.GvgResult.ToString(), initialData, null,
                TransitionTime);
        }

        /// <summary>Skillボタン押下時の入り口</summary>
        /// <param name="cardDataId"></param>
        public void OnUseSkillAttack(int cardDataId)
        {
            // Other skill buttons are locked before the state acts; the auto variant below skips
            // this lock.
            uiManager.LockOtherSkillUse();
            FsmBase.OnUseSkillAttack(cardDataId);
        }
        
        /// <summary>Skillボタン押下時の入り口</summary>
        /// <param name="cardDataId"></param>
        public void OnUseSkillAttackWhenAuto(int cardDataId)
        {
            FsmBase.OnUseSkillAttackWhenAuto(cardDataId);
        }

        /// <summary>通常攻撃ボタン押下時の入り口</summary>
        public void OnUseNormalAttack()
        {
            FsmBase.OnUseNormalAttack();
        }
        
        /// <summary>FireTowerボタン押下時の入り口</summary>
        public void OnUseNormalAttackSiege()
        {
            FsmBase.OnUseNormalAttackSiege();
        }

        /// <summary>RecoveryボタンFireTower押下時の入り口</summary>
        public void OnUseRecoverySiegePlayer()
        {
            // The 3-second cooldown is set after the state handles the siege recovery.
            FsmBase.OnUseRecoverySiegePlayer();
            uiManager.SetSpRecoveryButtonCoolTime(3f);
        }

        /// <summary>Recoveryボタン押下時の入り口</summary>
        public void OnUseRecoveryPlayer()
        {
            // Same cooldown as the siege variant, and the state is then told to stop any card use
            // in progress.
            FsmBase.OnUseRecoveryPlayer();
            uiManager.SetSpRecoveryButtonCoolTime(3f);
            FsmBase.tryStopUseCard();
        }

        public void OnPartySequenceChange(int userId)
        {
            FsmBase.OnPartySequenceChange(userId);
        }
        
        public void OnPrepareArt(int artDataId)
        {
            FsmBase.OnPrepareArt(artDataId);
        }

        public void OnSetScreenDirection(Direction direction)
        {
            FsmBase.OnSetScreenDirection(direction);
        }

        public void OnChangeTarget(int memberRank, bool isOwn)
        {
            // Target changes are dropped while SP mode is active.
            if (uiManager.SpModeCheck) return;
            FsmBase.OnChangeTarget(memberRank, isOwn);
        }
        
        public void OnEndBattleForDebug()
        {
            uiManager.EndBattleForDebug();
        }

        public void OnPlayBaseBgm()
        {
            FsmBase.OnPlayBaseBgm();
        }

        public void OnGetBattleHistoryWithType(HistoryType historyType, int pageNum)
        {
            // The UI is told the history type first; the page is then fetched and the response
            // initialises the battle log.
            uiManager.GetBattleHistoryWithType(historyType);
            GvgBattleApi.GetBattleHistory((int)historyType, pageNum, res =>
            {
                uiManager.BattleLogInit(res);
            }, OnShowErrorPopup);
        }

        public void OnChangeAiMode()
        {
            // Asks the server for the opposite of this user's current IsAi: false sends true, true
            // sends false. On success the button shows IsAi read again from the repository.
            GvgBattleApi.ChangeAiMode(!AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance()
                .FindOwn(userModel).IsAi, res =>
                {
                    uiManager.AutoModeButtonActivate(
                        AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn().IsAi);
                }, OnShowErrorPopup);
            
            // The state is notified straight away, without waiting for the server response.
            FsmBase.onChangeAiMode();
        }

        public void OnScreenCameraShakeWithTime(float term)
        {
            playManager.ScreenCameraShakeWithTime(term);
        }

        public void OnGetSpRecoveryWaveInfo(Action callback)
        {
            // The callback runs only after the wave info reaches the play manager; on an error it
            // is never invoked.
            GvgBattleApi.GetSpRecoveryWaveInfo(res =>
            {
                playManager.OnGetSpRecoveryWaveInfo(res);
                callback.Invoke();
            }, OnShowErrorPopup);
        }

        public void OnOpenSpRecovery()
        {
            playManager.OpenSpRecovery();
        }

        public void OnCloseSpRecovery(GvgBattleSiegeMode siegeMode, bool isEnd)
        {
            playManager.CloseSpRecovery(siegeMode, isEnd);
        }

        
        public void OnEndSpRecovery(int recoverySpValue)
        {
            // Only after the server accepts is the value subtracted locally, e.g. 50 recovered SP
            // becomes AddSpValue(-50).
            GvgBattleApi.EndSpRecovery(recoverySpValue, res =>
            {
                playManager.AddSpValue(-recoverySpValue);
            }, OnShowErrorPopup);
        }

        public void OnShowConfirmArt(int artMstId, bool isSameKindSummoned, bool isNowOnSummon, bool isOwnSummoned)
        {
            // 現在使用できるgpを表示するためにSPを持ってきておく
            var board = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn();

            var data = new GvgBattleConfirmArtPopupParam();
            data.artMstId = artMstId;
            data.isSameKindSummoned = isSameKindSummoned;
            data.isNowOnSummon = isNowOnSummon;
            data.isOwnSummoned = isOwnSummoned;
            // The current SP is copied into the popup data so the popup can show what can be spent
            // right now.
            data.currentSp = board.GvgSp;

            OnShowPopup<GvgBattleConfirmArtPopupParam>(confirmArtPopupName, data);
        }

        public void OnShowGuildMemberList(int viewGuildId)
        {
            var data = new GvgBattleMemberListPopupParam();
            data.viewGuildId = viewGuildId;
            // The popup receives only the guild id to list.
            OnShowPopup<GvgBattleMemberListPopupParam>(guildMemberListPopupName, data);
        }
        
        

        public void OnTransitionScene(string sceneName)
        {
            // isAdditive is false here; the string overload it resolves to still goes through
            // PrepareTransition.
            OnTransitionSceneStart(sceneName, false);
        }

        /// <summary>
        /// Character presses do nothing in this scene.
        /// </summary>
        public override void OnPressCharacter(CharacterModel characterModel)
        {
        }

        public void OnEnd()
        {
            // The end sequence is run as a coroutine; it finishes within its first step because it
            // has no waits.
            StartCoroutine(OnEndAsync());
        }

        private IEnumerator OnEndAsync()
        {
            // The reflector room is left first, with an empty completion callback, then result
            // visuals start, and socket events are cleared last.
            if (GvgBattleFsmBase.reflectorRoom != null)
            {
                GvgBattleFsmBase.reflectorRoom.Leave(() => { });
            }
            playManager.ResultMotion();
            uiManager.ResultEffectView();
            FsmBase.ClearSocketEvent();
            yield break;
        }

        public void OnSendInstance(GvgBattlePlayManager playManager)
        {
            this.playManager = playManager;
        }

        public void OnPlayCameraOffForDebug()
        {
            playManager.PlayCameraOffForDebug();
        }

        public void OnPlayStatusOffForDebug()
        {
            playManager.PlayStatusOffForDebug();
        }

        public void OnPlayAvatarOffForDebug()
        {
            playManager.PlayAvatarOffForDebug();
        }

        public void OnBackgroundBigOffForDebug()
        {
            playManager.BackgroundBigOffForDebug();
        }

        public void OnBackgroundEffectOffForDebug()
        {
            playManager.BackgroundEffectOffForDebug();
        }

        public void OnBackgroundObjectOffForDebug()
        {
            playManager.BackgroundObjectOffForDebug();
        }

        /// <summary>戦闘不能になったキャラがいたとき</summary>
        public void OnCharacterDie(CharacterStatusUiView characterStatus)
        {
            // Only the user id of the status view is passed to the play manager.
            playManager.CharacterDie(characterStatus.UserId);
        }

        public void OnSetEffect(GameObject effectObj)
        {
            playManager.SetEffect(effectObj);
        }
        
        public void OnRevivalBackgroundActivate(bool enable)
        {
            playManager.RevivalBackgroundActivate(enable);
        }

        /// <summary> カメラのズームパンニング</summary>
        /// <param name="attackerPos"></param>
        public void OnCameraZoom(GameObject attackerPos)
        {
            // The zoom uses the UI manager's current screen direction so the pan matches the side
            // being viewed.
            playManager.CameraZoom(attackerPos, uiManager.GetScreenDirection);
        }

        public void OnCameraMoveSpRecovery()
        {
            playManager.CameraMoveSpRecovery();
        }

        /// <summary>カメラのパラメータやマーク位置の初期化</summary>
        public void OnSetTargetPositionAtFrontCameraDelegate(Func<GameObject, Vector3> getFunc)
        {
            uiManager.SetTargetPositionAtFrontCameraDelegate(getFunc);
        }

        /// <summary>ステータスデータのクローン</summary>
        public void OnInstantiateStatusUi(GvgBattleGuildMemberModel memberModel, CharacterActionView characterAction,
            Action<CharacterStatusUiView> callback)
        {
            uiManager.InstantiateStatusUi(memberModel, characterAction, callback);
        }

        public void OnSlideScreen(bool enable)
        {
            uiManager.SlideScreen(enable);
        }

        public void OnActivateArrowButton(bool enable)
        {
            uiManager.ActivateArrowButton(enable);
        }

        public void OnSkillNameView(int rare, string skillName)
        {
            uiManager.SkillNameView(rare, skillName);
        }

        public void OnShowSiegeDamage(int attackDamage, bool isMyCharacter)
        {
            uiManager.ShowSiegeDamage(attackDamage, isMyCharacter);
        }

        public void SiegeShipResult(bool res)
        {
            // Stores whether the enemy ship was destroyed for the UI manager to read.
            uiManager.enemyGuildShipDestroyed = res;
        }

        /// <summary>
        /// Nothing happens here when the start animation ends.
        /// </summary>
        public void OnFinishStartAnimation()
        {
        }

        public void OnSpRecoveryMode(bool enable)
        {
            uiManager.SpRecoveryMode(enable);
        }

        public void OnSpRecoveryModeGetSp(int val)
        {
            uiManager.SpRecoveryModeGetSp(val);
        }

        public void OnSpRecoveryGetSp(string val, float typeSize, GameObject target)
        {
            // The play manager's position function is passed so the UI can place the SP text over
            // the target as seen by the front camera.
            uiManager.SpRecoveryGetSp(val, typeSize, target, playManager.GetTargetPositionAtFrontCamera);
        }
        
        public void OnSetSpRecoveryButton(bool interactable)
        {
            uiManager.SetSpRecoveryButton(interactable);
        }

        public void OnSpRecoveryUpdate(Action act) {
            // The action runs only when no window is open and the socket exists and is open;
            // otherwise it is dropped, not queued.
            if (!IsOpenAnyWindow && GvgBattleFsmBase.socket != null && GvgBattleFsmBase.socket.IsOpen)
            {
                act.Invoke();
            }
        }

        public void OnSetSpModeCloseButton(bool interactable)
        {
            uiManager.SetSpModeCloseButton(interactable);
        }

        public GvgBattleSiegeMode OnGetSiegeMode()
        {
            // The siege mode comes from whichever FSM state is current.
            return FsmBase.OnGetSiegeMode();
        }

        /// <summary>チャットをバトルマップ内で表示する</summary>
        public void OnViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target, bool isFront)
        {
            FsmBase.OnViewChatTextInStage(val, stampModel, type, target, isFront);
        }

        /// <summary>ダメージやアクション値</summary>
        public void OnViewCharacterActionValue(int damage, ActionFlag actionflag, float typeSize, GameObject target, bool isOwns, bool isMyCharacter)
        {
            // The play manager supplies the screen-position function, so the value appears over
            // the target in front-camera space.
            uiManager.ViewCharacterActionValue(damage, actionflag, typeSize, target, playManager.GetTargetPositionAtFrontCamera, isOwns, isMyCharacter);
        }
        
        /// <summary>攻城のダメージやアクション値</summary>
        public void OnViewSiegeActionValue(int damage, ActionFlag actionflag, float typeSize, bool isMyCharacter)
        {
            // Siege values are always drawn at the play manager's siege damage position and passed
            // as own side (true).
            uiManager.ViewCharacterActionValue(damage, actionflag, typeSize, playManager.SiegeDamagePos.gameObject, playManager.GetTargetPositionAtFrontCamera, true, isMyCharacter);
        }

        /// <summary>召喚していたら、ナイトメア状態アートの演出を行う</summary>
        /// <param name="artData"></param>
        public void OnShowNightmareWithAffect(GvgBattleArtInfluenceData[] artData)
        {
            // Skipped during SP mode; otherwise the summon effect runs as a coroutine on this
            // controller.
            if (uiManager.SpModeCheck) return;
            
            StartCoroutine(playManager.SummonStartAffect(artData));
        }

        /// <summary>召喚中の陣形+7の9人の中の誰かがキャストボイス（アクティブスキル）</summary>
        public void OnPlayArtVoice()
        {
            playManager.PlayArtVoice();
        }

        /// <summary>
        /// Needs uiManager and playManager set. Reads chat data from repositories; if no fixed
        /// messages are stored, it requests them, and the callback re-reads the repository.
        /// </summary>
        internal IEnumerator ChatInit(MultiLine reflectorUrl)
        {
            battleChatTop = uiManager.BattleChatTop;
            chat = GetComponent<InGameChat>();
            fixedMessageModelList = AriesSingleton<ChatFixedMessageDataModelRepository>.Instance.GetAll();
            if (fixedMessageModelList == null || fixedMessageModelList.Count == 0)
                ChatApi.GetFixedMessageList(res => {
                    fixedMessageModelList = AriesSingleton<ChatFixedMessageDataModelRepository>.Instance.GetAll();
                }, OnShowErrorPopup);
            chat.ReflectorUrl = reflectorUrl;
            
            stampModelList = AriesSingleton<ChatStampMstModelRepository>.Instance.GetAll();
            characterModelItr = AriesSingleton<CharacterModelRepository>.Instance.GetAllByCharacterMst();

            // The coroutine stays here until the fixed message list is non-empty, so the chat view
            // is never initialised without fixed messages.
            yield return new WaitUntil(() => fixedMessageModelList != null && fixedMessageModelList.Count > 0);
            
            // 分割での要求を考慮して取得
            var chatMessageValue = AriesSingleton<Kvs>.Instance.GetDataSync<ChatGvgMessageValue>();
            // Restores messages saved to Kvs by OnOpenChatList, so earlier messages count as
            // already acquired.
            if (chatMessageValue != null && chatMessageValue.acquireMessageList != null)
            {
                acquireMessageList = chatMessageValue.acquireMessageList;
            }
            battleChatTop.Init(chat, userModel, fixedMessageModelList, stampModelList, characterModelItr, null);
            battleChatTop.SetGvgBattleUiManager(uiManager);
            // The chat view gets both managers so it can act on the battle UI and play directly.
            battleChatTop.SetGvgBattlePlayManager(playManager);
            
        }

        public void OnGetChatList()
        {
            var currentGvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            // OnGetMessageList is registered as the room's message callback.
            chat.SetRoom(currentGvgBattleModel.GvgChatRoom, GvgBattleFsmBase.reflectorRoom, OnGetMessageList);
        }

        public void OnSendMessage(string message, MessageType messageType)
        {
            // Trimmed first, so a message of only spaces becomes empty and is not sent.
            message = message.Trim();
            if(!String.IsNullOrEmpty(message)){
                chat.SendTextMessageToReflector(ChatRoomId, message, (int)messageType);
            }
        }

        public void OnOpenChatList(List<Message> messageList)
        {
            // Saved to Kvs so ChatInit can restore it as the acquired list later.
            var chatGvgMessageValue = new ChatGvgMessageValue(messageList);
            AriesSingleton<Kvs>.Instance.SetData(chatGvgMessageValue);
        }

        public void OnGetMessageList(int roomId, List<Message> messageList)
        {
            // Lists for any other room are ignored.
            if (roomId != ChatRoomId)
            {
                return;
            }
            // Sorted by createdTime, oldest first; the query is lazy, so it is evaluated when
            // SetMessageList enumerates it and again when copied into the new list.
            var sortedMessageList = from x in messageList orderby x.createdTime select x;
            // The previous acquired list is passed alongside the new one before it is replaced.
            battleChatTop.SetMessageList(sortedMessageList, acquireMessageList, 1);
            acquireMessageList = new List<Message>(sortedMessageList);
        }

        /// <summary>
        /// Shows the transition mask and clears socket events before the transition starts, all
        /// within the same frame; the passed action then starts the real sequence.
        /// </summary>
        private IEnumerator PrepareTransition(Action transition)
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition,TipsType.Quest);
            FsmBase.ClearSocketEvent();
            
            transition.Invoke();
            yield break;
        }

        #region Transition

        /// <summary>
        /// Each transition override wraps its sequence in PrepareTransition so socket events are
        /// cleared before any scene loads.
        /// </summary>
        public override void OnTransitionSceneStart(SceneType sceneType, bool isAdditive = true)
        {
            string sceneName = sceneType.ToString();
            StartCoroutine(PrepareTransition(() =>
            {
                StartCoroutine(TransitionSequence(sceneName, isAdditive, TransitionTime));
            }));
        }

        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            StartCoroutine(PrepareTransition(() =>
            {
                StartCoroutine(TransitionSequence(sceneName, isAdditive, TransitionTime));
            }));
        }

        public override void OnTransitionSceneStart(string sceneName, bool isAdditive, Action callback)
        {
            StartCoroutine(PrepareTransition(() =>
            {
                StartCoroutine(TransitionSequence(sceneName, isAdditive, callback, TransitionTime));
            }));
        }
        
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            StartCoroutine(PrepareTransition(() =>
            {
                // A back transition also gets the mask and socket clearing, then uses the base
                // implementation.
                base.OnTransitionSceneBackStart(isAdditive);
            }));
        }
        
        public override void OnTransitionSceneStart<ControllerType>(string sceneName, BaseInitialData data,
            Action callback, float time = 0.3f)
        {
            StartCoroutine(PrepareTransition(() =>
            {
                StartCoroutine(TransitionSequence<ControllerType>(sceneName, data, callback, time));
            }));
        }
        
        /// <summary>
        /// 遷移時にQueueにnull値が入ってしまうため、GvgBattleはPrepareTransistionを使用してQueue情報を上書きするよう修正
        /// 現在は仕方なくコピーを作って対処
        /// </summary>
        protected override IEnumerator TransitionSequence<ControllerType>(string sceneName, BaseInitialData data, Action callback, float time = 0.3f, bool queue = true)
        {
            // マスクを作成
            if(queue) EventMaskCanvas.Instance.Show(MaskType.Transition, TipsType.Quest);
            
            // 遷移開始
            // The next scene is added, then the battle's own scenes (its play and UI sub-scenes
            // too) are unloaded, as the base does.
            StartTransitionOutAnimation();
            // Waits until the next scene has loaded additively before anything is unloaded.
            yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName, UnityEngine.SceneManagement.LoadSceneMode.Additive);
            UnityEngine.SceneManagement.SceneManager.UnloadScene(SceneType.GvgBattlePlay.ToString());
            UnityEngine.SceneManagement.SceneManager.UnloadScene(SceneType.GvgBattleUI.ToString());
            UnityEngine.SceneManagement.SceneManager.UnloadScene(gameObject.scene.buildIndex);

            // The incoming scene's controller, found once the battle's own scene is gone (so a
            // Back does not find this controller), becomes the instance, as the base makes it.
            var controller = FindObjectOfType(typeof(ControllerType)) as ControllerType;
            instance = controller;
            controller.Initialize(data);

            // シーンの遷移が終わったからBackStackに入れる
            if(queue) queueDatas.Add(new QueueData(sceneName, data)); 
            
            // The callback runs after the new controller is initialised and the queue entry is
            // added.
            if (callback != null) callback();

            // This controller went with its scene, so with a wait the sequence ends here; the
            // next controller lifts the mask when it wakes. A time of zero or less hides it at once.
            if (time > 0) yield return new WaitForSeconds(time);
            
            EventMaskCanvas.Instance.Hide(MaskType.Transition);
            
            // Frees assets that the unloaded battle scenes no longer reference.
            yield return Resources.UnloadUnusedAssets();
        }

        #endregion

        public void OnInputFieldClicked()
        {
        }

        public void OnOpenContract(Message message)
        {
            // A message already reported at least once only gets an OK popup; otherwise the
            // contract input popup opens with the message.
            if (message.reportedCount > 0)
            {
                var initData = new GeneralPopupView.InitData("此留言已被檢舉。", null);
                OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, initData);
            }
            else
            {
                var initData = new ChatContractInputData(message);
                OnShowPopup<ChatContractInputData>("ChatContractInputPopup", initData);
            }
        }

        public void OnReportMessage(Message message, string report, PopupView popupView)
        {
            // On success a popup naming the message's author is shown and the report popup passed
            // in is closed.
            ChatApi.ReportMessage(message.messageId, message.roomId, report, res =>
            {
                var initData = new GeneralPopupView.InitData(message.userName + "的留言\n被檢舉了。", null);
                OnShowPopup(CommonOKPopupName, initData);
                OnHidePopup(popupView);
            }, OnShowErrorPopup);
        }

        /// <summary>フレンド登録解除・公認解除の送信を受けた場合の処理</summary>
        /// <param name="res"></param>
        public void OnChangeSharedFromUser(GvgBattleSharedFromUserRes res)
        {
            // A null response is ignored. Otherwise the shared-from-user record is found by user
            // id, or created and appended if absent, and loaded from the response in both cases.
            if (res == null) return;
            var sharedFromUserModel =
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSharedFromUser.FirstOrDefault(
                    r => r.userId == res.user.userId);

            if (sharedFromUserModel == null)
            {
                // 新規追加なら
                sharedFromUserModel = new GvgBattleSharedFromUserRecord();
                sharedFromUserModel.userId = res.user.userId;
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSharedFromUser.Add(sharedFromUserModel);
            }
            sharedFromUserModel.Load(res.user);

            // The member is looked up by the same user id to decide whether our side's target view
            // needs refreshing.
            var optionMemberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(res.user.userId);

            // 自ギルドメンバーなら取り消し線のON/OFFを表示に反映しておく
            if (optionMemberModel.IsOurSide())
            {
                uiManager.ChangeMemberTarget();
            }
        }
        
        // ポップアップ時に陣形変更のポップアップかどうかというのはちゃんと確認しておく。
        public override void OnShowPopup(string pagePopupName, Action callback)
        {
            // The party sequence popup is opened with data carrying the UI's current IsFront; any
            // other name is opened with null data.
            switch (pagePopupName)
            {
                case partySequenceChangePopupName:
                    base.OnShowPopup(pagePopupName,
                        new GvgBattlePartySequenceChangePopupView.InitialData(){isFront = uiManager.IsFront});
                    break;
                default:
                    base.OnShowPopup(pagePopupName, null);
                    break;
            }
        }

        /// <summary>召喚中はSEを再生しない。スペシャルモードを考慮する。</summary>
        /// <param name="soundPlayData"></param>
        public void OnPlaySeByCheckSpMode(SoundPlayData soundPlayData)
        {
            // Checks the play manager's SP mode flag; when it is off, the sound is played with
            // false as the second argument.
            if (playManager.SpModeCheck) return;
            SoundManager.Instance.Play(soundPlayData, false);
        }

        public bool CheckPopupView()
        {
            // Reports the UI manager's popup flag.
            return uiManager.isPopupCheck;
        }
    }
}
