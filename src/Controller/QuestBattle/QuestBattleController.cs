/*
 * Controller for the quest battle scene. Initialize stores the start type and stage id, and the UI
 * and play managers register themselves through the two OnSendInstance overloads. Most handlers
 * then pass events between those managers and whichever Arbor FSM state is current, reached
 * through Behaviour. The chat side restores cached messages, joins or sets the battle room, sends
 * text, keeps received messages in time order, and opens the contract and report popups. Every
 * scene transition override first clears the current state's socket events. Most methods use
 * uiManager or playManager without a null check, so both must be registered before those handlers
 * run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using RenvaNix.Core.Local;
using RenvaNix.Core.Extension;

using AG.Net;

using Aries.Common;
using Aries.Chat;

using Alice.Data.User;
using Alice.Config;
using Alice.Config.Battle;
using Alice.Config.QuestMenu;
using Alice.Data.QuestBattle;
using Alice.Data.Chat;
using Alice.EventHandler.Chat;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.User;
using Alice.Model.Chat;
using Alice.Model.Character;
using Alice.Model.QuestBattle;
using Alice.Net.Http.Chat;
using Alice.Net.Http.QuestBattle;
using Alice.Net.Socket.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using static Alice.View.WebView.WebViewPopupParts;
using Alice.View.Chat;
using Alice.View.QuestBattle;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.Controller.Common;
using Alice.Controller.QuestBattle.QuestBattleFsm;
using ObjectExtension = RenvaNix.Core.Extension.ObjectExtension;
using SceneType = Alice.Config.AppDefine.SceneType;
using Arbor;

namespace Alice.Controller.QuestBattle
{
    /// <summary>
    /// Receives battle chat, contract, play and UI events; each interface method either calls a
    /// manager or calls Behaviour, the current FSM state.
    /// </summary>
    public class QuestBattleController : BaseController,
        IBattleChatEventHandler,
        IContractEventHandler,
        IQuestBattlePlayEventHandler,
        IQuestBattleUiEventHandler
    {
        private const int chatRoomType = 4;

        /// <summary>
        /// UIマネージャー
        /// </summary>
        internal QuestBattleUiManager uiManager;
        /// <summary>
        /// Set by OnSendInstance(QuestBattlePlayManager). Play-side calls, the front camera
        /// position function used to place UI text, and the chat UI's play manager link all come
        /// from here.
        /// </summary>
        internal QuestBattlePlayManager playManager;

        /// <summary>
        /// ストーリー表示 (the boss story's short drama)
        /// </summary>
        [SerializeField]
        internal QuestBattleStoryView storyView;

        /// <summary>
        /// 操作ユーザー (the member this client acts for)
        /// </summary>
        internal QuestBattleUserActionManager userActionManager = new QuestBattleUserActionManager();

        /// <summary>
        /// クエストバトルの開始タイプ
        /// </summary>
        QuestStartType questStartType;
        public QuestStartType QuestStartType { get { return questStartType; } }

        /// <summary>
        /// クエストステージID
        /// </summary>
        int questStageMstId = 1;
        /// <summary>
        /// Holds 1 until Initialize overwrites it with the value carried by InitialData.
        /// </summary>
        public int QuestStageMstId { get { return questStageMstId; } }

        /// <summary>
        /// バトルチャットTOP
        /// </summary>
        BattleChatTopView battleChatTop;

        /// <summary>
        /// チャット
        /// </summary>
        InGameChat chat;

        /// <summary>
        /// ユーザーモデル
        /// </summary>
        internal UserModel userModel;

        /// <summary>
        /// 定型文リストモデル
        /// </summary>
        List<ChatFixedMessageDataModel> fixedMessageModelList;

        /// <summary>
        /// スタンプリストモデル
        /// </summary>
        List<ChatStampMstModel> stampModelList;

        /// <summary>
        /// キャラクターリスト
        /// </summary>
        IEnumerable<CharacterModel> characterModelItr;

        /// <summary>
        /// チャット取得メッセージ一覧
        /// </summary>
        List<Message> acquireMessageList = new List<Message>();



        /// <summary>
        /// クエスト情報のビヘイビア
        /// </summary>
        public QuestBattleFsmBase Behaviour
        {
            get
            {
                // Resolved again on each access: the ArborFSM on this GameObject is fetched and
                // the QuestBattleFsmBase of its current state is returned, so clicks reach
                // whichever battle state is active at that moment.
                ArborFSM fsm = GetComponent<ArborFSM>();
                return fsm.currentState.GetBehaviour<QuestBattleFsmBase>();
            }
        }

        /// <summary>
        /// チャットのルームID
        /// </summary>
        private int ChatRoomId
        {
            get
            {
                // Looked up on each access, so sends always go to the chat room of the current
                // quest battle model.
                QuestBattleModel questBattleModel = QuestBattleModelRepository.Instance.FindCurrent();
                return questBattleModel.QuestChatRoom.roomId;
            }
        }

        /// <summary>
        /// Carries the two values this controller keeps for the scene; Initialize expects data of
        /// exactly this type.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public QuestStartType questStartType;
            public int questStageMstId;
        }

        public override void Initialize(BaseInitialData data)
        {
            // Because of the as cast, data must be an InitialData; any other type yields null here
            // and the next line throws.
            InitialData initData = data as InitialData;
            questStartType = initData.questStartType;
            questStageMstId = initData.questStageMstId;
        }

        /// <summary>
        /// ビュー全体ヘッダーの表示フラグ
        /// </summary>
        protected override bool IsViewHeader { get { return false; } }

        /// <summary>
        /// ビュー全体フッターの表示フラグ
        /// </summary>
        protected override bool IsViewFooter { get { return false; } }

        /// <summary>
        /// タッチパーティクルを画面に表示するかどうか
        /// </summary>
        protected override bool IsShowTouchParticle { get { return false; } }

        /// <summary>
        /// 戻るボタン押下時のタイプ
        /// </summary>
        protected override BackType ViewBackType { get { return BackType.Default; } }

        /// <summary>
        /// スリープさせないフラグ
        /// </summary>
        protected override bool IsNeverSleep { get { return true; } }

        /// <summary>
        /// 共通ビューで勝手にBGMを流行らせるか
        /// </summary>
        protected override bool IsPlayBgmCommon { get { return false; } }

        void Start()
        {
            // Caches the player's own user model. ChatInit hands it to the chat UI, and
            // OnChangeSharedFromUser compares member user ids against it.
            userModel = UserModelRepository.Instance.GetOwn();
        }

        public void OnSendInstance(QuestBattleUiManager uiManager)
        {
            // Nearly every UI handler and ChatInit go through uiManager, so this registration has
            // to happen before them.
            this.uiManager = uiManager;
        }

        /// <summary>
        /// ポップアップ閉じる
        /// </summary>
        public void OnClearPopup()
        {
            uiManager.ClearPopup();
        }

        /// <summary>
        /// アーツを使用する
        /// </summary>
        /// <param name="artMstId">Art Mst identifier.</param>
        public void OnClickUseArt(int artMstId)
        {
            // The current state handles the art first, and only then is the skill button list
            // switched off.
            Behaviour.OnClickUseArt(artMstId);
            uiManager.SkillButtonListChange(false);
        }

        /// <summary>
        /// アーツ説明ポップアップが閉じた時
        /// </summary>
        public void OnArtPopupClose()
        {
            uiManager.OnArtPopupClose();
        }

        /// <summary>
        /// 会話中チェック
        /// </summary>
        public void OnConversationCheck(Action<int> callback)
        {
            // The callback receives the playing conversation count synchronously, before this
            // method returns.
            callback(uiManager.ConversationPlayingNum());
        }

        /// <summary>
        /// スキルカードに表示させるアートのグラフィックを取得
        /// </summary>
        public void OnGetDeckArtAsset(Action<Sprite> callback, int cardMstId)
        {
            // The sprite is looked up by card master id and handed straight to the callback.
            callback(uiManager.GetDeckArtAsset(cardMstId));
        }

        /// <summary>
        /// スキルアーツ変更あり チェック
        /// </summary>
        public void OnSkillArtChangeCheck(bool change)
        {
            uiManager.SkillArtChangeCheck(change);
        }

        /// <summary>
        /// スキルアーツ名前表示
        /// </summary>
        public void OnSkillNameView(bool isOwn, int rarity, string skillName)
        {
            uiManager.SkillNameView(isOwn, rarity, skillName);
        }

        /// <summary>
        /// リワードのゴールドを更新する
        /// </summary>
        public void OnUpdateReward(int addGold, int addSilver, int addBronze)
        {
            uiManager.UpdateReward(addGold, addSilver, addBronze);
        }

        /// <summary>
        /// キャラクタのステータス表示
        /// </summary>
        public void OnInitCharacterStatus(int statusBarNum, int userId, QuestCharacterActionView characterAction, SideType sideType)
        {
            uiManager.InitCharacterStatus(statusBarNum, userId, characterAction, sideType);
        }

        /// <summary>
        /// キャラクタのステータス非表示
        /// </summary>
        public void OnDestroyCharacterStatus(QuestCharacterStatusUiView characterStatus)
        {
            uiManager.DestroyCharacterStatus(characterStatus);
        }

        /// <summary>
        /// キャラクタのHP更新ロック
        /// </summary>
        public void OnLockUpdateHpData(IEnumerable<int> userIdItr)
        {
            uiManager.LockUpdateHpData(userIdItr);
        }

        /// <summary>
        /// キャラクタのHPを更新
        /// </summary>
        public void OnUnlockUpdateHpData(IEnumerable<int> userIdItr)
        {
            // OnQuestCharacterDie is passed as the callback, so unlocking HP can report a death
            // back through this controller to the play manager.
            uiManager.UnlockUpdateHpData(userIdItr, OnQuestCharacterDie);
        }

        /// <summary>
        /// スキル説明ポップアップをクリックした時
        /// </summary>
        public void OnClickShowSkillDetail(int cardDataId)
        {
            // The card data id is first resolved to its card model, and the detail popup is built
            // from that card's skill master id.
            QuestBattleCardModel cardModel = QuestBattleCardModelRepository.Instance.FindById(cardDataId);
            uiManager.SkillDetailInit(cardModel.SkillMstId);
        }

        /// <summary>
        /// アート説明ポップアップをクリックした時
        /// </summary>
        public void OnClickShowArtDetail(int artMstId, bool isSameKindSummoned, bool isNowOnSummon, bool isOwnSummoned)
        {
            // Detail display is left to the current state, which receives all three summon flags
            // unchanged.
            Behaviour.OnClickShowArtDetail(artMstId, isSameKindSummoned, isNowOnSummon, isOwnSummoned);
        }

        /// <summary>
        /// スキルアタック実行
        /// </summary>
        public void OnClickUseSkillAttack(int cardDataId)
        {
            Behaviour.OnClickUseSkillCard(cardDataId);
        }

        /// <summary>
        /// AI操作へ切り替えた時無条件でスキル手札を使う
        /// </summary>
        public void OnUseSkillAttackWhenAuto(int cardDataId)
        {
            // Uses the same state call as a manual skill click; it is a separate entry point for
            // auto play.
            Behaviour.OnClickUseSkillCard(cardDataId);
        }

        /// <summary>
        /// 通常アタック実行
        /// </summary>
        public void OnClickUseNormalAttack()
        {
            Behaviour.OnClickNormalAttack();
        }

        /// <summary>
        /// アート説明ポップアップ表示
        /// </summary>
        public void OnShowSummonSkillDetail(int artMstId, bool isOwn, int usedPlayerID)
        {
            // Packs the art id, the own flag and the user's player id into the parameter object
            // for the used summon detail popup.
            QuestBattleConfirmUsedArtPopupParam param = new QuestBattleConfirmUsedArtPopupParam();
            param.artMstId = artMstId;
            param.isOwn = isOwn;
            param.usePlayerID = usedPlayerID;
            OnShowPopup<QuestBattleConfirmUsedArtPopupParam>("QuestUsedSummonDetailPopup", param);
        }

        /// <summary>
        /// 補給体 使用
        /// </summary>
        public void OnClickSupplyCard()
        {
            Behaviour.OnClickSupplyCard();
        }

        /// <summary>
        /// AI モード設定
        /// </summary>
        public void OnClickChangeAiMode()
        {
            // The current state switches AI mode first. The deck is then fetched from the server;
            // on success the reload coroutine runs on uiManager, and on failure the error popup is
            // shown.
            Behaviour.OnClickChangeAiMode();

            QuestBattleApi.GetCurrentDeckData(
                (res) => uiManager.StartCoroutine(uiManager.DeckReloadFromServer(true)),
                BaseController.Instance.OnShowErrorPopup);
        }

        /// <summary>
        /// リタイア ポップアップ表示
        /// </summary>
        public void OnClickConfirmRetireNo()
        {
            // Despite the name, this opens a popup: the own member's dead or alive state decides
            // which one.
            QuestBattleMemberModel memberModel = QuestBattleMemberModelRepository.Instance.FindOwn();
            // 死んでたらリタイアポップアップを表示
            if (memberModel.IsDead())
            {
                // Action buttons are deactivated before the retire-on-death popup is shown.
                uiManager.AllActionButtonActivate(false);
                OnShowPopup("RetireOnDeathPopup");
            }
            else
            {
                // A living player gets the menu popup, and the action buttons stay as they are.
                OnShowPopup("MenuPopup");
            }
        }

        /// <summary>
        /// コンティニュー 復活
        /// </summary>
        public void OnClickConfirmContinueYes()
        {
            // Continuing is decided by the current state.
            Behaviour.OnClickContinue();
        }

        /// <summary>
        /// リタイア
        /// </summary>
        public void OnClickRetire()
        {
            // Jumps straight to the game over text drama state, outside the state graph's own
            // links, and raises the UI mask.
            Behaviour.TransitionDirect(QuestBattleState.GameOverTextDrama);
            uiManager.ActivateMask();
        }

        /// <summary>
        /// 制限時間以内に倒せなかった場合の通知
        /// </summary>
        public void OnTimeOver()
        {
            // The isTimeOver flag makes the time-over transition happen only once; later calls do
            // nothing.
            if (!isTimeOver)
            {
                Behaviour.TransitionDirect(QuestBattleState.TimeOverTextDrama);
                isTimeOver = true;
            }
        }
        /// <summary>
        /// Set only by OnTimeOver, and nothing here resets it.
        /// </summary>
        private bool isTimeOver;

        /// <summary>
        /// クエストメニューポップアップ　リタイアポップアップ表示
        /// </summary>
        public void OnClickShowRetirePopup()
        {
            OnShowPopup("RetireOnMenuPopup");
        }

        /// <summary>
        /// ユーザーのデスポップアップ表示中フラグ
        /// </summary>
        public void OnUserDiePopup(bool isActive)
        {
            uiManager.userDiePopupActive = isActive;
        }

        // IQuestBattlePlayEventHandler の実装

        public void OnSendInstance(QuestBattlePlayManager playManager)
        {
            // Must run before any play-side handler, ChatInit, or UI text placement, since all of
            // these read playManager.
            this.playManager = playManager;
        }

        /// <summary>
        /// リワードのアイテム再生
        /// </summary>
        public void OnGetRewardItem(GameObject target, int rewardValue, float viewSize)
        {
            playManager.GetRewardItem(target, rewardValue, viewSize);
        }

        /// <summary>
        /// エネミーの生存者数を取得する
        /// </summary>
        public void OnLiveEnemyCount(ref int aliveEnemyCount)
        {
            // The count comes back through the ref argument, overwriting whatever value the caller
            // passed in.
            aliveEnemyCount = playManager.LiveEnemyCount();
        }

        /// <summary>
        /// ターゲットオブジェクトのフロントカメラのビューポート座標を取得するデリゲートの設定
        /// </summary>
        public void OnSetTargetPositionAtFrontCameraDelegate(Func<GameObject, Vector3> getFunc)
        {
            // The UI manager keeps this delegate for converting target objects to front camera
            // viewport positions.
            uiManager.SetTargetPositionAtFrontCameraDelegate(getFunc);
        }

        /// <summary>
        /// キャラクターステータスUIをインスタンス生成する
        /// </summary>
        public void OnInstantiateCharacterStatusUi(QuestBattleMemberModel memberModel, QuestCharacterActionView characterAction, Action<QuestCharacterStatusUiView> callback)
        {
            uiManager.InstantiateCharacterStatusUi(memberModel, characterAction, callback);
        }

        /// <summary>
        /// エネミーのヘッダーUIをインスタンス生成する
        /// </summary>
        public void OnInstantiateEnemyStatusUi(QuestBattleMemberModel memberModel, float startSize, QuestCharacterActionView characterAction, Action<QuestCharacterStatusUiView> callback)
        {
            uiManager.InstantiateEnemyStatusUi(memberModel, startSize, characterAction, callback);
        }

        /// <summary>
        /// ステージ内にチャットの吹き出しを表示
        /// </summary>
        public void OnViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target)
        {
            // The play manager's front camera position function is passed along, so the UI can
            // place the bubble over the target's on-screen position.
            uiManager.ViewChatTextInStage(val, stampModel, type, target, playManager.GetTargetPositionAtFrontCamera);
        }

        /// <summary>
        /// 参加メンバー チェック
        /// </summary>
        public void OnViewJoinMemberCheck(GameObject target)
        {
            uiManager.ViewJoinMemberCheck(target, playManager.GetTargetPositionAtFrontCamera);
        }

        /// <summary>
        /// 参加メンバー 名前表示
        /// </summary>
        public void OnViewJoinMemberName(GameObject target, string name)
        {
            uiManager.ViewJoinMemberName(target, name, playManager.GetTargetPositionAtFrontCamera);
        }

        /// <summary>
        /// 各ダメージ表示
        /// </summary>
        public void OnViewCharacterActionValue(int damage, ActionFlag actionflag, int property, float typeSize, GameObject target, bool isOwns)
        {
            uiManager.ViewCharacterActionValue(damage, actionflag, property, typeSize, target, playManager.GetTargetPositionAtFrontCamera, isOwns, false);
        }

        /// <summary>
        /// 各ダメージ表示開始
        /// </summary>
        public void OnStartViewCharacterActionValue(float viewDelay, QuestCharacterActionView characterActionView, int damage, ActionFlag actionflag, int property, float typeSize, bool isOwns, bool isMainCharacter = false)
        {
            // The delayed display runs as a coroutine on this controller, so it ends without
            // showing anything if this GameObject is disabled or destroyed before the delay
            // passes.
            StartCoroutine(OnStartViewCharacterActionValueWithDelay(viewDelay, characterActionView, damage, actionflag, property, typeSize, isOwns, isMainCharacter));
        }

        /// <summary>
        /// 各ダメージ表示開始
        /// </summary>
        private IEnumerator OnStartViewCharacterActionValueWithDelay(float delayTime, QuestCharacterActionView characterActionView, int damage, ActionFlag actionflag, int property, float typeSize, bool isOwns, bool isMainCharacter = false)
        {
            yield return new WaitForSeconds(delayTime);
            // The target object is chosen only after the delay. The main-character variant is
            // requested only when isOwns and isMainCharacter are both true; for example, isOwns
            // true with isMainCharacter false passes false.
            GameObject targetObj = playManager.ActionValueTargetObject(characterActionView, actionflag, isOwns && isMainCharacter);
            uiManager.ViewCharacterActionValue(damage, actionflag, property, typeSize, targetObj, playManager.GetTargetPositionAtFrontCamera, isOwns, isMainCharacter);
        }

        /// <summary>
        /// 演出開始時に四方向の画面を暗幕演出
        /// </summary>
        public void OnScreenAroundDarkEffect(GameObject effect, Vector3 pos)
        {
            playManager.ScreenAroundDarkEffect(effect, pos);
            // Besides darkening the screen, the effect object is added to the play manager's
            // waiting list.
            OnSetEffect(effect);
        }

        /// <summary>
        /// QuestCharacterStatusUiView の Destroy に紐づくイベント
        /// キャラクターの死亡をバトルマネージャに伝える
        /// </summary>
        public void OnQuestCharacterDie(QuestCharacterStatusUiView characterStatus)
        {
            // Every death is reported to the play manager. Only a boss death also starts the UI's
            // boss conversation check for that user id.
            playManager.QuestCharacterDie(characterStatus.IsOwn, characterStatus.UserId);

            if (characterStatus.IsBoss)
            {
                StartCoroutine(uiManager.BossConversationCheck(characterStatus.UserId));
            }
        }

        /// <summary>
        /// QuestCharacterStatusUiView の Destroy に紐づくイベント
        /// キャラクターの生存をバトルマネージャに伝える
        /// </summary>
        public void OnQuestCharacterLive(QuestCharacterStatusUiView characterStatus)
        {
            playManager.QuestCharacterLive(characterStatus.IsOwn, characterStatus.UserId);
        }

        /// <summary>
        /// 会話が終了したことをバトルマネージャに伝える
        /// </summary>
        public void OnConversationEnd(int userId)
        {
            // Passes the finished conversation's user id to the play manager.
            playManager.ConversationEnd(userId);
        }

        /// <summary>
        /// エフェクトを待機リストに追加する
        /// </summary>
        public void OnSetEffect(GameObject effObj)
        {
            playManager.SetEffect(effObj);
        }

        /// <summary>
        /// ボス登場演出 終了時の引き寄せ
        /// </summary>
        public void OnBossChangeOrDieZoomUp(int userId, float inTime, float backTime)
        {
            // Zoom timing comes from the caller: inTime to move in and backTime to return.
            playManager.BossChangeOrDieZoomUp(userId, inTime, backTime);
        }

        /// <summary>
        /// カメラ寄せ開始
        /// </summary>
        public void OnBossAppearZoomUpStart(int targetID)
        {
            playManager.BossAppearZoomUpStart(targetID);
        }

        /// <summary>
        /// ボス登場時のカメラ引き寄せ
        /// </summary>
        public void OnBossView(int targetID, float animTime, float delayTime, bool isZoom)
        {
            // Target id, animation time, delay and zoom flag are forwarded to the play manager
            // unchanged.
            playManager.BossView(targetID, animTime, delayTime, isZoom);
        }

        /// <summary>
        /// ボスの演出
        /// </summary>
        public void OnQuestBossModeChangeEffect(QuestCharacterStatusUiView characterStatus, int modeType)
        {
            playManager.QuestBossModeChangeEffect(characterStatus, modeType);
        }

        /// <summary>
        /// ボスの演出
        /// </summary>
        public void OnQuestBossAuraEffect(QuestCharacterStatusUiView characterStatus, int modeType)
        {
            playManager.QuestBossAuraEffect(characterStatus, modeType);
        }

        /// <summary>
        /// プレイヤーのクールタイムゲージ表示
        /// </summary>
        public void OnViewCharacterCoolTimeGauge(float cooltime)
        {
            playManager.ViewCharacterCoolTimeGauge(cooltime);
            // Besides showing the gauge, the current state is told that the normal attack is
            // cooling down.
            Behaviour.NormalAttackCoolTime();
        }

        /// <summary>
        /// カメラを揺らす
        /// </summary>
        public void OnScreenCameraShakeWithTime(float term)
        {
            playManager.ScreenCameraShakeWithTime(term);
        }

        /// <summary>
        /// アート時、ボイスを再生
        /// </summary>
        public void OnPlayArtVoice()
        {
            playManager.PlayArtVoice();
        }

        //********************************* CHAT *********************************//

        /// <summary>
        /// チャット初期化
        /// </summary>
        /// <param name="reflectorUrl">Reflector URL</param>
        /// <param name="callback">コールバック</param>
        /// <returns></returns>
        public IEnumerator ChatInit(MultiLine reflectorUrl, Action callback)
        {
            // 前回取得したメッセージ一覧が残っていれば復元する
            ChatQuestMessageValue chatMessageValue = AriesSingleton<Kvs>.Instance.GetDataSync<ChatQuestMessageValue>();
            // Only a stored value with a non-null list replaces the empty list this field starts
            // with; OnOpenChatList writes that stored value.
            if (chatMessageValue != null && chatMessageValue.acquireMessageList != null)
            {
                acquireMessageList = chatMessageValue.acquireMessageList;
            }

            // Both references are set here, and OnGetChatList, OnSendMessage and OnGetMessageList
            // depend on them.
            battleChatTop = uiManager.BattleChatTop;
            chat = GetComponent<InGameChat>();

            // 定型文リスト取得
            fixedMessageModelList = ChatFixedMessageDataModelRepository.Instance.GetAll();
            // When the repository has no fixed messages, they are requested from the server, and
            // the field is refilled from the repository in the success callback. A failure shows
            // the error popup.
            if (fixedMessageModelList == null || fixedMessageModelList.Count == 0)
            {
                ChatApi.GetFixedMessageList(
                    (res) =>
                    {
                        fixedMessageModelList = ChatFixedMessageDataModelRepository.Instance.GetAll();
                    },
                    OnShowErrorPopup);
            }

            // The reflector URL is set on the chat before any room is set through OnGetChatList.
            chat.ReflectorUrl = reflectorUrl;

            // スタンプリスト取得
            stampModelList = ChatStampMstModelRepository.Instance.GetAll();

            // キャラクターリスト取得
            characterModelItr = CharacterModelRepository.Instance.GetAllByCharacterMst();

            // 定型文リスト取得完了まで待つ
            yield return new WaitUntil(() =>
            {
                // The coroutine stays here until the fixed message list has at least one entry,
                // either from the repository or from the request above. The chat UI is not
                // initialized before that.
                return fixedMessageModelList != null && fixedMessageModelList.Count > 0;
            });

            // UI初期化
            battleChatTop.Init(chat, userModel, fixedMessageModelList, stampModelList, characterModelItr, callback);
            // The play manager is handed to the chat UI here, so it must already be registered
            // through OnSendInstance.
            battleChatTop.SetQuestBattlePlayManager(playManager);
        }

        /// <summary>
        /// チャットリスト一覧を取得
        /// </summary>
        public void OnGetChatList()
        {
			QuestBattleModel questBattleModel = QuestBattleModelRepository.Instance.FindCurrent();
            // クエスト開始
            if (questStartType == QuestStartType.JoinBattle)
            {
                // A player joining an existing battle first joins the chat room by id, and the
                // room is set only on success. A join failure shows the error popup and then moves
                // non-additively to the Login scene, through the override that clears socket
                // events.
                chat.JoinRoomConnectionless(
                    questBattleModel.QuestChatRoom.roomId, 
                    (room) => 
                    { 
						chat.SetRoom(questBattleModel.QuestChatRoom, QuestBattleFsmBase.reflectorRoom, OnGetMessageList); 
					},
                    (e) => OnShowErrorPopup(e, () => OnTransitionSceneStart(SceneType.Login.ToString(), false))
                );
            }
            // バトル開始
            else
            {
                // Other start types set the room directly. In both branches, received messages
                // arrive through OnGetMessageList.
                chat.SetRoom(questBattleModel.QuestChatRoom, QuestBattleFsmBase.reflectorRoom, OnGetMessageList);
            }
        }

        /// <summary>
        /// メッセージ送信処理
        /// </summary>
        /// <param name="message">メッセージ内容</param>
        /// <param name="messageType">メッセージタイプ</param>
        public void OnSendMessage(string message, MessageType messageType)
        {
            // メッセージが入力されていない場合は何もしない
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            // The message type enum is sent as its int value to the chat room of the current quest
            // battle.
            chat.SendTextMessageToReflector(ChatRoomId, message, (int)messageType);
        }

        /// <summary>
        /// クエストチャットを開く前の処理
        /// </summary>
        public void OnOpenChatList(List<Message> messageList)
        {
            // 一番最後に取得したメッセージを保存して次再度開いた時に使う
            ChatQuestMessageValue chatMessageValue = new ChatQuestMessageValue(messageList);
            // The list is stored so that the next ChatInit can restore it as acquireMessageList.
            AriesSingleton<Kvs>.Instance.SetData(chatMessageValue);
        }

        /// <summary>
        /// チャットメッセージリスト取得
        /// </summary>
        /// <param name="roomId">ルームID</param>
        public void OnGetMessageList(int roomId, List<Message> messageList)
        {
            // Despite the variable name, the messages are sorted oldest first by createdTime.
            IEnumerable<Message> reversedMessageList = messageList.OrderBy(x => x.createdTime);
            // The UI receives the newly sorted list together with the list from the previous call.
            battleChatTop.SetMessageList(reversedMessageList, acquireMessageList, 2);

            // Turns the deferred OrderBy into a list now, so the next call compares against this
            // snapshot rather than re-sorting messageList.
            acquireMessageList = new List<Message>(reversedMessageList);
        }

        /// <summary>
        /// シーン遷移前の処理
        /// </summary>
        /// <param name="transition"> シーン遷移処理 </param>
        /// <returns></returns>
        private IEnumerator PrepareTransition(Action transition)
        {
            // Socket events of the current state are cleared before the transition runs. Nothing
            // is yielded before transition(), so StartCoroutine runs both steps immediately.
            Behaviour.ClearSocketEvent();
            transition();
            yield break;
        }

        /// <summary>
        /// シーン遷移
        /// </summary>
        /// <param name="sceneType"> シーンタイプ </param>
        /// <param name="isAdditive"> 破棄せずに重ねるかどうか </param>
        public override void OnTransitionSceneStart(SceneType sceneType, bool isAdditive = true)
        {
            // Every transition override goes through PrepareTransition, so socket handlers are
            // cleared before the base transition starts.
            StartCoroutine(PrepareTransition
            (() =>
                base.OnTransitionSceneStart(sceneType, isAdditive)
            ));
        }

        /// <summary>
        /// シーン遷移
        /// </summary>
        /// <param name="sceneName"> シーン名 </param>
        /// <param name="isAdditive"> 破棄せずに重ねるかどうか </param>
        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            StartCoroutine(PrepareTransition
            (() =>
                base.OnTransitionSceneStart(sceneName, isAdditive)
            ));
        }

        /// <summary>
        /// シーン遷移
        /// </summary>
        /// <param name="sceneName"> シーン名 </param>
        /// <param name="isAdditive"> 破棄せずに重ねるかどうか </param>
        /// <param name="callback"> コールバック </param>
        public override void OnTransitionSceneStart(string sceneName, bool isAdditive, Action callback)
        {
            StartCoroutine(PrepareTransition
            (() =>
                base.OnTransitionSceneStart(sceneName, isAdditive, callback)
            ));
        }

        /// <summary>
        /// シーン遷移
        /// </summary>
        /// <param name="callback"> コールバック </param>
        public void OnTransitionSceneStart(Action callback)
        {
            // Here the callback itself is the transition, run once socket events are cleared.
            StartCoroutine(PrepareTransition(callback));
        }

        /// <summary>
        /// バックフォワード
        /// </summary>
        /// <param name="isAdditive"> 重ねて戻る場合 </param>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            StartCoroutine(PrepareTransition
            (() =>
                base.OnTransitionSceneBackStart(isAdditive)
            ));
        }

        /// <summary>
        /// シーン遷移
        /// </summary>
        /// <param name="sceneType">シーンタイプ</param>
        /// <param name="isAdditive">破棄せずに重ねるかどうか</param>
        public void OnTransitionSceneStartWithDisconnect(SceneType sceneType, bool isAdditive = true)
        {
            // Clears socket events in place and calls the base transition directly, bypassing this
            // class's overrides.
            Behaviour.ClearSocketEvent();
            base.OnTransitionSceneStart(sceneType, isAdditive);
        }

        /// <summary>
        /// 入力部分がタップされた。
        /// </summary>
        public void OnInputFieldClicked()
        {
        }

        /// <summary>
        /// 対象ユーザーの契約情報を表示
        /// </summary>
        public void OnOpenContract(Message message)
        {
            // A message with at least one report shows a fixed notice in the common OK popup
            // instead of the contract input.
            if( 0 < message.reportedCount)
            {
                GeneralPopupView.InitData initData = new GeneralPopupView.InitData("此留言已被檢舉。",null,null);
                OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, initData);
                return;
            }
            // The message itself becomes the contract popup's input data.
            ChatContractInputData initalData = new ChatContractInputData( message );
            OnShowPopup<ChatContractInputData>("ChatContractInputPopup", initalData);
        }

        /// <summary>
        /// 通報する
        /// </summary>
        /// <param name="report">通報理由</param>
        public void OnReportMessage(Message message, string report, PopupView popupView)
        {
            // On success, a notice naming the message's author is shown and the popup passed in is
            // hidden. A failure shows the error popup.
            ChatApi.ReportMessage(message.messageId, message.roomId, report,
            (res) =>
            {
                GeneralPopupView.InitData initData = new GeneralPopupView.InitData( message.userName + "的留言\n被檢舉了。",null,null);
                OnShowPopup<GeneralPopupView.InitData>(CommonOKPopupName, initData);
                OnHidePopup(popupView, null, null);
            }, 
            OnShowErrorPopup );
        }

        /// <summary>
        /// WebViewポップアップ表示
        /// </summary>
        public void OnShowWebViewPopup()
        {
            // The web view popup opens on paymentDocumentUrl.
            string url = paymentDocumentUrl;
            InitData initData = new InitData(url);
            OnShowPopup<InitData>(webViewPopupName, initData);
        }

        /// <summary>
        /// ターゲット変更などのユーザー関連のレスポンスを基にUserRecordを更新
        /// </summary>
        /// <param name="res"></param>
        public void OnChangeSharedFromUser(QuestBattleSharedFromUserRes res)
        {
            // A null response is ignored.
            if (res == null) { return; }
            Debug.Log( ("OnChangeSharedFromUser ").WithColor("magenta") + res.user.userId );
            // Looks up the shared record for this user id. When none exists, one is created and
            // added first, so this path adds at most one record per user.
            var sharedFromUser = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleSharedFromUser
                .FirstOrDefault((r) => r.userId == res.user.userId);
            if (sharedFromUser == null)
            {
                sharedFromUser = new QuestBattleSharedFromUserRecord();
                sharedFromUser.userId = res.user.userId;
                AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleSharedFromUser.Add(sharedFromUser);
            }
            // The response's user data is then loaded into the record, whether it was found or
            // just created.
            sharedFromUser.Load(res.user);
            // The member is looked up on the Lhs side by the response's user id.
            var memberModel =QuestBattleMemberModelRepository.Instance.FindByUserIdAndSide(
                res.user.userId,
                SideType.Lhs
                );
            if (memberModel.IsOurSide())
            {
                // The own member's target rank is not taken from the response; other allies get
                // the rank the server sent. In either case the target UI is refreshed for any
                // ally.
                if (memberModel.UserId != userModel.UserId)
                {
                    memberModel.EnemyTargetMemberRank = res.user.enemyTargetMemberRank;
                }
                
                uiManager.ChangeMemberTarget();
            }
        }

        /// <summary>
        /// QuestBattleシーン用のポップアップマップを作成
        /// </summary>
        /// <summary>
        /// Loads an asset of the given type by path and hands it to the callback (null when none).
        /// </summary>
        public IEnumerator AssetLoadAsync(string path, Type type, Action<UnityEngine.Object> callback)
        {
            var request = Resources.LoadAsync(path, type);
            // Yielding the request resumes the coroutine only after loading completes, so the
            // asset is final when the callback runs.
            yield return request;
            callback(request.asset);
        }

        public void SetupPopupMap()
        {
            Scene scene = SceneManager.GetSceneByName(SceneType.QuestBattleUI.ToString());
            GameObject[] rootObjects = scene.GetRootGameObjects();
            
            int j = 0;
            // Checks every root object of the QuestBattleUI scene for one named SceneCanvasRoot.
            while (j < SceneManager.GetSceneByName(SceneType.QuestBattleUI.ToString()).rootCount)
            {
                if (rootObjects[j].name == "SceneCanvasRoot") 
                {
                    // The PopupList under PopupCanvas/PopupParts is stored, and popupMap is
                    // rebuilt from scratch.
                    popupList =  rootObjects[j].transform.Find("PopupCanvas/PopupParts").gameObject.GetComponent<PopupList>();
                    int index = -1;
                    popupMap = new Dictionary<string,int>();
                    foreach (PopupView popupView in popupList.PagePopupList())
                    {
                        // Each popup's GameObject name maps to its position in PagePopupList,
                        // counting from 0; for popups A, B and C the map is A→0, B→1, C→2. Two
                        // popups with the same name make Dictionary.Add throw.
                        popupMap.Add(popupView.gameObject.name, ++index);
                    }
                }
                j++;
            }
        }

        /// <summary>
        /// ポップアップ表示チェック
        /// </summary>
        /// <returns>ポップアップ表示中はtrueを返す</returns>
        public bool CheckPopupView()
        {
            // Returns the UI manager's popup flag as it stands at the moment of the call.
            return uiManager.isPopupCheck;
        }
    }
}
