/*
 * Runs the heads-up display of a guild-versus-guild battle scene as a Unity MonoBehaviour. On
 * Awake it hands itself to the base controller through the event system, and the controller then
 * drives it via OnPlay, StartBattleFlag, OnSystemScheduleInfo and the other public entry points. A
 * local clock, gvgTime, advances every frame in LateUpdate and is pulled forward from the battle
 * model in DataUpdate; Update uses it for the countdown, the three-minute alert and the one-time
 * end event. The skill-card deck is rebuilt slot by slot through DeckRefreshSkill after each use,
 * or all at once through DeckAllRefreshAsync, and the coroutine handles deckRefreshAsync and
 * deckAllRefreshAsync keep those two paths apart. Most methods read the user model and guild ids
 * stored by OnPlay, and OnSystemScheduleInfo ignores snapshots until StartBattleFlag sets
 * firstInit.
 */
using Alice.Controller.Common;
using Alice.AssetBundle.Character;
using Alice.AssetBundle.Chat;
using Alice.AssetBundle.Enemy;
using Alice.Data.GvgBattle;
using Alice.EventHandler.GvgBattle;
using Alice.Manager.BattleCommon;
using Alice.Manager.Common;
using Alice.Model.Art;
using Alice.Model.Character;
using Alice.Model.Chat;
using Alice.Model.GvgBattle;
using Alice.Model.User;
using Alice.Net.Http.GvgBattle;
using Alice.Net.Socket.GvgBattle;
using Alice.Net.Socket.GvgBattle.Response;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.GvgBattle;
using Alice.View.Chat;
using Alice.View.Quest;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using Alice.Config.Battle;
using Aries.Common;

using Venus.View.GvgBattle;
using Gallanex.View.Common;
using RenvaNix.Core.Extension;
using Alice.Model.UltimateArt;
using UnityEngine.UI;
using Aries.Http;
using RenvaNix.Core.YieldInstruction;
using Alice.Model;
using DG.Tweening;
using System.Text.RegularExpressions;
using Alice.Config.Common;
using RenvaNix.Manager.Sound;



namespace Alice.Manager.GvgBattle
{
    /// <summary>
    /// Holds every scene reference and battle-UI flag for the session. Server data is never cached
    /// here beyond the guild models and SP costs; each handler re-reads the repositories, so UI
    /// state always follows the latest snapshot the controller has stored.
    /// </summary>
    public class GvgBattleUiManager : MonoBehaviour
    {
        /// <summary>
        /// ArtAffectAllClear and DeckAllRefreshAsync use the literal 5 for the deck size rather
        /// than this constant, so a change of deck size must update those places as well.
        /// </summary>
        private const int deckCardMax = 5;    // ギルドバトル中に使用可能なスキル数
        /// <summary>
        /// Extra wait, in seconds, that SetBattleModeField adds after its wait condition when the
        /// field mode is entered from another mode; it is public so callers can time their own
        /// transitions to match.
        /// </summary>
        public const float changeingDirectionTime = 5f;
        /// <summary>
        /// Fade lengths for floating numbers. ActionValueMove uses showDamageDuration (0.4 s) for
        /// values on other characters, and BuffSpriteMove uses it as the fade-out length of buff
        /// icons; showBuffDuration (0.3 s) is the buff fade-in and also the guild gauge tween time
        /// in DataUpdate.
        /// </summary>
        private const float showDamageDuration = 0.4f;
        private const float showRecoveryDuration = 0.6f;
        private const float showBuffDuration = 0.3f;

        /// <summary>
        /// Delays before floating values start fading. A damage number on another character waits
        /// 0.6 s, while one on the user's own character waits three times that (1.8 s); buff icons
        /// start fading out after 1.0 s.
        /// </summary>
        private const float showDamageDelay = 0.6f;
        private const float showRecoveryDelay = 0.8f;
        private const float showBuffDelay = 1.0f;

        private const float showDamageDomoveYposition = 60f;
        private const float showRecoveryDomoveYposition = 30f;
        private const float showBuffDomoveYposition = 30f;

        /// <summary>
        /// Punch-scale settings for ActionValueMove. doPunchScaleDuration (0.2 s) is also reused as
        /// the slide time of deck cards and as the pop-in time of chat bubbles.
        /// </summary>
        private const float doPunchScaleDuration = 0.2f;
        private const int doPunchScaleVibrate = 3;
        private const int doPunchScaleElasticy = 1;

        /// <summary>
        /// Popup container checked by IsOpenAnyWindow through ActivePopupCount and searched by
        /// ClearPopup for the first PopupView child.
        /// </summary>
        public PopupList popupList;
        

        // 汎用ギルドバトルUI用マネージャー
        [SerializeField]
        GvgBattleUiResourceManager uiResourceManager;

        /// <summary>
        /// Canvas whose local space every screen-to-UI conversion in this class targets, together
        /// with mainUICamera.
        /// </summary>
        [SerializeField]
        RectTransform mainCanvasRectTransform;

        [SerializeField]
        Transform mainView;

       

        /// <summary>
        /// Parent of the floating SP-gain labels spawned by SpRecoveryGetSp.
        /// </summary>
        [SerializeField]
        Transform getSpViewContainer;

        //ステータスUIが表示される場所としてマネージャが提供する場所
        [SerializeField]
        Transform statusUiRoot;
        //カメラを経由したUIシーンに存在する部屋一式のセット
        [SerializeField]
        Transform uiSceneCameraGroup;

        /// <summary>
        /// Camera passed to RectTransformUtility.ScreenPointToLocalPointInRectangle in every
        /// position conversion, and switched on or off by UiCameraOffForDebug.
        /// </summary>
        [SerializeField]
        Camera mainUICamera;

        //制限時間処理
        TimeSpan limitTimeSpan;
        /// <summary>
        /// Remaining-time threshold for the countdown alert; Awake sets it to three minutes (60 * 3
        /// seconds), and UpdateTimer compares limitTimeSpan against it.
        /// </summary>
        TimeSpan alertStartTime;

        /// <summary>
        /// Objects switched on, once, when the countdown first drops to alertStartTime or below.
        /// </summary>
        [SerializeField] GameObject[] battleTimerAlert;

        /// <summary>
        /// Assigned in OnPlay and null before it; DataUpdate, MyDataUpdate, OnSystemScheduleInfo,
        /// SpRecoveryMode and the deck methods all dereference it.
        /// </summary>
        UserModel userModel;

        /// <summary>
        /// Snapshot of whether the player is in the front row; only MyDataUpdate with init true
        /// rewrites it, that is from OnPlay and OnSequenceChangeAct.
        /// </summary>
        bool isFront;
        /// <summary>
        /// Gate for OnSystemScheduleInfo: snapshots arriving before StartBattleFlag sets this are
        /// dropped entirely.
        /// </summary>
        public bool firstInit = false;

        /// <summary>
        /// Client-side battle clock. It starts at the Unix epoch converted to local time,
        /// LateUpdate adds the frame delta, DataUpdate moves it forward to the model time but never
        /// back, and EndBattleForDebug jumps it near the limit.
        /// </summary>
        System.DateTime gvgTime = new System.DateTime(1970, 1, 1).ToLocalTime();
        /// <summary>
        /// End and start of the battle, copied from the battle model in DataUpdate; UpdateTimer
        /// measures the countdown against them.
        /// </summary>
        System.DateTime gvgTimeLimit;
        System.DateTime gvgStartTime;
        /// <summary>
        /// Guild data ids read from the battle model in OnPlay; zero until then, so guild lookups
        /// before OnPlay find nothing useful.
        /// </summary>
        int ownGuildId;
        int enemyGuildId;
        /// <summary>
        /// Cached guild models, re-fetched by CheckArtStart, CheckUltimateArt, DataUpdate and
        /// ResultEffectView before every use, so they only hold the last fetched snapshot.
        /// </summary>
        GvgBattleGuildModel ownGuildModel;
        GvgBattleGuildModel enemyGuildModel;

        [SerializeField]
        Transform headerContainer;
        [SerializeField]
        Animator sceneCanvasVisible;
        [SerializeField]
        ShowGuildMemberListPopupButton ownGuildListButton;
        [SerializeField]
        ShowGuildMemberListPopupButton enemyGuildListButton;

        [SerializeField]
        GameObject ownGuildComboCheck;
        [SerializeField]
        GameObject enemyGuildComboCheck;

        [SerializeField]
        Text ownGuildNameText;
        [SerializeField]
        Text enemyGuildnameText;
        [SerializeField]
        Image ownGaugeImage;
        [SerializeField]
        Image enemyGaugeImage;
        [SerializeField]
        RectTransform gaugeBar;

        /// <summary>
        /// Its IconView bool is true only when the field mode is active and the player is not in
        /// the front row; see MyDataUpdate.
        /// </summary>
        [SerializeField]
        Animator mySequenceMarkIcon;

        [SerializeField]
        GameObject characterStatusParts;

        [SerializeField]
        Image mySpGauge;

        [SerializeField]
        Text mySpAmountText;

        [SerializeField]
        Image mySpGaugeSpMode;

        [SerializeField]
        Text mySpAmountTextSpMode;

        /// <summary>
        /// Close button of the SP recovery mode; SpRecoveryModeGetSp and OnSystemScheduleInfo clear
        /// its viewCheck when recovery must end.
        /// </summary>
        [SerializeField]
        GvgBattleCloseRecoverySP spModeCloseButton;

        [SerializeField]
        GameObject spRecoveryModeGetTextPrefab;

        /// <summary>
        /// SP recovery button; its interactable state is only set through SetSpRecoveryButton,
        /// which respects spReplayWaitFlag.
        /// </summary>
        [SerializeField]
        GvgBattleViewRecoverySP spRecoveryButon;

        [SerializeField]
        Transform deckCardGroup;

        /// <summary>
        /// Prefab cloned for every displayed skill card; each clone must carry a
        /// GvgBattleSkillCardButtonView.
        /// </summary>
        [SerializeField]
        GameObject deckCardPrefab;

        // ギルドバトル開始時に呼び出される、カード5枚分の座標
        [SerializeField]
        Transform[] deckCardPosition = null;
        /// <summary>
        /// Shown in place of the deck when no card is left, and made interactable only after a
        /// one-second cooldown and when SP covers reloadDeckSp.
        /// </summary>
        [SerializeField]
        Button supplyCardButton = null;

        [SerializeField]
        GvgBattleStartAnimationView startGvgAnimation;

        [SerializeField]
        Animator skillButtonGroupAnimator;
        [SerializeField]
        Animator footerGroupAnimator;

        [SerializeField]
        Button closeArtTabButton;

        [SerializeField]
        Button openArtTabButton;

        [SerializeField]
        GvgBattleArtListTab closeArtTab;

        [SerializeField]
        GvgBattleArtListView artListViewGroup;





        [SerializeField]
        GameObject menuSiegeRivival;

        /// <summary>
        /// Button used for the siege attack; its lock, activation, cooldown mask and useCheck are
        /// driven by the mode-change coroutines and OnMyActionSiege.
        /// </summary>
        [SerializeField]
        GvgBattleNormalCardButton siegeAttackButtonScript;

        /// <summary>
        /// Revive button; active in recovery mode only when SP covers recoverySp and an own-side
        /// status shows HP at or below zero.
        /// </summary>
        [SerializeField]
        GvgBattleRecoverySiegePlayerButton recoveryButtonScript;

        /// <summary>
        /// Both countdown labels get the same text every frame from UpdateTimer.
        /// </summary>
        [SerializeField]
        Text limitTime;
        [SerializeField]
        Text spModeLimitTime;

        [SerializeField]
        GameObject popupCanvas;

        [SerializeField]
        GvgBattleGuildInfoView ownGuildInfo;

        [SerializeField]
        GvgBattleGuildInfoView enemyGuildInfo;

        [SerializeField]
        BattleArtTimerView ownArtTimer;
        [SerializeField]
        BattleArtTimerView enemyArtTimer;

        [SerializeField]
        GvgBattleSiegeModeUiView gvgSiegeModeUiView;

        [SerializeField]
        GvgBattleRecoveryModeUiView gvgRecoveryModeUiView;

        [SerializeField]
        TouchScreenButtonView touchScreenButtonView;

        //ギルドチャットView
        [SerializeField]
        BattleChatTopView battleChatTop;

        [SerializeField]
        Venus.View.GvgBattle.GvgBattleChangeAiModeButtonView autoPlayButtonBaseMenu;

        [SerializeField]
        Image autoPlayButton;
        [SerializeField]
        Sprite autoPlayButtonOn;
        [SerializeField]
        Sprite autoPlayButtonOff;

        [SerializeField]
        GameObject partySequenceChangeButtonOn;
        [SerializeField]
        GameObject partySequenceChangeButtonOff;

        [SerializeField]
        Button notifyToGuildMemberButton;

        /// <summary>
        /// Masks laid over the skills and menu while the player is under AI control; see
        /// OnSystemScheduleInfo and AutoModeButtonActivate.
        /// </summary>
        [SerializeField]
        GameObject autoModeMaskSkill;
        [SerializeField]
        GameObject autoModeMaskMenu;


        [SerializeField]
        GvgBattleUltimateSummonUiView ultimateArtStatusView;

        /// <summary>
        /// Own and enemy ultimate-art buff icons. Start records their shown positions and parks
        /// them 150 units to the outside, and the icons slide between the two positions as the buff
        /// starts and ends.
        /// </summary>
        [SerializeField]
        GameObject ultimateArtBuffIconOwn;
        [SerializeField]
        GvgBattleUltimateBuffButtonView ultimateArtBuffIconOwnButton;
        Vector3 ownUltimateBuffIconPos;
        Vector3 ownUltimateBuffIconHidePos;
        [SerializeField]
        Text ultimateArtBuffIconOwnTimerText;
        [SerializeField]
        GameObject ultimateArtBuffIconEnemy;
        [SerializeField]
        GvgBattleUltimateBuffButtonView ultimateArtBuffIconEnemyButton;
        Vector3 enemyUltimateBuffIconPos;
        Vector3 enemyUltimateBuffIconHidePos;


        [SerializeField]
        Image characterUserIcon;

        [SerializeField]
        GameObject chatStampViewPrefab;
        [SerializeField]
        GameObject chatTextViewPrefab;

        [SerializeField]
        Transform cutinSummonContainer;
        [SerializeField]
        GameObject cutinSummon;
        [SerializeField]
        GameObject cutinSummonClear;

        [SerializeField]
        GvgMenuViewAnimatorControll menuGroup;

        [SerializeField]
        Text needSpTextRevival;

        [SerializeField]
        Text needSpTextSiegeAttack;

        [SerializeField]
        Text needSpTextReloadDeck;

        [SerializeField]
        GvgBattleLogViewController battleLogWindow;

        [SerializeField]
        GameObject resultBackgroundMask;
        /// <summary>
        /// Chat line containers: index 0 is cleared while SP recovery mode is open, index 1
        /// otherwise, and every container receives a new line; at least two entries are required.
        /// </summary>
        [SerializeField]
        Transform[] chatTextScrollPos = null;

        [SerializeField]
        GameObject resultWin;
        [SerializeField]
        GameObject resultLose;
        [SerializeField]
        GameObject resultDraw;

        [SerializeField]
        GameObject skillBlockMask;

        [SerializeField]
        GameObject allTouchBlockMask;

        /// <summary>
        /// Animator whose View bool marks an AI-controlled player that cannot afford the revive
        /// cost.
        /// </summary>
        [SerializeField]
        Animator recoveryMark;

        //カメラ設定とintの合成で画面表示位置を決定する値が入った
        Func<GameObject, Vector3> getTargetPositionAtFrontCamera;
        /// <summary>
        /// Status views created by InstantiateStatusUi, one per character; HP updates, target
        /// markers and the animation sync loop iterate this list.
        /// </summary>
        List<CharacterStatusUiView> characterStatusList = new List<CharacterStatusUiView>();
        /// <summary>
        /// Last ultimate-art status applied to the UI, kept as the enum's int value;
        /// OnSystemScheduleInfo and CheckUltimateArt compare each new server status with it to
        /// detect transitions.
        /// </summary>
        int ultimateStatusType = 0;
        /// <summary>
        /// Master ids of cards this user has used that were not yet in the visible deck; Update
        /// retries the head of the queue every frame until a matching active card appears.
        /// </summary>
        Queue<int> userUsedCardMstIdQueue = new Queue<int>();


        /// <summary>
        /// Shared action cooldown in seconds (4). It is used for card cooldowns, button cooldowns
        /// and action blocking, and half of it (2 s) is the recovery-button delay after SP mode
        /// closes.
        /// </summary>
        float actionDelayTime = 4f;
        /// <summary>
        /// Set by the first CheckBattleStart, whatever the server start flag says; UpdateTimer only
        /// raises the end event once this is set.
        /// </summary>
        bool isBattleStarted = false;
        /// <summary>
        /// Makes the end event in UpdateTimer fire only once.
        /// </summary>
        private bool isBattleEnded = false;
        [NonSerialized] public bool isBattleEndTimeForDebug;    // 終了時間をデバッグのため短くする用

        /// <summary>
        /// Card sprites looked up by card master id whenever a card view is built; every active
        /// card's master id needs an entry here, or building that card throws.
        /// </summary>
        public List<DeckCardAsset> deckCardAssets = new List<DeckCardAsset>();
        public List<DeckCardAsset> deckArtCardAssets = new List<DeckCardAsset>();
        private ICharacterSoundConfig soundConfig;

        /// <summary>
        /// Visible card views in slot order: element i sits at deckCardPosition[i].
        /// DeckRefreshSkill and DeckAllRefreshAsync keep that order.
        /// </summary>
        List<GvgBattleSkillCardButtonView> skillCardList = new List<GvgBattleSkillCardButtonView>();

        /// <summary>
        /// While set, SetSpRecoveryButton forces the SP recovery button off whatever is requested;
        /// SpRecoveryBackDelay clears it.
        /// </summary>
        bool spReplayWaitFlag = false;   //SPリプレイムーブ待ち用フラグ
        /// <summary>
        /// Set when SP recovery mode fills the gauge; the next SpRecoveryBackDelay then skips the
        /// button's cooldown animation and clears the flag.
        /// </summary>
        bool spFullFlag = false;

        /// <summary>
        /// SP costs of siege attack, revive and deck reload, read from the battle model in Start
        /// and compared with the player's SP by the button and alert logic.
        /// </summary>
        int normalAttackSp;
        int recoverySp;
        int reloadDeckSp;
        /// <summary>
        /// True while the SP recovery mode screen is open; SlideScreen, the cut-ins, the sound
        /// effects and the chat container choice all check it.
        /// </summary>
        bool spModeCheck = false;
        /// <summary>
        /// Maximum SP captured when recovery mode opens; SpRecoveryModeGetSp clamps and scales the
        /// gauge against it.
        /// </summary>
        int spModeCheckValueMax;

        /// <summary>
        /// True while ModeMenuChangeWithDelay waits. MyDataUpdate then leaves the menu layout alone
        /// and NormalActionButtonActivate does nothing.
        /// </summary>
        bool modeChangeMenuResetDelay;
        /// <summary>
        /// Number of siege actions started; see OnMyActionSiege.
        /// </summary>
        int siegeActionCount;

        /// <summary>
        /// Keeps DeckNullCheck from scheduling a second automatic reload while one is pending;
        /// cleared when a reload or re-fetch ends in a redraw.
        /// </summary>
        bool checkReloadDeck = false;
        /// <summary>
        /// Set by DeckRefreshDelayTimeCheck while a manual reload request is pending, and cleared
        /// at the start of DeckAllRefreshAsync; while set, the supply button stays disabled and the
        /// no-usable-card alert is skipped.
        /// </summary>
        bool isDeckReloading = false;
        /// <summary>
        /// True during the one-second wait before the supply button may become interactable.
        /// </summary>
        bool isSupplyCoolTime = false;

        /// <summary>
        /// False while an action's cooldown runs; getCardBt returns null and IsAvableActionCheck
        /// reports false during that time.
        /// </summary>
        public bool isAvailableAction = true;

        /// <summary>
        /// Chat line views created by ViewChatTextInTextLine; destroyed entries are pruned on each
        /// new message.
        /// </summary>
        List<GvgBattleChatTextShow> gvgBattleChatTextShow = new List<GvgBattleChatTextShow>();
        /// <summary>
        /// Last floating action value spawned by ViewCharacterActionValue. SetBattleModeField waits
        /// until it compares equal to null, which Unity reports once the object is destroyed.
        /// </summary>
        GameObject uiTemporalObj;

        /// <summary>
        /// Ensures the four-second pre-start switch to the PrePare animation happens once per
        /// PreEffect phase.
        /// </summary>
        bool prepareConditionViewCheck;
        /// <summary>
        /// Set when the ultimate view was parked because the player was not in the field mode;
        /// SpRecoveryMode and CheckUltimateArt use it to restore the view.
        /// </summary>
        bool checkUltimateStayView = false;

        public bool automodeMaskVisible = false;
        public bool isPopupCheck = false;

        /// <summary>
        /// Latch so the timer alerts are switched on only once.
        /// </summary>
        bool isLessTime;

        /// <summary>
        /// Handles of the running slot refresh, full deck rebuild and SP-button delay coroutines.
        /// Each is stopped before it is replaced, and a non-null deckAllRefreshAsync blocks card
        /// use and slot refreshes.
        /// </summary>
        IEnumerator deckRefreshAsync;
        IEnumerator deckAllRefreshAsync;
        IEnumerator spRecoveryBackDelayAsync;

        /// <summary>
        /// Set by CounterVisiblePossible; the field-mode branch of CheckUseableCard does nothing
        /// until it is true.
        /// </summary>
        bool counterVisibleCheck;
        /// <summary>
        /// Raised by outside code after a siege hit destroys the enemy ship, and consumed once by
        /// GuildShipHpCheck.
        /// </summary>
        public bool enemyGuildShipDestroyed;

        /// <summary>
        /// Runs before Start. It passes this instance to the controller so later callbacks can
        /// reach it, parks the header 200 units up for HeaderInit to slide in, initialises the art
        /// list and the ultimate view with the data manager's ultimate-art info, and unblocks the
        /// skills.
        /// </summary>
        void Awake()
        {
            // Delivers this manager to the base controller's IGvgBattleUiEventHandler; the
            // controller's later calls into this class depend on this hand-off.
            ExecuteEvents.Execute<IGvgBattleUiEventHandler>(
                        BaseController.Instance.gameObject,
                        null,
                        (controller, edata) =>
                        {
                            controller.OnSendInstance(this);
                        });

            RectTransform headerContainerRect = headerContainer.transform.GetComponent<RectTransform>();
            // Starting offset that HeaderInit tweens back to zero.
            headerContainerRect.anchoredPosition = new Vector3(0f, 200f, 0f);

            artListViewGroup.Init(this);
            ultimateArtStatusView.Init(this, AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUltimateArtInfo);

            alertStartTime = TimeSpan.FromSeconds(60 * 3);
            SkillBlock(false);
        }

        public void SkillBlock(bool enable)
        {
            skillBlockMask.SetActive(enable);
        }

        public void AllDeckTouchBlock(bool enable)
        {
            allTouchBlockMask.SetActive(enable);
        }

        /// <summary>
        /// Looks up the displayed card for a card data id. It returns null while actions are on
        /// cooldown or a full rebuild runs, and a missing id means the shown deck has drifted from
        /// the data, so it starts a full rebuild and returns null.
        /// </summary>
        public GvgBattleSkillCardButtonView getCardBt(int cardDataId)
        {
            if (!isAvailableAction) return null;
            if (deckAllRefreshAsync != null) return null;

            var result = skillCardList.Find(x => x.CardDataId == cardDataId);

            if (result == null)
            {
                DeckAllRefresh();
                return null;
            }


            return result;
        }

        /// <summary>
        /// Same lookup without the cooldown and rebuild guards and without triggering a rebuild.
        /// </summary>
        public GvgBattleSkillCardButtonView getCardBt_just(int cardDataId)
        {
            return skillCardList.Find(x => x.CardDataId == cardDataId);
        }

        /// <summary>
        /// Refreshes the timer each frame, then retries at most one queued card use. The queue is
        /// strictly first in, first out: if the head's card is not visible yet, later entries wait
        /// too. For example, with a queue of [12, 7] and no active card 12 shown, card 7 is not run
        /// even if it is present.
        /// </summary>
        void Update()
        {
            UpdateTimer();
            if (userUsedCardMstIdQueue.Count > 0)
            {
                var card = skillCardList.FirstOrDefault(y => y.gameObject.activeSelf && y.cardMstId == userUsedCardMstIdQueue.Peek());
                if (card != null)
                {
                    card.AutoExecute();
                    userUsedCardMstIdQueue.Dequeue();
                }
            }
        }

        /// <summary>
        /// Plays the card-use effect on a card without cooldowns or deck changes;
        /// OnMyActionSkillAsync builds the same effect inline.
        /// </summary>
        public void doButtonEffect(GvgBattleSkillCardButtonView targetCard)
        {
            var effect = Instantiate(uiResourceManager.useCardEffect, Vector3.zero, Quaternion.identity);
            effect.transform.SetParent(targetCard.Group.transform, false);
            effect.transform.localScale = Vector3.one * 80f;
            effect.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);

            // The effect trigger index is chosen from the card's rarity by
            // CheckUseCardEffectNumber.
            effect.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger(CheckUseCardEffectNumber(targetCard.cardRareCheck));
            effect.layer = LayerMask.NameToLayer("MainUI");
        }

        /// <summary>
        /// Turns off useCheck on every displayed card through SkillActionButtonActivate.
        /// </summary>
        public void stopUsedCard()
        {
            SkillActionButtonActivate(false);
        }

        /// <summary>
        /// Marks a card as used: all other cards get the shared cooldown, the used card is replaced
        /// in its slot by DeckRefreshSkill after 0.5 s, and its animator gets the Use trigger.
        /// </summary>
        public void setCardUsed(GvgBattleSkillCardButtonView targetCard, int usedSkillIndex, int cardDataId)
        {
            // 自分以外のカードに使用ターンを再設定
            skillCardList.Where(x => x != targetCard).ForEach(x => x.coolTime = (actionDelayTime));

            // Any pending slot refresh is stopped first, so two refresh coroutines never remove
            // and insert views in skillCardList at the same time.
            if (deckRefreshAsync != null) StopCoroutine(deckRefreshAsync);
            deckRefreshAsync = DeckRefreshSkill(targetCard, usedSkillIndex, cardDataId, 0.5f);
            StartCoroutine(deckRefreshAsync);

            if (targetCard.availableAnimator != null)
            {
                targetCard.availableAnimator.SetTrigger("Use");
            }
        }


        public float getactionDelayTime()
        {
            return actionDelayTime;
        }

        //メッセージテキストを実際に表示するメソッド
        public void ShowMessageText(string text)
        {
            // The message prefab is centred in the main view and given three seconds through
            // EffectDel.autoDestroy.
            GameObject resultText = GameObject.Instantiate(uiResourceManager.continueResultText);
            resultText.transform.SetParent(mainView, false);
            resultText.transform.localPosition = Vector3.zero;
            resultText.transform.localScale = Vector3.one;
            resultText.GetComponent<QuestContinueResultMessageView>().Message.text = text;
            resultText.GetComponent<EffectDel>().autoDestroy(3f);
        }



        public bool IsFront
        {
            get { return isFront; }
        }

        /// <summary>
        /// Guild points copied from the guild models by DataUpdate and ResultEffectView.
        /// </summary>
        public int ownGuildPoint { get; private set; }
        public int enemyGuildPoint { get; private set; }

        public bool SpModeCheck { get { return spModeCheck; } }
        public BattleChatTopView BattleChatTop { get { return battleChatTop; } }
        /// <summary>
        /// True when the battle log, the menu or any popup is open.
        /// </summary>
        public bool IsOpenAnyWindow
        {
            get
            {
                return battleLogWindow.IsOpen || menuGroup.IsOpen || popupList.ActivePopupCount > 0;
            } }
        #region Header処理関係
        /// <summary>
        /// ナビゲーションバーのフォーカス移動シーケンスを実際に呼び出している箇所
        /// </summary>
        public void HeaderInit()
        {
            // Slides the header from the 200-unit offset set in Awake down to 0 over one second
            // with an InQuad ease.
            headerContainer.transform.GetComponent<RectTransform>()
                    .DOAnchorPosY(0f, 1f).SetEase(Ease.InQuad);
        }

        /// <summary>
        /// Switches the whole camera-driven room set under uiSceneCameraGroup on or off.
        /// </summary>
        public void ActivateOtherCameras(bool set)
        {
            uiSceneCameraGroup.gameObject.SetActive(set);
        }
        #endregion


        /// <summary>
        /// Reads the SP costs of revive, reload and siege attack from the current battle model into
        /// labels and fields, parks the ultimate buff icons, gives both action buttons the shared
        /// cooldown, loads the se_gvg cue sheet, loads the player's balloon icon, and decides
        /// whether the guild notification button is usable.
        /// </summary>
        void Start()
        {
            GvgBattleModel gvgBattle = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            needSpTextRevival.text = gvgBattle.RecoveryUsedSp.ToString() + "SP";
            needSpTextReloadDeck.text = gvgBattle.ChargeUsedSp.ToString() + "SP";
            normalAttackSp = gvgBattle.AttackUsedSp;
            needSpTextSiegeAttack.text = normalAttackSp.ToString() + "SP";

            // Only one touch is processed at a time for the rest of the scene.
            Input.multiTouchEnabled = false;


            // The shown positions are stored before the icons are moved out (own 150 units left,
            // enemy 150 units right), because CheckUltimateArt slides them back to these stored
            // points.
            ownUltimateBuffIconPos = ultimateArtBuffIconOwn.transform.localPosition;
            ownUltimateBuffIconHidePos = ownUltimateBuffIconPos + new Vector3(-150f, 0, 0);
            ultimateArtBuffIconOwn.transform.localPosition = ownUltimateBuffIconHidePos;
            ultimateArtBuffIconOwn.SetActive(false);
            enemyUltimateBuffIconPos = ultimateArtBuffIconEnemy.transform.localPosition;
            enemyUltimateBuffIconHidePos = enemyUltimateBuffIconPos + new Vector3(150f, 0, 0);
            ultimateArtBuffIconEnemy.transform.localPosition = enemyUltimateBuffIconHidePos;
            ultimateArtBuffIconEnemy.SetActive(false);

            reloadDeckSp = gvgBattle.ChargeUsedSp;
            recoverySp = gvgBattle.RecoveryUsedSp;

            siegeAttackButtonScript.SetCoolTime(actionDelayTime);
            recoveryButtonScript.SetCoolTime(actionDelayTime);

            // The score gauge starts at an even split until DataUpdate gets points.
            enemyGaugeImage.fillAmount = 0.5f;

            // コンフィグからサウンドの取得
            soundConfig = DefaultContainer.Resolve<ICharacterSoundConfig>();

            // サウンドデータのロード
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_gvg", true);

            // The icon sprite arrives asynchronously; the callback assigns it whenever loading
            // completes.
            var player = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn();
            var character = AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId(player.characterMstId);
            StartCoroutine(RenvaNix.Core.Common.SingletonMonoBehaviour<BattleAssetManager>.Instance
                                .LoadCharacterBalloonIconSprite(character, (Sprite sprite) => { characterUserIcon.sprite = sprite; }));

            GvgBattleGuildModel myGuild = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindOwn();
            bool isActiveInputButton = false;
            // The notify button is enabled only if no notification has been sent yet and the
            // player is the guild master or any submaster. For example, a submaster in a battle
            // with IsNotificationSended false gets an active button, while the same player after a
            // sent notification does not.
            if (!gvgBattle.IsNotificationSended)
            {
                if (myGuild.MasterUserId == player.UserId)
                {
                    isActiveInputButton = true;
                }

                foreach (int submasterId in myGuild.SubmasterUserIdArray)
                {
                    if (submasterId == player.UserId)
                    {
                        isActiveInputButton = true;
                    }
                }
            }


            ActivateNotifyToGuileMemberButton(isActiveInputButton);
        }


        /// <summary>
        /// Runs after every Update of the frame, so the next frame's UpdateTimer sees a clock that
        /// includes this frame's delta.
        /// </summary>
        void LateUpdate()
        {
            gvgTime = gvgTime.AddSeconds(Time.deltaTime);
        }


        /// <summary>
        /// Chooses what the countdown shows: time to the start while the start is ahead, time to
        /// the limit while the battle runs, and zero afterwards. With a start of 12:00:00 and
        /// gvgTime of 11:59:30 it shows 0:30; at 12:03:00 with a limit of 12:20:00 it shows 17:00.
        /// </summary>
        private void UpdateTimer()
        {

            if ((gvgStartTime - gvgTime).TotalSeconds >= 0)
            {
                limitTimeSpan = gvgStartTime - gvgTime;
            }
            else if ((gvgTimeLimit - gvgTime).TotalSeconds >= 0)
            {
                limitTimeSpan = gvgTimeLimit - gvgTime;
            }
            else
            {
                limitTimeSpan = TimeSpan.Zero;
            }


            // TimeSpan.Minutes is the minutes component only, so a span of one hour five minutes
            // prints as 5:00; seconds are padded to two digits.
            limitTime.text = limitTimeSpan.Minutes + ":" + limitTimeSpan.Seconds.ToString("00");
            spModeLimitTime.text = limitTimeSpan.Minutes + ":" + limitTimeSpan.Seconds.ToString("00");

            // Alerts come on once, when the remaining span is non-zero and at or below
            // alertStartTime (three minutes); the isLessTime latch stops them from being
            // re-enabled every frame.
            if (!isLessTime && limitTimeSpan != TimeSpan.Zero && limitTimeSpan <= alertStartTime)
            {
                isLessTime = true;

                foreach (var alert in battleTimerAlert)
                {
                    alert.SetActive(true);
                }
            }

            // The end event needs isBattleStarted (set via OnPlay) and compares the raw clock with
            // the limit. isBattleEnded makes OnEnd reach the controller only once, and both art
            // timers are told the game has ended.
            if (isBattleStarted && gvgTime >= gvgTimeLimit && !isBattleEnded)
            {
                isBattleEnded = true;

                ExecuteEvents.Execute<IGvgBattleUiEventHandler>(
                            BaseController.Instance.gameObject,
                            null,
                            (controller, edata) =>
                            {
                                controller.OnEnd();
                            });

                ownArtTimer.GameStatusEnd(true);
                enemyArtTimer.GameStatusEnd(true);
            }

            GvgBattleModel gvgBattle = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();

            // While an ultimate art is playing and this user's guild won it, the own buff icon
            // shows the time left to its end.
            if (AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUltimateArt != null &&
                gvgBattle.IsPlayUltimateArt()
                && ownGuildId == AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUltimateArt.winGuildDataId)
            {
                var tsLimitTime = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUltimateArt.endTime - gvgTime;
                // D2 pads both parts, so 2 minutes 5 seconds reads 02:05.
                ultimateArtBuffIconOwnTimerText.text = string.Format("{0:D2}:{1:D2}", tsLimitTime.Minutes, tsLimitTime.Seconds);
            }


        }
        #region ステータスUI 動的インスタンス関係

        //ステータスUIインスタンスの初期化時に呼ばれ、実際にViewの生成を行うところ
        public void InstantiateStatusUi(GvgBattleGuildMemberModel memberModel, CharacterActionView characterAction, Action<CharacterStatusUiView> callback)
        {
            // Clones the status prefab under statusUiRoot and initialises it with the character's
            // user id. The view then follows the character every frame through SetUiPosition, is
            // added to characterStatusList, and is handed to the callback before this method
            // returns.
            GameObject chractorStatus = Instantiate(characterStatusParts);
            chractorStatus.name = "Status";
            chractorStatus.transform.SetParent(statusUiRoot, false);
            CharacterStatusUiView chractorStatusUiView = chractorStatus.GetComponent<CharacterStatusUiView>();
            chractorStatusUiView.Init(characterAction.UserId);

            StartCoroutine(SetUiPosition(chractorStatusUiView.GetComponent<RectTransform>(), characterAction));
            characterStatusList.Add(chractorStatusUiView);
            callback(chractorStatusUiView);
      
        }

        /// <summary>
        /// Endless loop that projects the character's status anchor to screen space through the
        /// supplied delegate and converts it into canvas space each frame. It never ends by itself;
        /// Unity stops it only with this MonoBehaviour's coroutines.
        /// </summary>
        IEnumerator SetUiPosition(RectTransform characterStatusRect, CharacterActionView characterAction)
        {
            while (true)
            {
                Vector2 anchoredPosition = Vector2.zero;

                RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform,
                    getTargetPositionAtFrontCamera(characterAction.StatusPos.gameObject),
                    mainUICamera,
                    out anchoredPosition
                );
                characterStatusRect.anchoredPosition = anchoredPosition;
                yield return null;
            }
        }

        //カメラを渡してスクリーン座標に変換するデリゲートを外部管理から受ける（親子比較で決めるんで！）
        public void SetTargetPositionAtFrontCameraDelegate(Func<GameObject, Vector3> getFunc)
        {
            // The delegate is called every frame by SetUiPosition and passed to each
            // ActionValueFallowTarget, so it must be set before any status UI or floating value is
            // created.
            getTargetPositionAtFrontCamera = getFunc;
        }
        #endregion

        /// <summary>
        /// Does nothing while SP recovery mode is open. Otherwise it enables or disables the touch
        /// surface's image and forces its alpha to zero, so the image takes touches while staying
        /// invisible.
        /// </summary>
        public void SlideScreen(bool enable)
        {
            if (!spModeCheck)
            {
                touchScreenButtonView.TouchScreenButtonImage.enabled = enable;
                Color buttonColor = touchScreenButtonView.TouchScreenButtonImage.color;
                buttonColor.a = 0f;
                touchScreenButtonView.TouchScreenButtonImage.color = buttonColor;
            }
        }

        /// <summary>
        /// Shows or hides the touch view's arrow buttons.
        /// </summary>
        public void ActivateArrowButton(bool enable)
        {
            touchScreenButtonView.ArrowButtonVisibleChange(enable);
        }

        /// <summary>
        /// Sets whether the guild notification button can be pressed; Start calls it with the
        /// master or submaster check.
        /// </summary>
        public void ActivateNotifyToGuileMemberButton(bool enable)
        {
            notifyToGuildMemberButton.interactable = enable;
        }

        #region スキル選択時の味方バフエフェクト演出関係


        /// <summary>
        /// カードに対してのギルドバトルアートエフェクトの効果を適応(他ユーザや自分含む)
        /// </summary>
        public void UltimateArtAffectToCard(bool onOff, int ultimateArtMstId = 0)
        {
            // When on, the buff effect at index 0 is shown only on cards whose detail type equals
            // one of the three elements of the ultimate art method record; when off, it is cleared
            // on every card. The record must exist for the given id.
            if (onOff)
            {
                UltimateArtMethodMstModel record = AriesSingleton<UltimateArtMethodMstModelRepository>.Instance.GetByUltimateArtMethodMstId(ultimateArtMstId);
                UnityEngine.Debug.LogWarning(record.Element1.ToString() + "/" + record.Element2.ToString() + "/" + record.Element3.ToString());
                skillCardList.Where(x => x.cardDetailType == record.Element1 || x.cardDetailType == record.Element2 || x.cardDetailType == record.Element3)
                            .ForEach(x => x.SkillBuffEffectView(0, onOff));
            }
            else
            {
                skillCardList.ForEach(x => x.SkillBuffEffectView(0, onOff));
            }
        }

        /// <summary>
        /// Same element filter as UltimateArtAffectToCard, driving the count-up highlight instead;
        /// recordData is required when enable is true and ignored when false.
        /// </summary>
        public void UltimateCountUpSkillView(bool enable, UltimateArtMethodMstModel recordData = null)
        {
            if (enable)
            {
                skillCardList.Where(x => x.cardDetailType == recordData.Element1 || x.cardDetailType == recordData.Element2 || x.cardDetailType == recordData.Element3)
                            .ForEach(x => x.UltimateCountUpSkillView(enable));
            }
            else
            {
                skillCardList.ForEach(x => x.UltimateCountUpSkillView(enable));
            }
        }

        /// <summary>
        /// ギルドバトルアートの効果をスキルカードに適応
        /// </summary>
        /// <param name="artMstID"></param>
        /// <param name="onOff"></param>
        public void ArtAffectToSkill(int artMstID, bool onOff)
        {
            // Effect types below 1 leave the cards untouched. Type 1 shows a buff effect for the
            // art's attribute, type 2 changes the shown SP cost by the art's value for that
            // attribute, and any other type does nothing.
            ArtMstModel artMstModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(artMstID);

            if (artMstModel.DurationEffectType < 1)
            {
                return;
            }

            skillCardList.ForEach(x =>
            {
                switch (artMstModel.DurationEffectType)
                {
                    case 1:
                        x.SkillBuffEffectView(artMstModel.DurationEffectAttribute, onOff);
                        break;
                    case 2:
                        x.SkillBuffSpChange(artMstModel.DurationEffectAttribute, artMstModel.DurationEffectValue, onOff);
                        break;
                }
            });
        }

        /// <summary>
        /// Keeps at most the first five card views, destroying and removing the rest, and then
        /// clears buff visuals on those left. For example, a list of seven views loses indices 5
        /// and 6.
        /// </summary>
        public void ArtAffectAllClear()
        {
            if (skillCardList.Count > 5)
            {
                skillCardList.Skip(5).ForEach(x => GameObject.Destroy(x.gameObject));
                skillCardList.RemoveRange(5, skillCardList.Count - 5);
            }

            skillCardList.ForEach(x => x.ClearBuffView());
        }
        #endregion

        #region ギルドバトルアイテム処理関係

        /// <summary>
        /// Brings both art timers in line with the guild models. For the own guild a playing or
        /// preparing art starts the timer, closes the art tab if the timer reports success and this
        /// user called the art, and applies card effects only while it is playing; otherwise the
        /// timer is disabled and card effects are cleared. The enemy side only drives its timer.
        /// </summary>
        void CheckArtStart(GvgBattleStartArtData artHistory)
        {

            // This local shadows the gvgTime field, so the timers are given the model's server
            // time rather than the frame-advanced clock.
            var gvgTime = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent().Time;

            ownGuildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(ownGuildId);
            enemyGuildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(enemyGuildId);

            if (ownGuildModel.IsPlayArt() || ownGuildModel.IsPrepareArt())
            {
                var result = ownArtTimer.ActiveTimer(ownGuildModel.GetPlayingArtMstID(), ownGuildModel.ArtCallUserId, ownGuildId, gvgTime, ownGuildModel.ArtStartTime, ownGuildModel.ArtEndTime);
                if (result && ownGuildModel.ArtCallUserId == userModel.UserId)
                {
                    closeArtTab.OnPointerClick(null);
                }

                if (ownGuildModel.IsPlayArt())
                {
                    ArtAffectToSkill(ownGuildModel.ArtMstId, true);
                }
                else
                {
                    ArtAffectAllClear();
                }

            }
            else if (!ownGuildModel.IsPlayArt() && !ownGuildModel.IsPrepareArt())
            {
                ownArtTimer.DisableTimer();
                ArtAffectAllClear();
            }

            if (enemyGuildModel.IsPlayArt() || enemyGuildModel.IsPrepareArt())
            {
                var result = enemyArtTimer.ActiveTimer(enemyGuildModel.GetPlayingArtMstID(), enemyGuildModel.ArtCallUserId, enemyGuildId, gvgTime, enemyGuildModel.ArtStartTime, enemyGuildModel.ArtEndTime);
            }
            else if (!enemyGuildModel.IsPlayArt() && !enemyGuildModel.IsPrepareArt())
            {
                enemyArtTimer.DisableTimer();
            }
        }

        /// <summary>
        /// Artuse保存用
        /// </summary>
        /// <param name="isNew"></param>
        /// <param name="artMstModel"></param>
        public void ArtUsePopup(bool isNew, ArtMstModel artMstModel, string playerName, CharacterModel characterModel)
        {
            // Nothing is shown without a character model. The cut-in is built only after the icon
            // sprite has loaded.
            if (characterModel != null)
            {
                StartCoroutine(AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterIconSprite(characterModel, (res) =>
                {
                    GameObject artName = Instantiate(uiResourceManager.nightmareUserName);
                    // SetParent here keeps the world position, so scale, anchored position and z
                    // are reset afterwards to place the cut-in at the parent's anchor.
                    artName.transform.SetParent(ownArtTimer.transform.parent);
                    RectTransform artNameRect = artName.transform.GetComponent<RectTransform>();
                    artNameRect.localScale = Vector3.one;
                    artNameRect.anchoredPosition = new Vector2(0, 0);
                    artNameRect.localPosition = new Vector3(artNameRect.localPosition.x, artNameRect.localPosition.y, 0f);

                    // A new art shows the start text. Otherwise the first sentence of the
                    // description, split on the full-width stop, is shown; if that piece is longer
                    // than 22 characters, the first line up to a line break is used instead.
                    if (isNew)
                    {
                        artName.GetComponent<NightmareTextCutinView>().InitStart(playerName, artMstModel.Name, res);
                    }
                    else
                    {
                        string[] descriptionStr = artMstModel.Description.Split('。');
                        if (descriptionStr[0].Length > 22)
                        {
                            descriptionStr = artMstModel.Description.Split('\n');
                        }

                        artName.GetComponent<NightmareTextCutinView>().InitAffect(playerName, artMstModel.Name, descriptionStr[0], res);
                    }


                }));
            }

        }

        /// <summary>
        /// Plays the summon cut-in for an art, only in the field mode with SP recovery closed. The
        /// summoned character loads asynchronously and is polled for each frame; the cut-in then
        /// shakes the camera, mirrors the creature for the own side, runs the Howling animation
        /// after 0.1 s, and spawns the clear effect after another 1.3 s. The cut-in object gets
        /// EffectDel with a three-second limit.
        /// </summary>
        public IEnumerator SummonCutinStart(bool isOwn, int artmstId)
        {
            GvgBattleSiegeMode siegeMode = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;
            if (spModeCheck || siegeMode != GvgBattleSiegeMode.Field) yield break;

            ArtMstModel artModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(artmstId);
            GameObject summon = null;

            RenvaNix.Core.Common.SingletonMonoBehaviour<EnemySpineObjectFactory>.Instance.CreateEnemy(
                artModel.Kind,
                artModel.KindDetail,
                (BattleConfig.AttributeType)artModel.Attribute,
                artModel.ModeType, false, true, EnemySpineShader.Skeleton,
                (res) =>
                {
                    // Unity's equality makes a destroyed manager compare equal to null; in that
                    // case the loaded creature is destroyed right away instead of being kept.
                    if (this != null)
                    {
                        summon = res.gameObject;
                    }
                    else
                    {
                        Destroy(res.gameObject);
                    }
                },
                "MainUI"
            );

            // If the load never calls back, this coroutine keeps waiting here.
            while (summon == null)
            {
                yield return null;
            }

            ExecuteEvents.Execute<IGvgBattleUiEventHandler>(
                        BaseController.Instance.gameObject,
                        null,
                        (controller, edata) =>
                        {
                            controller.OnScreenCameraShakeWithTime(1.0f);
                        });

            GameObject cutin = Instantiate(cutinSummon);
            cutin.transform.SetParent(cutinSummonContainer, false);
            CutinNightmareView cutinView = cutin.GetComponent<CutinNightmareView>();

            // The creature is re-parented under the cut-in's spine anchor and pulled onto the
            // MainUI layer and sorting order 10 so it renders with the UI camera; its collider is
            // turned off.
            summon.transform.SetParent(cutinView.SpinePos);
            Animator cutinBaseAnimator = cutin.GetComponent<Animator>();
            cutinBaseAnimator.SetBool("isOwn", isOwn);
            cutinView.ArtSkillName.text = artModel.Name;
            EffectDel del = cutin.AddComponent<EffectDel>();
            del.selfcheck = true;
            del.timerForDelLim = 3f;

            EnemySpineManager enemySpineManager = summon.GetComponent<EnemySpineManager>();
            Transform spineCharacter = enemySpineManager.EnemySpineObject.transform;

            summon.transform.localPosition = Vector3.zero;
            summon.transform.GetComponent<BoxCollider>().enabled = false;
            // A negative x scale mirrors the own-side creature; both sides are scaled by 2.5.
            if (isOwn)
            {
                summon.transform.localScale = new Vector3(-1f, 1f, 1f) * 2.5f;
            }
            else
            {
                summon.transform.localScale = Vector3.one * 2.5f;
            }
            enemySpineManager.MeshRenderer.sortingLayerName = "MainUI";
            enemySpineManager.MeshRenderer.sortingOrder = 10;
            spineCharacter.gameObject.layer = LayerMask.NameToLayer("MainUI");
            spineCharacter.GetComponent<SpineMecanimEvents>().isSummon = true;
            cutinBaseAnimator.SetTrigger("CutinStart");

            yield return new WaitForSeconds(0.1f);

            spineCharacter.GetComponent<Animator>().SetBool("Howling", true);
            cutinBaseAnimator.ResetTrigger("CutinStart");

            yield return new WaitForSeconds(1.3f);

            SummonVisibleTimeEnd(isOwn);
        }

        /// <summary>
        /// Spawns the clear effect 220 units to the left for the own side or to the right for the
        /// enemy, with a three-second EffectDel limit.
        /// </summary>
        void SummonVisibleTimeEnd(bool isOwn)
        {
            GameObject cutin = Instantiate(cutinSummonClear);
            cutin.transform.SetParent(cutinSummonContainer, false);
            RectTransform cutinRect = cutin.GetComponent<RectTransform>();
            cutinRect.localScale = Vector3.one;
            if (isOwn)
            {
                cutinRect.anchoredPosition = new Vector2(-220f, 0);
            }
            else
            {
                cutinRect.anchoredPosition = new Vector2(220f, 0);
            }

            EffectDel del = cutin.AddComponent<EffectDel>();
            del.selfcheck = true;
            del.timerForDelLim = 3f;
        }
        /// <summary>
        /// Variant that places the clear effect 15 units left of centre at five times scale, again
        /// with a three-second limit.
        /// </summary>
        void SummonVisibleTimeEnd()
        {
            GameObject cutin = Instantiate(cutinSummonClear);
            cutin.transform.SetParent(cutinSummonContainer, false);
            cutin.transform.localPosition = new Vector3(-15f, 0f, 0f);
            cutin.transform.localScale = Vector3.one * 5f;
            EffectDel del = cutin.AddComponent<EffectDel>();
            del.selfcheck = true;
            del.timerForDelLim = 3f;
        }

        #endregion

        #region SP回復処理関係

        /// <summary>
        /// Opens the battle log with its loading state shown and selects the tab whose index is the
        /// history type's enum value.
        /// </summary>
        public void GetBattleHistoryWithType(HistoryType type)
        {
            battleLogWindow.DispLoading();
            battleLogWindow.OpenWindow();
            battleLogWindow.TabSelected((int)type);
        }

        //SP回復ボタンのクールタイムセッティング
        public void SetSpRecoveryButton(bool interactable)
        {
            // The wait flag overrides the caller: a true request made while spReplayWaitFlag is
            // set still disables the button.
            if (spReplayWaitFlag) interactable = false;

            spRecoveryButon.GetComponent<Button>().interactable = interactable;
        }

        /// <summary>
        /// Starts a cooldown of the given length on the SP recovery button. The wait flag is raised
        /// first so the SetSpRecoveryButton(false) below, and any other enable request, cannot turn
        /// the button on until SpRecoveryBackDelay clears it.
        /// </summary>
        public void SetSpRecoveryButtonCoolTime(float coolTime)
        {
            spReplayWaitFlag = true;
            if (spRecoveryBackDelayAsync != null) StopCoroutine(spRecoveryBackDelayAsync);
            spRecoveryBackDelayAsync = SpRecoveryBackDelay(coolTime);
            StartCoroutine(spRecoveryBackDelayAsync);
            SetSpRecoveryButton(false);
        }

        /// <summary>
        /// Sets whether the SP recovery mode close button can be pressed.
        /// </summary>
        public void SetSpModeCloseButton(bool interactable)
        {
            spModeCloseButton.spButton.interactable = interactable;
        }

        /// <summary>
        /// Refreshes the art list after a summon skill is used.
        /// </summary>
        public void SummonSkillUseProcess(int artMst)
        {
            artListViewGroup.ArtListRefresh();
        }

        /// <summary>
        /// Updates the recovery-mode gauge with an SP value. Values at or above the stored maximum
        /// are clamped and mark the gauge full, which also clears the close button's viewCheck. For
        /// example, 45 of 60 gives a fill of 0.75 and the text 45/60, while 70 of 60 shows 60/60
        /// and sets spFullFlag.
        /// </summary>
        public void SpRecoveryModeGetSp(int val)
        {
            if (val >= spModeCheckValueMax) {
                val = spModeCheckValueMax;
                Debug.Log("Full SP! End!!");
                spModeCloseButton.viewCheck = false;
                spFullFlag = true;
            }
            mySpGaugeSpMode.fillAmount = (float)val / spModeCheckValueMax;
            mySpAmountTextSpMode.text = val.ToString() + "/" + spModeCheckValueMax.ToString();
        }

        /// <summary>
        /// Ends an SP-button wait. The member model is read once at the start; the button's
        /// cooldown animation runs only if the gauge was not just filled and SP is below its
        /// maximum. After delay minus 0.1 s both flags are cleared and the button is enabled unless
        /// SP is full or the player is under AI control.
        /// </summary>
        IEnumerator SpRecoveryBackDelay(float delay)
        {
            GvgBattleGuildMemberModel myMemberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
            if (!spFullFlag && myMemberModel.GvgSp < myMemberModel.GvgSpMax)
            {
                spRecoveryButon.CoolTime(delay);
            }
            // With the 2-second delay used when recovery mode closes, this waits 1.9 s.
            yield return new WaitForSeconds(delay - 0.1f);
            spFullFlag = false;
            spReplayWaitFlag = false;
            if (myMemberModel.GvgSp == myMemberModel.GvgSpMax || myMemberModel.IsAi)
            {
                SetSpRecoveryButton(false);
            }
            else
            {
                SetSpRecoveryButton(true);
            }
        }

        /// <summary>
        /// SP回復モード切り替え演出
        /// </summary>
        /// <param name="enable">If set to <c>true</c> enable.</param>
        public void SpRecoveryMode(bool enable, bool isEnd = false)
        {
            // Entering the mode resets the ultimate view, hides footer, chat and start animation,
            // centres the touch screen in the field mode, fills the recovery gauge, plays
            // SceneVisibleSP and tells the controller. Leaving restores those views, starts the SP
            // button delay, plays SceneVisibleReset, tells the controller with the siege mode and
            // isEnd, and plays the warp sound.
            GvgBattleSiegeMode siegeMode = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;
            if (enable) //SP回復モードに入る
            {
                ultimateArtStatusView.AnimatorReset();

                SetSpModeCloseButton(true);
                // SlideScreen runs before spModeCheck is set, because it does nothing while the
                // flag is true.
                SlideScreen(false);

                spModeCheck = true;

                ultimateArtStatusView.UltimateSuccessEffectView(false);
                footerGroupAnimator.SetBool("Hide", true);
                startGvgAnimation.gameObject.SetActive(false);
                battleChatTop.SetButtonInteractable(false);
                ultimateArtStatusView.ParticleViewSet(!enable);

                if (siegeMode == GvgBattleSiegeMode.Field)
                {
                    touchScreenButtonView.SlideToCenterPos();
                }

                touchScreenButtonView.gameObject.SetActive(false);

                // A missing member stops here, after the mode flag and the hidden views are
                // already set but before the gauge, the animation and the controller call.
                GvgBattleGuildMemberModel playerMemberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(userModel.UserId);
                if (playerMemberModel == null)
                {
                    return;
                }

                // A maximum of zero or less shows an empty gauge instead of dividing by it.
                mySpGaugeSpMode.fillAmount = playerMemberModel.GvgSpMax <= 0 ? 0 : (float)playerMemberModel.GvgSp / playerMemberModel.GvgSpMax;
                mySpAmountTextSpMode.text = playerMemberModel.GvgSp.ToString() + "/" + playerMemberModel.GvgSpMax.ToString();
                spModeCheckValueMax = playerMemberModel.GvgSpMax;

                sceneCanvasVisible.Play("SceneVisibleSP", -1, 0f);

                ExecuteEvents.Execute<IGvgBattleUiEventHandler>(
                            BaseController.Instance.gameObject,
                            null,
                            (controller, edata) =>
                            {
                                controller.OnOpenSpRecovery();
                            });
            }
            else //戻る
            {
                // If the ultimate view was parked outside the field and the status is still at or
                // below PrePare, it is re-evaluated for the current mode; otherwise its animator
                // is restored to the stored status and the affect animation is replayed.
                if (checkUltimateStayView && ultimateStatusType <= (int)GvgBattleUltimateArtStatusType.PrePare)
                {
                    ultimateArtStatusView.CheckSiegeModeRes(siegeMode == GvgBattleSiegeMode.Field ? true : false, ultimateStatusType);
                }
                else
                {
                    Debug.LogWarning("~~~~ Affect reset ~~~~~~");
                    ultimateArtStatusView.AnimatorSetStatus(ultimateStatusType);
                    StartCoroutine(ultimateArtStatusView.StartAffect());
                }


                // The recovery button stays off for half the action cooldown (2 s) after leaving
                // the mode, via the same wait flag and delay coroutine as
                // SetSpRecoveryButtonCoolTime.
                spReplayWaitFlag = true;//SPリプレイ用

                if (spRecoveryBackDelayAsync != null) StopCoroutine(spRecoveryBackDelayAsync);
                spRecoveryBackDelayAsync = SpRecoveryBackDelay(actionDelayTime * 0.5f);
                StartCoroutine(spRecoveryBackDelayAsync);

                SetSpRecoveryButton(false);

                // spModeCheck is cleared before SlideScreen(true), or SlideScreen would ignore the
                // call.
                spModeCheck = false;
                SlideScreen(true);

                ultimateArtStatusView.UltimateSuccessEffectView(true);
                footerGroupAnimator.SetBool("Hide", false);
                battleChatTop.SetButtonInteractable(true);
                ultimateArtStatusView.ParticleViewSet(!enable);

                if (siegeMode == GvgBattleSiegeMode.Field)
                {
                    // The touch surface comes back only in the field mode.
                    touchScreenButtonView.gameObject.SetActive(true);
                }

                sceneCanvasVisible.Play("SceneVisibleReset", -1, 0f);
                ExecuteEvents.Execute<IGvgBattleUiEventHandler>(
                            BaseController.Instance.gameObject,
                            null,
                            (controller, edata) =>
                            {
                                controller.OnCloseSpRecovery(siegeMode, isEnd);
                            });
                RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeCommonWarpEffect, false);
            }
        }

        /// <summary>
        /// テスト用SinmaMovie再生
        /// </summary>
        /// <param name="sinmaNum"></param>
        public void TestSinmaMovie(int sinmaNum)
        {
            // Starts the ultimate view's UltimateArtMoviePlay with the given number and a true
            // flag.
            StartCoroutine(ultimateArtStatusView.UltimateArtMoviePlay(sinmaNum, true));
        }
        #endregion

        #region プレイヤー行動処理関係

        public void OnUserAct(int eventId, GvgBattleUserActRes data)
        {

        }

        /// <summary>
        /// Resets the touch view and re-reads the player's data with init set, so isFront follows
        /// the new party sequence.
        /// </summary>
        public void OnSequenceChangeAct()
        {
            touchScreenButtonView.PositionReset();

            GvgBattleSiegeMode siegeMode = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;
            MyDataUpdate(siegeMode, true);
        }

        public void OnAddMember(int userId)
        {
            Debug.Log("OnAddMember");
        }

        /// <summary>
        /// Sets up the battle for a user. It starts the 3.5-second status sync loop, runs the
        /// one-time start check, stores the user model, initialises both art timers, reads both
        /// guild ids, names the guilds, refreshes guild data, starts the first deck build (started
        /// directly, with 0.02 s between cards), updates the player's own data with init set, and
        /// hands the siege button its SP cost and user id.
        /// </summary>
        public void OnPlay(UserModel userModel)
        {
            StartCoroutine(SynchronizeStatusAnimationCoroutine(3.5f));
            CheckBattleStart();
            // userModel must be set before DataUpdate and MyDataUpdate below, as both read its
            // UserId.
            this.userModel = userModel;
            ownArtTimer.Init(this, userModel);
            enemyArtTimer.Init(this, userModel);

            GvgBattleModel gvgBattle = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            ownGuildId = gvgBattle.OwnGuildDataId;
            enemyGuildId = gvgBattle.EnemyGuildDataId;

            GvgBattleGuildModel ourGuild = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(ownGuildId);
            GvgBattleGuildModel enemyGuild = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(enemyGuildId);

            ownGuildListButton.ViewGuildId = ownGuildId;
            enemyGuildListButton.ViewGuildId = enemyGuildId;

            ownGuildNameText.text = ourGuild.GuildName;
            enemyGuildnameText.text = enemyGuild.GuildName;

            ourGuild = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(ownGuildId);
            enemyGuild = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(enemyGuildId);

            DataUpdate();

            //デッキ初期化
            StartCoroutine(DeckAllRefreshAsync(0.0001f, 0.02f));

            GvgBattleSiegeMode siegeMode = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;
            MyDataUpdate(siegeMode, true);

            siegeAttackButtonScript.needSP = normalAttackSp;
            siegeAttackButtonScript.playerUserID = userModel.UserId;
        }

        /// <summary>
        /// Opens OnSystemScheduleInfo to snapshots and starts the battle start animation.
        /// </summary>
        public void StartBattleFlag()
        {
            firstInit = true;
            startGvgAnimation.StartAnimation();
        }

        /// <summary>
        /// Lets each visible mask play its End animation, then after the delay switches both masks
        /// off whatever their state.
        /// </summary>
        IEnumerator autoMaskClear(float delay)
        {
            if (autoModeMaskSkill.activeInHierarchy)
            {
                autoModeMaskSkill.GetComponent<Animator>().SetBool("End", true);
            }
            if (autoModeMaskMenu.activeInHierarchy)
            {
                autoModeMaskMenu.GetComponent<Animator>().SetBool("End", true);
            }
            yield return new WaitForSeconds(delay);
            autoModeMaskSkill.SetActive(false);
            autoModeMaskMenu.SetActive(false);
        }

        /// <summary>
        /// Main per-snapshot handler. It applies the AI or manual control visuals, refreshes guild,
        /// own and art data, pushes HP into every status view, sets revive and deck-block states,
        /// handles ultimate-art transitions, updates the SP alert, and shows or hides the combo
        /// markers.
        /// </summary>
        public void OnSystemScheduleInfo(GvgBattleSystemScheduleInfoRes res, GvgBattleSiegeMode siegeMode, Action<CharacterStatusUiView> dieCallback)
        {
            if (!firstInit) return;

            GvgBattleGuildMemberModel playerMemberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(userModel);

            // Under AI control the recovery mark shows while AI mode is on and SP is below the
            // revive cost. When a shown mark goes away the deck is fetched again. For example,
            // with a revive cost of 30, SP 20 shows the mark, and SP 40 on a later snapshot hides
            // it and re-fetches.
            if (playerMemberModel.IsAi)
            {
                if (playerMemberModel.AiModeStatus && playerMemberModel.GvgSp < recoverySp)
                {
                    recoveryMark.SetBool("View", true);
                }
                else if (recoveryMark.GetBool("View"))
                {
                    recoveryMark.SetBool("View", false);
                    Debug.Log("AiModeStatusMark".WithColor("orange"));
                    AutoModeRegetCurrentDeckData();
                }
                // AI control closes an open recovery mode; viewCheck is cleared first.
                if (spModeCheck)
                {
                    spModeCloseButton.viewCheck = false;
                    SpRecoveryMode(false, false);
                }

                autoPlayButton.sprite = autoPlayButtonOn;
                autoPlayButtonBaseMenu.toggle(true);
                if (!autoModeMaskSkill.activeSelf)
                {
                    // automodeMaskVisible records that the AI branch raised the mask, so the
                    // manual branch only fades out masks raised here.
                    automodeMaskVisible = true;
                    autoModeMaskSkill.SetActive(true);

                    //disableのため見た目と実際が違うので注意
                    SetSpRecoveryButton(false);
                }
                if (!autoModeMaskMenu.activeSelf)
                {
                    autoModeMaskMenu.SetActive(true);
                }

                // Card uses the AI made for this user in the snapshot are replayed on the visible
                // deck, or queued if the card is not shown yet.
                if (res.systemAiAct.influence != null && res.systemAiAct.influence.Length > 0)
                {
                    SystemScheduleSkillCheck(userModel.UserId, res.systemAiAct);
                }
            }
            else
            {
                if (recoveryMark.GetBool("View"))
                {
                    recoveryMark.SetBool("View", false);
                }
                autoPlayButton.sprite = autoPlayButtonOff;
                autoPlayButtonBaseMenu.toggle(false);
                // The masks fade out over one second through autoMaskClear, and the SP recovery
                // button becomes available again.
                if (autoModeMaskSkill.activeSelf  && automodeMaskVisible)
                {
                    automodeMaskVisible = false;
                    StartCoroutine(autoMaskClear(1.0f));

                    //disableのため見た目と実際が違うので注意
                    SetSpRecoveryButton(true);
                }
            }

            // Refresh order: guild data and clock, then the player's own data, then the art
            // timers, then each status view's HP from its member model.
            DataUpdate();
            MyDataUpdate(siegeMode);
            CheckArtStart(res.artHistory);

            characterStatusList.ForEach(x =>
            {
                GvgBattleGuildMemberModel memberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(x.UserId);
                x.UpdateHpData(memberModel, dieCallback);
            });

            // In recovery mode the revive button is active only when SP covers the revive cost and
            // at least one own-side status shows HP at or below zero.
            if (siegeMode == GvgBattleSiegeMode.Recovery)
            {
                recoveryButtonScript.Activate(
                    playerMemberModel.GvgSp >= recoverySp &&
                    characterStatusList.Where(x => x.IsOwn).Any(x => x.HpMemory <= 0));
            }

            GvgBattleModel gvgBattle = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            // The whole deck is blocked before the start time and while the ultimate movie or
            // attack plays.
            if ((gvgStartTime - gvgTime).TotalSeconds >= 0 || gvgBattle.IsPlayUltimateMovie() || gvgBattle.IsPlayUltimateAttack())
            {
                AllDeckTouchBlock(true);
            }
            else
            {
                AllDeckTouchBlock(false);
            }



            // Statuses are compared as ordered ints; a server status lower than the stored one is
            // treated as the end of the ultimate sequence. The buff icons slide out unless the
            // stored status was PrePare, then the count-up highlights are cleared and the view
            // takes the new status.
            if (ultimateStatusType > res.gvgSituationHistory.ultimateArt.status)
            {
                UnityEngine.Debug.LogWarning("End Ultimate Summon (Fail or Buff-time End)");
                // 失敗ではない場合のみ画面元に戻す
                if (ultimateStatusType != (int)GvgBattleUltimateArtStatusType.PrePare)
                {
                    ultimateArtStatusView.AnimatorReset();
                    // Summon成功後の効果終了時
                    if (ultimateArtBuffIconOwn.activeInHierarchy)
                    {
                        ultimateArtBuffIconOwn.transform.DOLocalMove(ownUltimateBuffIconHidePos, 0.5f).SetDelay(0.1f).OnComplete(() =>
                        {
                            ultimateArtBuffIconOwn.SetActive(false);
                        });
                    }
                    if (ultimateArtBuffIconEnemy.activeInHierarchy)
                    {
                        ultimateArtBuffIconEnemy.transform.DOLocalMove(enemyUltimateBuffIconHidePos, 0.5f).SetDelay(0.1f).OnComplete(() =>
                        {
                            ultimateArtBuffIconEnemy.SetActive(false);
                        });
                    }
                }

                UltimateCountUpSkillView(false);
                ultimateStatusType = res.gvgSituationHistory.ultimateArt.status;
                ultimateArtStatusView.AnimatorSetStatus(ultimateStatusType);
                ultimateArtStatusView.CheckSiegeModeRes(true, ultimateStatusType);
            }

            if (res.gvgSituationHistory.ultimateArt.status == (int)GvgBattleUltimateArtStatusType.DefaultIndex ||
                res.gvgSituationHistory.ultimateArt.status == (int)GvgBattleUltimateArtStatusType.InTime) // 待機かスレッからではないか
            {
                // If the view is not already in its hide state, the animator is reset to status 0
                // and re-evaluated as the default state.
                if (!ultimateArtStatusView.CheckAnimatorStatus("GvgBattleUltimateHide")) // 不可視状態で回数表示してないか
                {
                    if (ultimateArtStatusView.AnimatorGetStatus() > 0)
                    {
                        ultimateArtStatusView.AnimatorSetStatus(0);
                    }
                    ultimateArtStatusView.AnimatorReset();
                    ultimateArtStatusView.CheckSiegeModeRes(true, (int)GvgBattleUltimateArtStatusType.DefaultIndex);
                }
            }

            // CheckUltimateArt is skipped for the default status, so idle snapshots leave the
            // ultimate view alone.
            if (res.gvgSituationHistory.ultimateArt.status != (int)GvgBattleUltimateArtStatusType.DefaultIndex)
            {
                CheckUltimateArt(res.gvgSituationHistory.ultimateArt, res.ultimateArtHistory.ultimateArtInfluence, siegeMode);
            }

            CheckUseableCard(siegeMode);

            // The combo markers are hidden during PrePare, WaitExec and AttackEff and shown for
            // every other status.
            switch (res.gvgSituationHistory.ultimateArt.status)
            {
                case ((int)GvgBattleUltimateArtStatusType.PrePare):
                case ((int)GvgBattleUltimateArtStatusType.WaitExec):
                case ((int)GvgBattleUltimateArtStatusType.AttackEff):
                    ownGuildComboCheck.SetActive(false);
                    enemyGuildComboCheck.SetActive(false);
                    break;
                default:
                    ownGuildComboCheck.SetActive(true);
                    enemyGuildComboCheck.SetActive(true);
                    break;
            }
        }
        /// <summary>
        /// For each front-row status view that is not on the own side, shows how many own-side
        /// front-row members target its rank. For example, if two of our front members have
        /// EnemyTargetMemberRank 3, the view with myMemberRank 3 shows 2. With no status views
        /// nothing happens.
        /// </summary>
        public void ChangeMemberTarget()
        {
            if (characterStatusList.Count == 0)
            {
                return;
            }

            IEnumerable<GvgBattleGuildMemberModel> ourFrontMembers = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance
                .FindBySequence(PartySequenceType.Front)
                .Where(m => m.IsOurSide());


            var changeMember = characterStatusList
                .Where(p => p.IsFront && !p.IsOwn);

            changeMember.ForEach(x => x.MemberTargetMarkerShow(
                    ourFrontMembers.Count(y => y.EnemyTargetMemberRank == x.myMemberRank)
                ));
        }

        /// <summary>
        /// Pushes fresh HP from the member repository into the status view of each acting user in
        /// the response; an empty influence list returns at once.
        /// </summary>
        public void OnUserActUi(GvgBattleUserActRes data, Action<CharacterStatusUiView> dieCallback)
        {
            if (data.influence.Length == 0)
            {
                return;
            }
            data.influence.For((elem, index) =>
            {
                GvgBattleGuildMemberModel memberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(elem.actionUserId);
                CharacterStatusUiView characterStatus = characterStatusList.Find(x => x.UserId == elem.actionUserId);
                characterStatus.UpdateHpData(memberModel, dieCallback);
            });

        }

        /// <summary>
        /// Freezes HP display for the listed users; ids without a status view are logged and
        /// skipped.
        /// </summary>
        public void LockUpdateHpData(IEnumerable<int> userIdItr)
        {
            userIdItr.ForEach(x =>
            {
                CharacterStatusUiView characterStatus = characterStatusList.Find(y => y.UserId == x);
                if (characterStatus != null)
                {
                    characterStatus.LockUpdateHpData();
                }
                else
                {
                    Debug.Log("LockUpdateHpData error UserId = ".WithColor("red") + x);
                }
            });
        }

        /// <summary>
        /// Releases the freeze with the current member model so the view can catch up, again
        /// skipping ids without a view.
        /// </summary>
        public void UnlockUpdateHpData(IEnumerable<int> userIdItr, Action<CharacterStatusUiView> dieCallback)
        {
            userIdItr.ForEach(x =>
            {
                GvgBattleGuildMemberModel memberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(x);
                CharacterStatusUiView characterStatus = characterStatusList.Find(y => y.UserId == x);
                if (characterStatus != null)
                {
                    characterStatus.UnlockUpdateHpData(memberModel, dieCallback);
                }
                else
                {
                    Debug.Log("UnlockUpdateHpData error UserId = ".WithColor("red") + x);
                }
            });
        }

        /// <summary>
        /// The flag follows the own guild's siege mode: true only in the field mode.
        /// </summary>
        public void CounterVisiblePossible()
        {
            GvgBattleSiegeMode siegeMode = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;
            if (siegeMode == GvgBattleSiegeMode.Field)
            {
                counterVisibleCheck = true;
            }
            else
            {
                counterVisibleCheck = false;
            }
        }

        /// <summary>
        /// 自分が使用したカードを実行し、見つからなければキューに積む
        /// </summary>
        /// <param name="cardMstId"></param>
        public void ReportSelfUsedCardMstId(int cardMstId)
        {
            // Only active card views count, and the first one with the master id is run. Otherwise
            // the id goes to the queue that Update retries each frame.
            var card = skillCardList.FirstOrDefault(y => y.gameObject.activeSelf && y.cardMstId == cardMstId);
            if (card != null)
            {
                UnityEngine.Debug.Log("deckCard ".WithColor("teal") + card.cardMstId);
                card.AutoExecute();
            }
            else
            {
                userUsedCardMstIdQueue.Enqueue(cardMstId);
            }
        }

        /// <summary>
        /// Replays the card uses in a system AI snapshot that belong to this user, the same way
        /// ReportSelfUsedCardMstId does; a null or empty influence list does nothing.
        /// </summary>
        void SystemScheduleSkillCheck(int ownUserID, GvgBattleUserActRes data)
        {
            if (data.influence == null || data.influence.Length == 0)
            {
                return;
            }

            data.influence.Where(x => x.actionUserId == ownUserID).ForEach(x =>
            {
                var card = skillCardList.FirstOrDefault(y => y.gameObject.activeSelf && y.cardMstId == x.cardMstId);
                if (card != null)
                {
                    UnityEngine.Debug.Log("skillCard ".WithColor("green") + card.cardMstId);
                    card.AutoExecute();
                }
                else
                {
                    userUsedCardMstIdQueue.Enqueue(x.cardMstId);
                }

            });
            
        }

        /// <summary>
        /// Swaps the menu after a delay. During the wait the siege button cannot be pressed and
        /// modeChangeMenuResetDelay keeps MyDataUpdate and NormalActionButtonActivate off the menu;
        /// afterwards the revival menu is shown and the skill group hidden when view is true, or
        /// the reverse.
        /// </summary>
        public IEnumerator ModeMenuChangeWithDelay(float waitTime, bool view)
        {
            modeChangeMenuResetDelay = true;
            siegeAttackButtonScript.CardButton.interactable = false;
            yield return new WaitForSeconds(waitTime);
            menuSiegeRivival.SetActive(view);
            skillButtonGroupAnimator.SetBool("Hide", view);
            siegeAttackButtonScript.CardButton.interactable = true;
            modeChangeMenuResetDelay = false;
        }

        /// <summary>
        /// Makes the siege attack button non-interactable for the given time, then interactable
        /// again.
        /// </summary>
        IEnumerator OtherModeStartAttackDelay(float waitTime)
        {
            siegeAttackButtonScript.CardButton.interactable = false;
            yield return new WaitForSeconds(waitTime);
            siegeAttackButtonScript.CardButton.interactable = true;
        }

        /// <summary>
        /// Switches the UI to the field mode. Both action buttons are locked, the menu swap is
        /// started, and it waits until the last floating value is gone. It then pauses the siege
        /// and recovery views, opens the art tabs, disables all actions, shows the touch surface
        /// unless recovery mode is open, waits for waitFunc plus the mode-change delay (five
        /// seconds when isChange), and finally unlocks and activates both buttons and runs the
        /// callback.
        /// </summary>
        public IEnumerator SetBattleModeField(bool isChange, float modeMenuTime, Func<bool> waitFunc, Action callback = null)
        {
            float delayTime = isChange ? changeingDirectionTime : 0f;

            siegeAttackButtonScript.Activate(false);
            siegeAttackButtonScript.Lock();
            recoveryButtonScript.Activate(false);
            recoveryButtonScript.Lock();

            StartCoroutine(ModeMenuChangeWithDelay(modeMenuTime, false));

            yield return new WaitWhile(() => uiTemporalObj != null);

            gvgSiegeModeUiView.Pause();
            gvgRecoveryModeUiView.Pause();
            closeArtTabButton.interactable = true;
            openArtTabButton.interactable = true;

            // The ModeMenuChangeWithDelay started above sets modeChangeMenuResetDelay at once, so
            // while its wait is running the siege button's useCheck is left as it is; only the
            // cards are switched off.
            AllActionButtonActivate(false);

            partySequenceChangeButtonOn.SetActive(true);
            partySequenceChangeButtonOff.SetActive(false);

            if (!spModeCheck)
            {
                touchScreenButtonView.gameObject.SetActive(true);
            }
            touchScreenButtonView.PositionReset();

            yield return new WaitUntilAndForSeconds(waitFunc, delayTime);

            touchScreenButtonView.ArrowButtonVisibleChange(true);
            siegeAttackButtonScript.Unlock();
            siegeAttackButtonScript.Activate(true);

            recoveryButtonScript.Unlock();
            recoveryButtonScript.Activate(true);

            if (callback != null)
            {
                callback();
            }
        }
        // AFieldからBSiege移行のフィールドView
        public IEnumerator SetBattleModeSiege(bool isChange, Func<bool> waitFunc, Action callback = null)
        {
            // Hides arrows and shows the siege-side sequence button, waits two seconds when
            // switching from another mode, then hides the skills, closes the art tabs, and shows
            // the siege attack button locked until waitFunc is true. The siege view is activated
            // last with the same delay and the enemy guild id.
            float delayTime = isChange ? 2f : 0f;

            touchScreenButtonView.ArrowButtonVisibleChange(false);
            touchScreenButtonView.PositionReset();

            partySequenceChangeButtonOn.SetActive(false);
            partySequenceChangeButtonOff.SetActive(true);


            yield return new WaitForSeconds(delayTime);
            skillButtonGroupAnimator.SetBool("Hide", true);

            closeArtTabButton.interactable = false;
            openArtTabButton.interactable = false;

            SkillActionButtonActivate(false);
            menuSiegeRivival.SetActive(true);
            siegeAttackButtonScript.gameObject.SetActive(true);
            siegeAttackButtonScript.Activate(false);
            siegeAttackButtonScript.Lock();

            yield return new WaitUntil(waitFunc);

            siegeAttackButtonScript.Unlock();
            siegeAttackButtonScript.Activate(true);

            gvgSiegeModeUiView.Activate(delayTime, enemyGuildId);

            if (callback != null)
            {
                callback();
            }
        }



        // AFieldからBReco移行のフィールドView
        public IEnumerator SetBattleModeRecovery(bool isChange, Action callback = null, Func<bool> waitFunc = null)
        {
            // The recovery view is activated at once with a five-second delay when switching, and
            // the revival menu appears after one second. The siege button is hidden and the
            // recovery button is locked until the delay and the optional waitFunc have passed. It
            // is only unlocked here; in recovery mode OnSystemScheduleInfo decides whether it is
            // active.
            float delayTime = isChange ? 5f : 0f;

            gvgRecoveryModeUiView.Active(delayTime, ownGuildId);

            StartCoroutine(ModeMenuChangeWithDelay(1.0f, true));

            closeArtTabButton.interactable = false;
            openArtTabButton.interactable = false;

            siegeAttackButtonScript.gameObject.SetActive(false);

            AllActionButtonActivate(true);

            partySequenceChangeButtonOn.SetActive(false);
            partySequenceChangeButtonOff.SetActive(true);

            touchScreenButtonView.ArrowButtonVisibleChange(false);
            recoveryButtonScript.Activate(false);
            recoveryButtonScript.Lock();

            touchScreenButtonView.PositionReset();

            yield return new WaitForSeconds(delayTime);

            if (waitFunc != null)
            {
                yield return new WaitUntil(waitFunc);
            }

            recoveryButtonScript.Unlock();

            if (callback != null)
            {
                callback();
            }
        }


        /// <summary>
        /// Blocks actions and puts every card on the shared cooldown for actionDelayTime seconds.
        /// </summary>
        public IEnumerator OnMyActionField()
        {

            isAvailableAction = false;

            skillCardList.ForEach(x => x.coolTime = actionDelayTime);
            yield return new WaitForSeconds(actionDelayTime);
            isAvailableAction = true;
        }

        public IEnumerator OnMyActionSiege()
        {
            // Only the latest action reopens the button, so an earlier one cannot cut its wait short.
            var action = ++siegeActionCount;

            // The siege button's cooldown mask empties from full over actionDelayTime and then
            // sets its White trigger; after the wait only the latest action switches the button
            // back. For example, with attacks at 0 s and 1 s, the first coroutine wakes at 4 s,
            // sees the count at 2, and stops; the second finishes at 5 s.
            NormalActionButtonActivate(true);

            isAvailableAction = false;

            siegeAttackButtonScript.coolTimeMask.fillAmount = 1.0f;
            siegeAttackButtonScript.coolTimeMask.DOFillAmount(0f, actionDelayTime).OnComplete(() =>
                {
                    siegeAttackButtonScript.availableView.SetTrigger("White");
                });
            yield return new WaitForSeconds(actionDelayTime);
            if (action != siegeActionCount) yield break;
            NormalActionButtonActivate(false);
            isAvailableAction = true;
        }

        /// <summary>
        /// Starts the siege attack button's own cooldown display.
        /// </summary>
        public void NormalAttackButtonUse()
        {
            siegeAttackButtonScript.CoolTimeSet();
        }


        // シージモードの攻撃パネル演出
        public void SiegeShipTouchEffectView(Vector3 hitPos, Func<Vector3, Vector3> getPos)
        {
            // getPos turns the hit point into a screen point, which is then mapped into canvas
            // space; the touch effect is placed there under the main view.
            Vector2 anchoredPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform,
                getPos(hitPos),
                mainUICamera,
                out anchoredPosition
            );

            GameObject useCardEffect = Instantiate(uiResourceManager.touchShipEffect, Vector3.zero, Quaternion.identity);
            useCardEffect.transform.SetParent(mainView.transform, false);
            useCardEffect.transform.localPosition = anchoredPosition;
        }



        /// <summary>
        /// Plays the revive sound, starts the revive button's cooldown, and blocks actions for
        /// actionDelayTime.
        /// </summary>
        public IEnumerator OnMyActionRecovery()
        {
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeRevival, false);

            isAvailableAction = false;
            recoveryButtonScript.StartCoolTime();

            yield return new WaitForSeconds(actionDelayTime);
            isAvailableAction = true;
        }

        /// <summary>
        /// Reports isAvailableAction.
        /// </summary>
        public bool IsAvableActionCheck()
        {
            return isAvailableAction;
        }

        /// <summary>
        /// Maps a card rarity to the effect trigger index: 1 to 4 give 3, 5 gives 2, 6 and 7 give
        /// 1, anything else 0. For example, rarity 6 triggers index 1.
        /// </summary>
        public int CheckUseCardEffectNumber(int realRare)
        {
            int usedCardEffectNumber = 0;
            switch (realRare)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    usedCardEffectNumber = 3;
                    break;
                case 5:
                    usedCardEffectNumber = 2;
                    break;
                case 6:
                case 7:
                    usedCardEffectNumber = 1;
                    break;
                default:
                    break;
            }
            return usedCardEffectNumber;
        }

        /// <summary>
        /// Starts a card use and reports whether it began. It refuses while a full rebuild is
        /// running, and an unknown card data id starts a full rebuild and returns false.
        /// </summary>
        public bool OnMyActionSkill(int cardDataId, bool isAuto = false)
        {
            if (deckAllRefreshAsync != null) return false;

            GvgBattleSkillCardButtonView targetCard = skillCardList.Find(x => x.CardDataId == cardDataId);
            if (targetCard == null)
            {
                DeckAllRefresh();
                return false;
            }

            StartCoroutine(OnMyActionSkillAsync(cardDataId, isAuto, targetCard));
            return true;
        }

        /// <summary>
        /// Blocks actions, plays the rarity effect on the card, and nudges the card's inner group
        /// up (5 units for automatic use, 50 for a tap) before firing its Use trigger. The other
        /// cards get the shared cooldown, the used card is replaced in its slot after 0.5 s, and
        /// actions unblock after actionDelayTime.
        /// </summary>
        public IEnumerator OnMyActionSkillAsync(int cardDataId, bool isAuto, GvgBattleSkillCardButtonView targetCard)
        {

            isAvailableAction = false;
            int usedSkillIndex = 0;

            GameObject useCardEffect = Instantiate(uiResourceManager.useCardEffect, Vector3.zero, Quaternion.identity);
            useCardEffect.transform.SetParent(targetCard.Group.transform, false);
            useCardEffect.transform.localScale = Vector3.one * 80f;
            useCardEffect.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);

            useCardEffect.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger(CheckUseCardEffectNumber(targetCard.cardRareCheck));
            useCardEffect.layer = LayerMask.NameToLayer("MainUI");


            if (isAuto)
            {
                targetCard.Group.transform.DOLocalMove(new Vector3(0f, 5f, 0f), doPunchScaleDuration).OnComplete(() => targetCard.availableAnimator.SetTrigger("Use"));
            }
            else
            {
                targetCard.Group.transform.DOLocalMove(new Vector3(0f, 50f, 0f), doPunchScaleDuration).OnComplete(() => targetCard.availableAnimator.SetTrigger("Use"));
            }

            skillCardList.Where(x => x != targetCard).ForEach(x => x.coolTime = actionDelayTime);

            // Any pending slot refresh is stopped first, as in setCardUsed.
            if (deckRefreshAsync != null) StopCoroutine(deckRefreshAsync);
            deckRefreshAsync = DeckRefreshSkill(targetCard, usedSkillIndex, cardDataId, 0.5f);
            StartCoroutine(deckRefreshAsync);

            yield return new WaitForSeconds(actionDelayTime);
            isAvailableAction = true;
        }

        /// <summary>
        /// Replaces a used card with the next undisplayed active card. After slideTime it bails out
        /// if a full rebuild has started, removes and destroys the used view, slides the rest into
        /// slots 0 to n-1, and builds the first active card that is not on screen in the next free
        /// slot. If no slot is free it re-fetches the deck and rebuilds everything.
        /// </summary>
        public IEnumerator DeckRefreshSkill(GvgBattleSkillCardButtonView useSkillCard, int iconNum, int cardDataId, float slideTime)
        {
            yield return new WaitForSeconds(slideTime);

            // A full rebuild owns skillCardList while it runs, so this refresh must not touch it.
            if (deckAllRefreshAsync != null) yield break;

            // The view leaves the list before it is destroyed, so the slot indices below count
            // only the remaining views.
            skillCardList.Remove(useSkillCard);

            // useSkillCardがMissing値だった場合
            if (useSkillCard != null && useSkillCard.gameObject != null)
            {
                // Unity's null check also covers a view that was already destroyed elsewhere.
                Destroy(useSkillCard.gameObject);
            }

            var gvgBattleCardModelItr = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);

            // With no active cards on the server the used card is just removed; the remaining
            // views keep their old positions.
            if (gvgBattleCardModelItr.Count() == 0)
            {
                yield break;
            }

            // サーバから取得してきた新しいデッキ
            if (gvgBattleCardModelItr.Count() != gvgBattleCardModelItr.Select(x => x.CardDataId).Distinct().Count())
            {
                // Duplicate card data ids in the server deck are only logged.
                Debug.Log("おんなしカード混ざっとる".WithColor("red"));
            }

            // 表示しているデッキ
            skillCardList.For((elem, i) =>
            {
                // Remaining views move to the slot matching their list index; after a card is used
                // from slot 1 of five, the views from slots 2, 3 and 4 slide to 1, 2 and 3.
                elem.transform.DOLocalMove(deckCardPosition[i].transform.localPosition, slideTime).SetEase(Ease.InQuad);
            });


            GameObject newSkillCard = null;
            // The new card is the first active model whose card data id is not on screen; if every
            // active card is already shown, nothing is added.
            GvgBattleCardModel newModel = gvgBattleCardModelItr.FirstOrDefault(x => !skillCardList.Any(y => y.CardDataId == x.CardDataId));
            if (newModel == null)
            {
                Debug.Log("新しく引いたカードはない".WithColor("red"));
                yield break;
            }

            // With five slots the new card fits only while at most four views remain. If five are
            // still listed, for example because the used view was not in the list, the deck is
            // fetched again and fully rebuilt.
            if (skillCardList.Count() > deckCardPosition.Length - 1)
            {
                // 表示カードとデッキカードの数がズレている場合、再取得と再表示
                GvgBattleApi.GetCurrentDeckData((res) =>
            {
                    DeckAllRefresh();
                },
            Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
                deckRefreshAsync = null;
                yield break;
            }

            // サーバから取得したカードを新しいカードスロットに入れる処理
            newSkillCard = Instantiate(deckCardPrefab);
            // The new view goes into the slot equal to the current count, that is the first free
            // slot, starting 50 units below it.
            newSkillCard.transform.SetParent(deckCardGroup, false);
            Vector3 basePos = deckCardPosition[skillCardList.Count()].transform.localPosition;
            newSkillCard.transform.localPosition = basePos + new Vector3(0f, -50f, 0f);
            skillCardList.Add(newSkillCard.GetComponent<GvgBattleSkillCardButtonView>());

            // Init needs the card's sprite from deckCardAssets, looked up by master id.
            skillCardList.Last().Init(newModel, deckCardAssets.Find(x => x.GetCardMstId() == newModel.CardMstId).GetCardSprite());

            skillCardList.Last().spCountView.SetSpCount(newModel.Sp, false);
            skillCardList.Last().IconSetting((int)newModel.SkillRangeType - 1, newModel.SkillRoleType - 1);
            skillCardList.Last().spCountView.SetSpCount(newModel.Sp, false);
            skillCardList.Last().baseCoolTime = actionDelayTime;

            // エラー防止
            newSkillCard.SetActive(false);
            // The new view stays hidden while the others finish sliding.
            yield return new WaitForSeconds(slideTime);

            // スコープ外で破壊された場合
            if (newSkillCard == null)
            {
                // Removing null drops list entries whose object Unity has destroyed meanwhile.
                skillCardList.Remove(null);
                yield break;
            }
            // The new card is shown only while the list fits the slots. It takes the first card's
            // current cooldown, so it joins the shared cooldown, and slides up into its slot;
            // otherwise destroyed entries are dropped and the deck is rebuilt.
            if (skillCardList.Count() > 0 && skillCardList.Count() <= deckCardPosition.Length)
            {
                newSkillCard.SetActive(true);
                skillCardList.Last().coolTime = skillCardList.First().coolTime;
                newSkillCard.transform.DOLocalMove(deckCardPosition[skillCardList.Count() - 1].transform.localPosition, doPunchScaleDuration);
                
            }
            else
            {
                skillCardList.Remove(null);
                Debug.LogWarning("<color=red>「警告2」skillCardList.CountとdeckCardPosition.Lengthは一致していない</color>");
                DeckAllRefresh();
            }

            deckRefreshAsync = null;
        }

        /// <summary>
        /// Sets the SP alert on the recovery button for the current mode. AI control always clears
        /// it. In the field mode it waits for CounterVisiblePossible, then alerts when active cards
        /// exist but none shown is usable, or, with no active cards, when SP is below the reload
        /// cost. Recovery and siege alert when SP is below the revive or attack cost; for example,
        /// SP 10 against an attack cost of 20 raises it.
        /// </summary>
        void CheckUseableCard(GvgBattleSiegeMode siegeMode)
        {
            GvgBattleGuildMemberModel player = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn();

            if (player.IsAi)
            {
                spRecoveryButon.ActiveNeedSpAlert(false);
                return;
            }

            switch (siegeMode)
            {
                case GvgBattleSiegeMode.Field:
                    if (!counterVisibleCheck) return;
                    var gvgBattleCardModelItr = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
                    if (gvgBattleCardModelItr.Count() > 0 && !isDeckReloading)
                    {
                        spRecoveryButon.ActiveNeedSpAlert(skillCardList.Count(x => x.useableCheck) <= 0, true);
                    }
                    else if (player.GvgSp < reloadDeckSp)
                    {
                        spRecoveryButon.ActiveNeedSpAlert(true);
                    }
                    else
                    {
                        spRecoveryButon.ActiveNeedSpAlert(false);
                    }
                    break;
                case GvgBattleSiegeMode.Recovery:
                    if (player.GvgSp < recoverySp)
                    {
                        spRecoveryButon.ActiveNeedSpAlert(true);
                    }
                    else
                    {
                        spRecoveryButon.ActiveNeedSpAlert(false);
                    }
                    break;
                case GvgBattleSiegeMode.Siege:
                    if (player.GvgSp < normalAttackSp)
                    {
                        spRecoveryButon.ActiveNeedSpAlert(true);
                    }
                    else
                    {
                        spRecoveryButon.ActiveNeedSpAlert(false);
                    }
                    break;
            }
        }

        /// <summary>
        /// デッキをリロードする。
        /// </summary>
        public IEnumerator DeckReloadFromServer(bool isForce = false)
        {
            // Plays the reload sound and rebuilds the deck. A forced call first waits for a
            // running full rebuild to end, so its own rebuild is not dropped by DeckAllRefresh's
            // guard.
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeDeckReload, false);
            yield return new WaitUntil(() => !isForce || deckAllRefreshAsync == null);

            DeckAllRefresh();

        }

        /// <summary>
        /// Screen direction currently shown by the touch view.
        /// </summary>
        public Alice.View.Common.Direction GetScreenDirection
        {
            get { return touchScreenButtonView.ScreenDirection; }
        }


        /// <summary>
        /// 攻撃モードに切り替えたときの攻撃リバイバルボタンの画像変更
        /// </summary>
        public void ChangeRevivalButton()
        {
            // Swaps the revive button's image to match the own guild's current siege mode.
            GvgBattleSiegeMode siegeMode = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;
            recoveryButtonScript.ButtonImageChagne(siegeMode);
        }

        /// <summary>
        /// Starts the ultimate view's affect animation and its attack effect after 0.1 s for the
        /// given art and side.
        /// </summary>
        public void UltimateArtMovieEnd(int artMstId, bool isOwn)
        {
            StartCoroutine(ultimateArtStatusView.StartAffect());
            StartCoroutine(ultimateArtStatusView.UltimateAttackEffect(0.1f, artMstId, isOwn));
        }

        #endregion


        /// <summary>
        /// Applies a non-default ultimate-art status to the ultimate view. Outside the field mode
        /// the view is parked once while the status is before InTime, and nothing else runs. In the
        /// field mode a change of status updates the animator and runs that status's step. The
        /// method then times the PrePare switch, drives the preparation counter and gauge, and
        /// applies the won buff to the cards.
        /// </summary>
        void CheckUltimateArt(GvgBattleUltimateArtValue status, GvgBattleUltimateArtInfluenceData[] data, GvgBattleSiegeMode siegeModeCheck)
        {
            GvgBattleModel gvgBattle = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();

            if (siegeModeCheck == GvgBattleSiegeMode.Field)
            {
                checkUltimateStayView = false;
                ultimateArtStatusView.CheckSiegeModeRes(true, status.status);
            }
            else
            {
                if (!checkUltimateStayView && status.status < (int)GvgBattleUltimateArtStatusType.InTime)
                {
                    checkUltimateStayView = true;
                    ultimateArtStatusView.CheckSiegeModeRes(false, status.status);
                }
                return;
            }

            if (ultimateStatusType != status.status)
            {
                // Coming straight from the default status to one past PreEffect means the early
                // steps were never shown, so the face, conditions and method ids are set up here
                // first.
                if (ultimateStatusType == (int)GvgBattleUltimateArtStatusType.DefaultIndex
                    && status.status > (int)GvgBattleUltimateArtStatusType.PreEffect) // 画面タブチェック時用
                {
                    UnityEngine.Debug.LogWarning("Reset Data");
                    // A god type of 0 keeps the current face; otherwise ultimateSummonFace[type -
                    // 1] is used, so type 2 picks element 1.
                    int faceChecker = AriesSingleton<ArtMstModelRepository>.Instance.GetGodTypeByArtId(status.artMstId);
                    if (faceChecker != 0)
                    {
                        ultimateArtStatusView.UltimateSummonChangeFace(uiResourceManager.ultimateSummonFace[faceChecker - 1]);
                    }
                    ultimateArtStatusView.InitCondition(status.artMstId, status.ultimateArtMethodMstId);
                    ultimateArtStatusView.CircleFrontButton.SetId(status.ultimateArtMethodMstId);
                    ultimateArtBuffIconOwnButton.SetId(status.ultimateArtMethodMstId);
                    ultimateArtBuffIconEnemyButton.SetId(status.ultimateArtMethodMstId);
                }

                ultimateStatusType = status.status;
                ultimateArtStatusView.AnimatorSetStatus(ultimateStatusType);

                switch ((GvgBattleUltimateArtStatusType)ultimateStatusType)
                {
                    case GvgBattleUltimateArtStatusType.PreEffect: //待機状態
                        Debug.Log("#### UltimateSummon #### まもなく始まるよ！".WithColor("lightblue"));
                        // 条件3種セット
                        if (!spModeCheck)
                        {
                            // The camera shake and the ready sound are skipped while SP recovery
                            // mode is open.
                            ExecuteEvents.Execute<IGvgBattleUiEventHandler>(
                                        BaseController.Instance.gameObject,
                                        null,
                                        (controller, edata) =>
                                        {
                                            controller.OnScreenCameraShakeWithTime(1.0f);
                                        });
                            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeUltimateArtReady, false);
                        }
                        prepareConditionViewCheck = false;
                        int faceChecker = AriesSingleton<ArtMstModelRepository>.Instance.GetGodTypeByArtId(status.artMstId);
                        if (faceChecker != 0)
                        {
                            ultimateArtStatusView.UltimateSummonChangeFace(uiResourceManager.ultimateSummonFace[faceChecker - 1]);
                        }
                        ultimateArtStatusView.InitCondition(status.artMstId, status.ultimateArtMethodMstId);
                        break;
                    case GvgBattleUltimateArtStatusType.PrePare: // 準備中状態
                        Debug.Log(("#### UltimateSummon #### Count start!").WithColor("lightblue") + gvgTime.ToString());
                        if (!spModeCheck)
                        {
                            ExecuteEvents.Execute<IGvgBattleUiEventHandler>(
                                        BaseController.Instance.gameObject,
                                        null,
                                        (controller, edata) =>
                                        {
                                            controller.OnScreenCameraShakeWithTime(1.0f);
                                        });
                        }
                        Debug.Log("GvgBattleUltimateArtStatusType ".WithColor("yellow") + status.ultimateArtMethodMstId + " " + status.artMstId);
                        ultimateArtStatusView.CircleFrontButton.SetId(status.ultimateArtMethodMstId);
                        ultimateArtBuffIconOwnButton.SetId(status.ultimateArtMethodMstId);
                        ultimateArtBuffIconEnemyButton.SetId(status.ultimateArtMethodMstId);
                        break;
                    case GvgBattleUltimateArtStatusType.WaitExec: //再生準備中
                        Debug.Log(("#### UltimateSummon #### とっちかが成功！、発動演出スタート!!!").WithColor("lightblue") + gvgTime.ToString());
                        if (!spModeCheck)
                        {
                            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeUltimateArtSuccess, false);
                        }
                        // The movie is prepared with whether the own guild is the winner.
                        ultimateArtStatusView.PrepareUltimateArtMovie(status.artMstId, ownGuildId == status.winGuildDataId);
                        break;
                    case GvgBattleUltimateArtStatusType.AttackEff: //終わり
                        Debug.Log(("#### UltimateSummon #### 演出終了、攻撃演出再生!!!").WithColor("lightblue") + gvgTime.ToString());
                        break;
                    case GvgBattleUltimateArtStatusType.InTime: //Buff中
                        Debug.Log(("#### UltimateSummon #### 神魔召喚　効果バフ発動!!!").WithColor("lightblue") + gvgTime.ToString());
                        // The winning side's buff icon is switched on and slides from its parked
                        // position to its shown position over 0.5 s.
                        if (ownGuildId == status.winGuildDataId)
                        {
                            ultimateArtBuffIconOwn.SetActive(true);
                            ultimateArtBuffIconOwn.transform.DOLocalMove(ownUltimateBuffIconPos, 0.5f).OnComplete(() =>
                            {
                                Debug.Log("Own Team Buff Start");
                            });
                        }
                        else
                        {
                            ultimateArtBuffIconEnemy.SetActive(true);
                            ultimateArtBuffIconEnemy.transform.DOLocalMove(enemyUltimateBuffIconPos, 0.5f).OnComplete(() =>
                            {
                                Debug.Log("Enemy Team Buff Start");
                            });
                        }

                        break;
                    default:
                        break;
                }
            }

            // スレッやから再度演出判定に向かない
            if (ultimateStatusType == (int)GvgBattleUltimateArtStatusType.PreEffect && !prepareConditionViewCheck)
            {
                // The animator moves to PrePare once, when the preparation start is four seconds
                // away or less. For example, a start at 12:00:10 with gvgTime at 12:00:07 leaves 3
                // s and switches.
                if ((status.startPrepareTime - gvgTime).TotalSeconds <= 4f)
                {
                    prepareConditionViewCheck = true;
                    ultimateArtStatusView.AnimatorSetStatus((int)GvgBattleUltimateArtStatusType.PrePare);
                }
            }

            if (gvgBattle.IsPrepareUltimateArt())
            {
                // While preparing, both guilds' counts are shown and the gauge shows the share of
                // preparation time left. For example, a 60-second window with 15 s left fills
                // 0.25.
                ownGuildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(ownGuildId);
                enemyGuildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(enemyGuildId);

                ultimateArtStatusView.UpdateCount(ownGuildModel.UltimateArtCount, enemyGuildModel.UltimateArtCount);

                TimeSpan totalTime = status.endPrepareTime - status.startPrepareTime;
                TimeSpan leftTime = status.endPrepareTime - gvgTime;
                ultimateArtStatusView.countingTimeGauge.fillAmount = (float)(leftTime.TotalSeconds) / (float)totalTime.TotalSeconds;

                UltimateArtMethodMstModel recordData = AriesSingleton<UltimateArtMethodMstModelRepository>.Instance.GetByUltimateArtMethodMstId(status.ultimateArtMethodMstId);
                UltimateCountUpSkillView(true, recordData);
            }
            else
            {
                UltimateCountUpSkillView(false);
            }

            // ダミー
            if (gvgBattle.IsPlayUltimateMovie())
            {

            }

            if (gvgBattle.IsPlayUltimateAttack())
            {

            }

            // Cards matching the method's elements get the buff view only while the art plays and
            // the own guild is the winner.
            if (gvgBattle.IsPlayUltimateArt() && ownGuildId == status.winGuildDataId)
            {
                UltimateArtAffectToCard(true, status.ultimateArtMethodMstId);
            }
        }

        /// <summary>
        /// Asks the controller to hide the first PopupView found under popupList; a single call
        /// closes at most one popup.
        /// </summary>
        public void ClearPopup()
        {
            var popupView = popupList.GetComponentInChildren<PopupView>();
            if (popupView == null)
            {
                return;
            }

            ExecuteEvents.Execute<BaseController>(
                        BaseController.Instance.gameObject,
                        null,
                        (controller, data) =>
                        {
                            controller.OnHidePopup(popupView, null, null);
                        });
        }

        /// <summary>
        /// Pulls battle and guild data into the header. The clock only moves forward to the model
        /// time and is left alone once EndBattleForDebug ran, and the limit and start times are
        /// always refreshed. Both guild info panels get points and combos; the own one flags a
        /// combo held by another user. The gauge shows the enemy share: 300 own and 100 enemy
        /// points tween it to 0.25 and rotate the bar 22.5 degrees, and zero points on both sides
        /// sets an even split directly.
        /// </summary>
        public void DataUpdate()
        {
            GvgBattleModel gvgBattle = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            if (!isBattleEndTimeForDebug)
            {
                gvgTime = gvgBattle.Time > gvgTime ? gvgBattle.Time : gvgTime;
            }
            gvgTimeLimit = gvgBattle.TimeLimit;
            gvgStartTime = gvgBattle.StartTime;

            ownGuildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(ownGuildId);
            enemyGuildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(enemyGuildId);
            ownGuildPoint = ownGuildModel.Point;
            enemyGuildPoint = enemyGuildModel.Point;

            ownGuildInfo.DataUpDate(ownGuildModel.Point, ownGuildModel.ComboCount, ownGuildModel.ComboCount > 0 && ownGuildModel.ComboCurrentUserId != userModel.UserId, ownGuildModel.ComboCurrentUserId);
            enemyGuildInfo.DataUpDate(enemyGuildModel.Point, enemyGuildModel.ComboCount, false, enemyGuildModel.ComboCurrentUserId);

            if (ownGuildPoint == 0 && enemyGuildPoint == 0)
            {
                enemyGaugeImage.fillAmount = 0.5f;
            }
            else
            {
                float enemyRate = (float)enemyGuildPoint / (ownGuildPoint + enemyGuildPoint);
                enemyGaugeImage.DOFillAmount(enemyRate, showBuffDuration).SetEase(Ease.InCubic);
                gaugeBar.DOLocalRotateQuaternion(Quaternion.Euler(0f, 0f, 90f * enemyRate), showBuffDuration).SetEase(Ease.InCubic);
            }
        }

        /// <summary>
        /// Moves the clock to five seconds before the limit and stops DataUpdate from pulling it
        /// back to server time, so the end event fires shortly after.
        /// </summary>
        public void EndBattleForDebug()
        {
            isBattleEndTimeForDebug = true;
            gvgTime = gvgTimeLimit.AddSeconds(-5);
        }

        /// <summary>
        /// Runs once. All action buttons are switched on or off according to the server's started
        /// flag, and isBattleStarted is set in either case.
        /// </summary>
        void CheckBattleStart()
        {
            if (isBattleStarted) return;

            if (AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent().IsGvgStarted)
            {
                AllActionButtonActivate(true);
            }
            else
            {
                AllActionButtonActivate(false);
            }
            isBattleStarted = true;
        }

        /// <summary>
        /// Updates the player's own UI from the member model and returns quietly if there is none.
        /// It sets the front-row flag on init, the sequence icon, the SP gauge and recovery button,
        /// and checks for an empty deck. Unless a menu swap is running it also lays out the menu,
        /// where a player at zero HP always gets the revival menu first.
        /// </summary>
        void MyDataUpdate(GvgBattleSiegeMode siegeMode, bool init = false)
        {
            GvgBattleGuildMemberModel player = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn(userModel);
            if (player == null)
            {
                return;
            }

            if (init)
            {
                isFront = player.IsFront();
            }

            if (siegeMode == GvgBattleSiegeMode.Field)
            {
                if (player.PartySequence == PartySequenceType.Front)
                {
                    mySequenceMarkIcon.SetBool("IconView", false);
                }
                else
                {
                    mySequenceMarkIcon.SetBool("IconView", true);
                }
            }
            else
            {
                mySequenceMarkIcon.SetBool("IconView", false);
            }

            // Fill is SP over maximum SP; 30 of 120 fills 0.25.
            mySpGauge.fillAmount = (float)player.GvgSp / player.GvgSpMax;
            mySpAmountText.text = player.GvgSp.ToString() + "/" + player.GvgSpMax.ToString();

            // The recovery button is off when SP is full or the AI is in control.
            if (player.GvgSp == player.GvgSpMax || player.IsAi)
            {
                SetSpRecoveryButton(false);
            }
            else
            {
                SetSpRecoveryButton(true);
            }

            DeckNullCheck();

            if (!modeChangeMenuResetDelay)
            {
                // At zero HP the revive button is shown in every mode, and it is activated here
                // only outside recovery mode and when SP covers the revive cost.
                if (player.Hp <= 0)
                {
                    menuSiegeRivival.SetActive(true);
                    skillButtonGroupAnimator.SetBool("Hide", true);
                    siegeAttackButtonScript.gameObject.SetActive(false);
                    recoveryButtonScript.gameObject.SetActive(true);
                    if (siegeMode != GvgBattleSiegeMode.Recovery)
                    {
                        recoveryButtonScript.Activate(player.GvgSp >= recoverySp);
                    }
                }
                else if (siegeMode == GvgBattleSiegeMode.Field)
                {
                    menuSiegeRivival.SetActive(false);
                    skillButtonGroupAnimator.SetBool("Hide", false);
                    siegeAttackButtonScript.gameObject.SetActive(false);
                    recoveryButtonScript.gameObject.SetActive(false);
                }
                else if (siegeMode == GvgBattleSiegeMode.Recovery)
                {
                    menuSiegeRivival.SetActive(true);
                    skillButtonGroupAnimator.SetBool("Hide", true);
                    siegeAttackButtonScript.gameObject.SetActive(false);
                    recoveryButtonScript.gameObject.SetActive(true);
                }
                else if (siegeMode == GvgBattleSiegeMode.Siege)
                {
                    skillButtonGroupAnimator.SetBool("Hide", true);
                    siegeAttackButtonScript.gameObject.SetActive(true);
                    recoveryButtonScript.gameObject.SetActive(false);
                }
            }
        }

        // 表示カードとデッキカードの数がズレている場合、再取得と再表示
        public void DeckAllRefresh()
        {

            // Any slot refresh is stopped and forgotten first, since the full rebuild replaces
            // every view. A second call while a rebuild runs is dropped.
            if (deckRefreshAsync != null) StopCoroutine(deckRefreshAsync);
            deckRefreshAsync = null;

            if (deckAllRefreshAsync != null)
            {
                Debug.Log("No continues DeckAllRefreshAsync".WithColor("lime"));
                return;
            }

            deckAllRefreshAsync = DeckAllRefreshAsync(0.01f, 0.1f);

            StartCoroutine(deckAllRefreshAsync);
        }

        /// <summary>
        /// Rebuilds the whole deck from the active cards, five at most. It clears the
        /// pending-reload flag, destroys every view, and either shows the supply button with its
        /// one-second cooldown when no card is active or builds one view per card at its slot
        /// index, sliding up from 50 units below with delay seconds between cards. Clearing the
        /// handle at the end reopens card use and slot refreshes.
        /// </summary>
        IEnumerator DeckAllRefreshAsync(float waitTime, float delay)
        {
            yield return new WaitForSeconds(waitTime);
            isDeckReloading = false;

            var gvgBattleCardModel = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
            if (gvgBattleCardModel.Count() > 5)
            {
                gvgBattleCardModel = gvgBattleCardModel.Take(5);
            }

            GvgBattleGuildMemberModel player = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(userModel);

            skillCardList.ForEach(x => Destroy(x.gameObject));
            skillCardList.Clear();


            if (gvgBattleCardModel.Count() == 0)
            {
                supplyCardButton.gameObject.SetActive(true);
                supplyCardButton.interactable = false;
                isSupplyCoolTime = true;
                StartCoroutine(WaitSupplyCardButton(player));
            }
            else if (gvgBattleCardModel.Count() > 5)
            {
                BaseController.Instance.OnShowPopup("卡片資訊不正確。\n將再次重新讀取。");
                GvgBattleApi.GetCurrentDeckData((res) =>
                    {
                        DeckAllRefresh();
                    },
                Alice.Controller.Common.BaseController.Instance.OnShowErrorPopup);
            }
            else
            {
                // The supply button is hidden whenever cards are shown.
                supplyCardButton.gameObject.SetActive(false);
                // サーバから取得したカードを新しいカードスロットに入れる処理
                yield return gvgBattleCardModel.ForWaitForSeconds((elem, index) =>
                {

                    // The callback builds one view for each model, with the model's index as its
                    // slot, and returns a WaitForSeconds(delay) for the extension to yield between
                    // cards.
                    Debug.Log("skillCardList ".WithColor("lightblue") + elem.CardMstId);

                    GameObject newSkillCard = Instantiate(deckCardPrefab);
                    newSkillCard.transform.SetParent(deckCardGroup, false);
                    Vector3 basePos = deckCardPosition[index].transform.localPosition;
                    newSkillCard.transform.localPosition = basePos + new Vector3(0f, -50f, 0f);
                    skillCardList.Add(newSkillCard.GetComponent<GvgBattleSkillCardButtonView>());

                    skillCardList.Last().Init(elem, deckCardAssets.Find(x => x.GetCardMstId() == elem.CardMstId).GetCardSprite());
                    skillCardList.Last().spCountView.SetSpCount(elem.Sp, false);
                    skillCardList.Last().IconSetting((int)elem.SkillRangeType - 1, elem.SkillRoleType - 1);

                    skillCardList.Last().transform.DOLocalMove(basePos, doPunchScaleDuration);
                    skillCardList.Last().baseCoolTime = actionDelayTime;
                    return new WaitForSeconds(delay);
                });
            }
            deckAllRefreshAsync = null;
        }

        /// <summary>
        /// After one second the supply button becomes interactable unless a reload is pending or
        /// the player's SP, from the model passed in, is below the reload cost.
        /// </summary>
        IEnumerator WaitSupplyCardButton(GvgBattleGuildMemberModel player)
        {
            yield return new WaitForSeconds(1f);
            isSupplyCoolTime = false;
            if (isDeckReloading || player.GvgSp < reloadDeckSp)
            {
                supplyCardButton.interactable = false;
            }
            else
            {
                supplyCardButton.interactable = true;
            }
        }

        /// <summary>
        /// Sets useCheck to true on every displayed card.
        /// </summary>
        public void LockOtherSkillUse()
        {
            skillCardList.ForEach(x => x.useCheck = true);
        }

        //デッキ（カードタブ）画面が0だったらデッキのリロードを送信するか否か
        void DeckNullCheck()
        {
            // Runs only when the server has no active card. Under AI control it schedules one
            // automatic reload once SP covers the cost. A manual player with no card views gets
            // the supply button, which stays disabled through its first-second cooldown and then
            // follows the pending-reload and SP checks; if views are still shown, the button is
            // hidden.
            var gvgBattleCardModelItr = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);

            if (gvgBattleCardModelItr.Count() > 0)
            {
                return;
            }

            GvgBattleGuildMemberModel player = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(userModel);
            if (player.IsAi)
            {
                GvgBattleGuildMemberModel playerMemberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(userModel.UserId);

                // checkReloadDeck keeps repeated snapshots from scheduling another reload while
                // one is pending.
                if (playerMemberModel.GvgSp >= reloadDeckSp && !checkReloadDeck)
                {
                    Debug.Log("auto reload deck".WithColor("cyan"));
                    checkReloadDeck = true;
                    StartCoroutine(AutoModeReloadDeck(actionDelayTime));
                }
                return;
            }

            if (skillCardList.Count == 0)
            {
                if (!supplyCardButton.gameObject.activeSelf)
                {
                    isSupplyCoolTime = true;
                    supplyCardButton.gameObject.SetActive(true);
                    supplyCardButton.interactable = false;
                    StartCoroutine(WaitSupplyCardButton(player));
                }

                if (isSupplyCoolTime) return;

                if (isDeckReloading || player.GvgSp < reloadDeckSp)
                {
                    supplyCardButton.interactable = false;
                }
                else
                {
                    supplyCardButton.interactable = true;
                }
            }
            else
            {
                supplyCardButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 自動Supply
        /// </summary>
        /// <param name="waitTime"></param>
        /// <returns></returns>
        IEnumerator AutoModeReloadDeck(float waitTime)
        {
            // Waits, then requests a deck reload. On success the deck is redrawn once any running
            // rebuild ends and the pending flag clears. On failure the current deck is fetched
            // again, and that path schedules another reload if the deck is still empty.
            yield return new WaitForSeconds(waitTime);
            GvgBattleApi.ReloadDeck(res =>
            {
                StartCoroutine(DeckReloadFromServer(true));
                checkReloadDeck = false;
            },
            e =>
            {
                AutoModeRegetCurrentDeckData();
                Debug.Log("AutoModeReloadDeck".WithColor("red"));
            });
        }

        public void AutoModeRegetCurrentDeckData()
        {
            // Fetches the current deck. An empty deck schedules a reload after the action
            // cooldown; otherwise the deck is redrawn once any running rebuild ends and the
            // pending-reload flag is cleared.
            GvgBattleApi.GetCurrentDeckData((res) =>
            {
                var gvgBattleCardModelItr = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
                if (gvgBattleCardModelItr.Count() == 0)
                {
                    StartCoroutine(AutoModeReloadDeck(actionDelayTime));
                    Debug.Log("AutoModeRegetCurrentDeckData Count() == 0".WithColor("red"));
                }
                else
                {
                    StartCoroutine(DeckReloadFromServer(true));
                    checkReloadDeck = false;
                    Debug.Log("AutoModeRegetCurrentDeckData DeckRefresh".WithColor("red"));
                }
            },
            BaseController.Instance.OnShowErrorPopup);
        }

        //リロードを押した場合、判定中の通信サイクル＝isブロッキング用
        public void DeckRefreshDelayTimeCheck()
        {
            // Marks a reload as pending; the next DeckAllRefreshAsync clears it.
            isDeckReloading = true;
        }

        /// <summary>
        /// シージ攻撃時のギルドシップの破壊演出
        /// </summary>
        public void GuildShipHpCheck()
        {
            // The destruction cut-in plays once per raised flag, centred in the main view, and the
            // flag is lowered after.
            Debug.LogWarning("ギルドシップは破壊されたのか？ " + enemyGuildShipDestroyed);
            if (enemyGuildShipDestroyed)
            {
                //ギルドシップ破壊演出のため
                GameObject successCutin = GameObject.Instantiate(uiResourceManager.guildShipDestroySuccessCutin);
                successCutin.transform.SetParent(mainView, false);
                successCutin.transform.localPosition = Vector3.zero;
                successCutin.transform.localScale = Vector3.one;
                enemyGuildShipDestroyed = false;
            }
        }

        //シージ時のダメージ表示に使われる
        public void ShowSiegeDamage(int attackDamage, bool isMyCharacter)
        {
            // Passes the damage to the siege view with fixed extra arguments 0 and 2f.
            gvgSiegeModeUiView.ShowDamage(attackDamage, 0, 2f, isMyCharacter);
        }

        /// <summary>
        /// ギルドチャットビュー
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="val"></param>
        public void ViewChatTextInTextLine(int userID, string val)
        {
            // Destroyed line views are pruned and the rest reset. For the own-guild member with
            // this id, the container for the current mode is cleared and every container gets a
            // new line of name and message. Messages of 20 or more characters become their first
            // 19 characters plus two dots; repeating that on the second container leaves the text
            // unchanged. No matching member shows nothing.
            gvgBattleChatTextShow.RemoveAll(x => x == null);
            gvgBattleChatTextShow.ForEach(x => x.AnimatorClear());

            AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(ownGuildId)
                                                                                .Where(x => x.UserId == userID)
                                                                                .ForEach(x =>
            {
                if (spModeCheck == true)
                {
                    if (chatTextScrollPos[0].childCount > 0)
                    {
                        foreach (Transform child in chatTextScrollPos[0].transform)
                        {
                            Destroy(child.gameObject);
                        }
                    }
                }
                else
                {
                    if (chatTextScrollPos[1].childCount > 0)
                    {
                        foreach (Transform child in chatTextScrollPos[1].transform)
                        {
                            Destroy(child.gameObject);
                        }
                    }
                }
                foreach (Transform chatTextScr in chatTextScrollPos)
                {
                    GameObject chatText = Instantiate(uiResourceManager.chatTextScroll);
                    gvgBattleChatTextShow.Add(chatText.GetComponent<GvgBattleChatTextShow>());
                    chatText.transform.SetParent(chatTextScr, false);
                    chatText.transform.localPosition = Vector3.zero;
                    if (val.Length >= 20)
                    {
                        val = val.Substring(0, 19) + "..";
                    }
                    gvgBattleChatTextShow.LastOrDefault().SetText(x.Name + ":" + val);
                }
            });
        }
        /// <summary>
        /// Sets skill cards and the normal attack button together.
        /// </summary>
        void AllActionButtonActivate(bool active)
        {
            SkillActionButtonActivate(active);
            NormalActionButtonActivate(active);
        }

        /// <summary>
        /// Writes useCheck on every displayed card.
        /// </summary>
        void SkillActionButtonActivate(bool active)
        {
            for (int skillCardnum = 0; skillCardnum < skillCardList.Count; skillCardnum++)
                skillCardList[skillCardnum].useCheck = active;
        }

        /// <summary>
        /// Does nothing while a menu swap is running.
        /// </summary>
        void NormalActionButtonActivate(bool active)
        {
            if (!modeChangeMenuResetDelay)
                siegeAttackButtonScript.useCheck = active;
        }

        /// <summary>
        /// Shows or hides both auto-play masks, toggles the menu's auto button, and fetches the
        /// deck again.
        /// </summary>
        public void AutoModeButtonActivate(bool active)
        {
            automodeMaskVisible = active;
            autoModeMaskSkill.SetActive(active);
            autoModeMaskMenu.SetActive(active);
            autoPlayButtonBaseMenu.toggle(active);
            AutoModeRegetCurrentDeckData();
        }

        void PlayArtPrepare()
        {
        }

        /// <summary>
        /// 結果処理（タブ廃止）
        /// </summary>
        public void ResultEffectView()
        {
            // Shows the result from fresh guild points: a higher own score wins, a lower one
            // loses, and equal points are a draw. Before that it closes one popup, leaves SP
            // recovery mode with isEnd set, and locks the art list. The result mask appears at
            // once and can be tapped after 3.5 s.
            ownGuildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(ownGuildId);
            enemyGuildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(enemyGuildId);
            ownGuildPoint = ownGuildModel.Point;
            enemyGuildPoint = enemyGuildModel.Point;

            ClearPopup();
            SpRecoveryMode(false, true);

            artListViewGroup.isEnd = true;

            if (ownGuildPoint > enemyGuildPoint)
            {
                resultWin.gameObject.SetActive(true);
                Alice.Manager.Se.SeManager.PlayGvgVictorySe();
            }
            else if (ownGuildPoint < enemyGuildPoint)
            {
                resultLose.gameObject.SetActive(true);
                RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeBattleLose, false);
            }
            else
            {
                resultDraw.gameObject.SetActive(true);
            }

            resultBackgroundMask.gameObject.SetActive(true);
            StartCoroutine(ActivateResultButton());
        }

        /// <summary>
        /// Makes the result mask's button interactable after 3.5 seconds.
        /// </summary>
        IEnumerator ActivateResultButton()
        {
            yield return new WaitForSeconds(3.5f);
            resultBackgroundMask.GetComponent<Button>().interactable = true;
        }

        /// <summary>
        /// Passes the battle history response to the log window.
        /// </summary>
        public void BattleLogInit(GvgBattleGetBattleHistoryRes data)
        {
            battleLogWindow.Init(data);
        }

        /// <summary>
        /// Shows a skill name popup with a frame chosen by rarity: 1 to 3 use frame 1, 4 frame 2, 5
        /// frame 3, 6 and 7 frame 4, and any other value frame 0, so skillNameViewFrame needs five
        /// entries. For example, rarity 4 gets frame 2.
        /// </summary>
        public void SkillNameView(int rare, string skillName)
        {
            GameObject skillNameView = Instantiate(uiResourceManager.skillNameViewPopup);
            skillNameView.transform.SetParent(mainView, false);
            SkillNamePopup skillNamePopup = skillNameView.GetComponent<SkillNamePopup>();
            skillNamePopup.SetName(skillName);

            int rareNum = 0;

            switch (rare)
            {
                case 1:
                case 2:
                case 3:
                    rareNum = 1;
                    break;
                case 4:
                    rareNum = 2;
                    break;
                case 5:
                    rareNum = 3;
                    break;
                case 6:
                case 7:
                    rareNum = 4;
                    break;
                default:
                    rareNum = 0;
                    break;
            }

            skillNamePopup.SetImage(uiResourceManager.skillNameViewFrame[rareNum]);
        }

        public void SpRecoveryGetSp(string val, float typeSize, GameObject target, Func<GameObject, Vector3> getPos)
        {
            // Spawns an SP gain label at the target's canvas position, scaled by typeSize, and
            // keeps it on the target each frame; any size above 1 colours the text red.
            GameObject getSpView = GameObject.Instantiate(spRecoveryModeGetTextPrefab);
            getSpView.transform.SetParent(getSpViewContainer, false);
            getSpView.transform.localScale = Vector3.one * typeSize;
            Vector2 anchoredPosition = Vector2.zero;

            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform,
                getPos(target),
                mainUICamera,
                out anchoredPosition
            );
            getSpView.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;

            StartCoroutine(FollowTarget(getSpView.GetComponent<RectTransform>(), target, getPos));

            if (typeSize > 1f)
            {
                getSpView.GetComponentInChildren<Text>().color = Color.red;
            }

            getSpView.GetComponentInChildren<Text>().text = val;
        }


        //ギルドバトルチャット表示用
        public void ViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target, Func<GameObject, Vector3> getPos)
        {
            // Converts the target's screen point into canvas space once for placement, and
            // FollowTarget keeps the bubble on the target afterwards. Stamps stay at scale zero
            // until their sprite loads, text bubbles pop in from zero over 0.2 s, and other chat
            // types show nothing.
            Vector2 anchoredPosition = Vector2.zero;

            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform,
                getPos(target),
                mainUICamera,
                out anchoredPosition
            );

            switch (type)
            {
                case ((int)ChatType.StampChat):
                    GameObject vewStamp = GameObject.Instantiate(chatStampViewPrefab);
                    vewStamp.transform.SetParent(mainView, false);
                    vewStamp.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
                    vewStamp.transform.localScale = Vector3.zero;

                    StartCoroutine(AriesSingleton<ChatAssetLoader>.Instance.LoadStampSprite(stampModel, (x) =>
                    {
                        vewStamp.GetComponentInChildren<Image>().sprite = x;
                        vewStamp.transform.localScale = Vector3.one;
                    }));

                    StartCoroutine(FollowTarget(vewStamp.GetComponent<RectTransform>(), target, getPos));
                    break;
                case ((int)ChatType.TextChat):
                case ((int)ChatType.MultiTextChat):

                    GameObject vewText = GameObject.Instantiate(chatTextViewPrefab);
                    vewText.transform.SetParent(mainView, false);
                    vewText.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
                    vewText.transform.localScale = Vector3.zero;

                    vewText.GetComponentInChildren<Text>().text = val;
                    vewText.transform.DOScale(Vector3.one, doPunchScaleDuration).SetEase(Ease.InQuad);

                    StartCoroutine(FollowTarget(vewText.GetComponent<RectTransform>(), target, getPos));
                    break;
            }
        }

        /// <summary>
        /// Re-projects the target each frame until either the label or the target is destroyed,
        /// which Unity reports as null.
        /// </summary>
        IEnumerator FollowTarget(RectTransform rectTrans, GameObject target, Func<GameObject, Vector3> getPos)
        {
            while (rectTrans != null && target != null)
            {
                Vector2 anchoredPosition = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform,
                getPos(target),
                mainUICamera,
                out anchoredPosition
            );
                rectTrans.anchoredPosition = anchoredPosition;
                yield return null;
            }
            yield break;
        }

        /// <summary>
        /// Sprite of an art card by master id; an id missing from deckArtCardAssets throws.
        /// </summary>
        public Sprite GetDeckArtAsset(int cardMstId)
        {

            return deckArtCardAssets.Find(x => x.GetCardMstId() == cardMstId).GetCardSprite();
        }

        /// <summary>
        /// Spawns a floating value for an action on a character. The prefab depends on the action
        /// type and on whether the target is the user's own character on the own side. Damage and
        /// recovery use ActionValueMove; the four buff flags use BuffSpriteMove with codes 3 to 6,
        /// which it shifts to sprite indexes 0 to 3.
        /// </summary>
        public void ViewCharacterActionValue(int damage, ActionFlag actionflag, float typeSize, GameObject target, Func<GameObject, Vector3> getPos, bool isOwns, bool isMyCharacter)
        {
            Vector2 anchoredPosition = Vector2.zero;

            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform,
                getPos(target),
                mainUICamera,
                out anchoredPosition
            );
            bool isMyPlayer = isOwns && isMyCharacter;
            // The field is reset first, so an unsupported flag leaves it null and returns, and
            // SetBattleModeField does not wait on an old object.
            uiTemporalObj = null;
            switch (actionflag)
            {
                case ActionFlag.Damage:
                    uiTemporalObj = Instantiate(!isMyPlayer ? uiResourceManager.ActionValueViewNormal : uiResourceManager.ActionValueViewMyCharacterNormal); break;
                case ActionFlag.Recovery:
                    uiTemporalObj = Instantiate(!isMyPlayer ? uiResourceManager.ActionValueViewHeal : uiResourceManager.ActionValueViewMyCharacterHeal); break;
                case ActionFlag.AttackBuff:
                case ActionFlag.DefenceBuff:
                case ActionFlag.MagicAttackBuff:
                case ActionFlag.MagicDefenceBuff:
                    uiTemporalObj = Instantiate(!isMyPlayer ? uiResourceManager.buffAndDebuff : uiResourceManager.buffAndDebuffMyCharacter); break;
            }

            if (uiTemporalObj == null) return;

            uiTemporalObj.transform.SetParent(mainView, false);
            uiTemporalObj.transform.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
            // Own values requested at size 2 are shown at 1.5; every other case uses typeSize.
            uiTemporalObj.transform.localScale = Vector3.one * (isMyPlayer && typeSize == 2.0f ? 1.5f : typeSize);

            ActionValueFallowTarget actionValueFallowTarget = uiTemporalObj.GetComponent<ActionValueFallowTarget>();

            actionValueFallowTarget.Init(isOwns, mainCanvasRectTransform, target, mainUICamera, getTargetPositionAtFrontCamera, damage.ToString());

            switch (actionflag)
            {
                case ActionFlag.Damage:
                    ActionValueMove(actionValueFallowTarget, false, isMyPlayer);
                    break;
                case ActionFlag.Recovery:
                    ActionValueMove(actionValueFallowTarget, false, isMyPlayer);
                    break;
                case ActionFlag.AttackBuff:
                    BuffSpriteMove(actionValueFallowTarget, 3, damage, isMyPlayer);
                    break;
                case ActionFlag.DefenceBuff:
                    BuffSpriteMove(actionValueFallowTarget, 4, damage, isMyPlayer);
                    break;
                case ActionFlag.MagicAttackBuff:
                    BuffSpriteMove(actionValueFallowTarget, 5, damage, isMyPlayer);
                    break;
                case ActionFlag.MagicDefenceBuff:
                    BuffSpriteMove(actionValueFallowTarget, 6, damage, isMyPlayer);
                    break;
            }
        }

        /// <summary>
        /// Punches the value's scale, then moves its text up 20 units and fades it out, destroying
        /// the object when the fade completes. On the user's own character the fade takes 1.2 s
        /// after 1.8 s and the punch 0.6 s; otherwise 0.4 s after 0.6 s with a 0.2 s punch.
        /// haveProperty also fades the image.
        /// </summary>
        void ActionValueMove(ActionValueFallowTarget actionValueFallowTarget, bool haveProperty, bool isMyCharacter)
        {
            float scale = (isMyCharacter) ? 1.2f : showDamageDuration;
            float scaleDelay = (isMyCharacter) ? showDamageDelay * 3f : showDamageDelay;
            float bounce = (isMyCharacter) ? 0.6f : doPunchScaleDuration;
            if (haveProperty)
            {
                actionValueFallowTarget.ActionValueImage.DOFade(0f, scale).SetDelay(scaleDelay);
            }
            actionValueFallowTarget.transform.DOPunchScale(Vector3.one, bounce, doPunchScaleVibrate, doPunchScaleElasticy).SetEase(Ease.InOutElastic);
            actionValueFallowTarget.ActionValueText.transform.DOLocalMoveY(actionValueFallowTarget.ActionValueText.transform.localPosition.y + 20f, scale).SetDelay(scaleDelay);
            actionValueFallowTarget.ActionValueText.DOFade(0f, scale).SetDelay(scaleDelay).OnComplete(() => Destroy(actionValueFallowTarget.gameObject));
        }

        /// <summary>
        /// A positive value shows the buff sprite, a negative one the debuff sprite, and zero the
        /// no-effect sprite, at index type minus 3. The icon fades in over 0.3 s, fades out over
        /// 0.4 s starting at 1.0 s, and is then destroyed.
        /// </summary>
        void BuffSpriteMove(ActionValueFallowTarget actionValueFallowTarget, int type, int value, bool isMyCharacter)
        {
            if (value > 0)
            {
                actionValueFallowTarget.GetComponent<BattleBuffView>().SetBuffSprite(type - 3);
            }
            else if (value < 0)
            {
                actionValueFallowTarget.GetComponent<BattleBuffView>().SetDebuffSprite(type - 3);
            }
            else
            {
                actionValueFallowTarget.GetComponent<BattleBuffView>().SetNoAffectSprite();
            }

            Image faceSprite = actionValueFallowTarget.ActionValueImage;

            faceSprite.DOFade(1f, showBuffDuration);
            faceSprite.DOFade(0f, showDamageDuration).SetDelay(showBuffDelay).OnComplete(() => Destroy(actionValueFallowTarget.gameObject));
        }

        /// <summary>
        /// Opens the skill detail view under the popup canvas for a skill id.
        /// </summary>
        public void SkillDetailInit(int skillMstId)
        {
            GameObject battleSkillDetail = Instantiate(uiResourceManager.battleSkillDetailView);
            battleSkillDetail.transform.SetParent(popupCanvas.transform, false);
            battleSkillDetail.GetComponent<BattleSkillDetailView>().Init(skillMstId);
        }

        //デバッグ用　UiカメラOnOff
        public void UiCameraOffForDebug()
        {
            // Flips the UI camera's active state on each call.
            mainUICamera.gameObject.SetActive(!mainUICamera.gameObject.activeSelf);
        }

        //アートの説明表示画面メソッド
        public void OnArtPopupClose() {
            // Closes the art list popup.
            artListViewGroup.ClosePopup();
        }


        /// <summary>
        /// Every interval seconds, asks each live, active status view to re-sync its animation,
        /// then starts a fresh copy of itself. The loop therefore runs as long as this manager runs
        /// coroutines, 3.5 s apart when started from OnPlay.
        /// </summary>
        IEnumerator SynchronizeStatusAnimationCoroutine(float interval)
        {
            yield return new WaitForSeconds(interval);

            characterStatusList.Where(view => view != null && view.gameObject.activeSelf)
                               .ForEach(view => view.CheckStatusAnimationSynchronization());

            StartCoroutine(SynchronizeStatusAnimationCoroutine(interval));

            yield break;
        }
    }
}
