/*
 * Runs the on-screen layer of a quest battle. It creates status panels for allies and enemies and
 * moves them over their characters every frame, counts down the battle clock, and shows wave, SP,
 * combo and treasure counts. It also keeps the hand of up to five skill cards, plays stage
 * directions, boss dialogue, summon cut-ins, and floating damage, heal, buff and chat markers.
 * Card and member data come from repository singletons that the battle API fills. The hand is
 * either rebuilt by an all-refresh coroutine or patched by a single-card coroutine, and two fields
 * let each path stop or refuse the other. Awake hands this instance to the controller. The deck
 * sprite loaders must finish before any card is laid out, because each card looks up its sprite in
 * the loaded asset list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Alice.View.QuestBattle;
using Alice.Controller.Common;
using UnityEngine.UI;
using Aries.Common;
using Alice.EventHandler.QuestBattle;
using Alice.Model.QuestBattle;
using Alice.Config.Battle;
using Alice.Net.Http.QuestBattle;
using Alice.View.Common;
using Alice.Config.QuestBattle;
using Alice.Model.Character;
using SPFX;
using Alice.Data.QuestBattle;
using Alice.View.Character;
using Alice.Net.Socket.QuestBattle.Response;
using RenvaNix.Core.Extension;
using Alice.Manager.Common;
using Alice.Manager.Voice;
using Alice.View.Chat;
using Alice.Model.Chat;
using Alice.AssetBundle.Card;
using Alice.AssetBundle.Character;
using Alice.AssetBundle.Chat;
using Alice.Model.Card;
using Alice.Model.Art;
using Alice.Model.User;
using DG.Tweening;
using Random = UnityEngine.Random;
using UnityEngine.EventSystems;
using Alice.View.Quest;
using Gallanex.View.Common;
using RenvaNix.Core.Common;

namespace Alice.Manager.QuestBattle
{
    public class QuestBattleUiManager : MonoBehaviour
    {
        /// <summary>
        /// 画面上部のWAVE（敵の残り数）の表示
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text waveNumView;

        /// <summary>
        /// 残り時間の表示
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text limitTime;

        /// <summary>
        /// キャラクターやエネミーのステータスUIの配置先
        /// </summary>
        [SerializeField] private Transform statusUiRoot;

        /// <summary>
        /// プレイヤーキャラクターのステータスUIのプレハブ
        /// </summary>
        [SerializeField] private GameObject characterStatusPartsPrefab;

        /// <summary>
        /// エネミーステータスUIのプレハブ
        /// </summary>
        [SerializeField] private GameObject enemyStatusPartsPrefab;

        /// <summary>
        /// ボスエネミーステータスUIのプレハブ
        /// </summary>
        [SerializeField] private GameObject bossStatusPartsPrefab;

        /// <summary>
        /// スキルカード全体のカードデッキ
        /// </summary>
        [SerializeField] private Transform deckCardGroup;

        /// <summary>
        /// スキルカードのプレハブ
        /// </summary>
        [SerializeField] private GameObject deckCardPrefab;

        /// <summary>
        /// カードデッキの配置先
        /// </summary>
        [SerializeField] private Transform[] deckCardPosition;
        /// <summary>
        /// Art list panel. Awake hands it this manager, and later calls refresh it, close its popup
        /// and toggle its ArtBlock object.
        /// </summary>
        [SerializeField] private QuestBattleArtListView artListViewGroup;

        /// <summary>
        /// Source of the prefabs and sprite tables that the popup, dialogue, floating-value and
        /// effect methods instantiate. Its storyTalk array is indexed 0 for the left speaker layout
        /// and 1 for the right one.
        /// </summary>
        [SerializeField] private QuestBattleUiResourceManager uiResourceManager;

        /// <summary>
        /// Canvas whose local space receives every screen-to-canvas conversion, done with
        /// mainUICamera. Every follow-the-character element therefore writes anchoredPosition
        /// relative to this rect.
        /// </summary>
        [SerializeField] private RectTransform mainCanvas;
        /// <summary>
        /// Parent for short-lived overlays: skill names, dialogue bubbles, floating numbers, chat
        /// bubbles and join markers.
        /// </summary>
        [SerializeField] private Transform mainViewContainer;
        /// <summary>
        /// Searched by ClearPopup for a PopupView in its children.
        /// </summary>
        [SerializeField] private GameObject popupParts;

        [SerializeField] private GameObject popupCanvas;
        /// <summary>
        /// Timer for an active art. It is initialised with the user model in Init and disabled or
        /// ended by UpdateArt and the battle-end lockout.
        /// </summary>
        [SerializeField] private BattleArtTimerView ownArtTimer;
        [SerializeField] private GameObject chatStampViewPrefab;
        [SerializeField] private GameObject chatTextViewPrefab;
        [SerializeField] private BattleChatTopView battleChatTop;
        public bool userDiePopupActive = false;
        public bool userAlreadyDie = false;
        /// <summary>
        /// Last combo count shown. The "Up" animation and the attacker name popup fire only when an
        /// incoming count differs from it.
        /// </summary>
        private int comboSave;
        [SerializeField] private GameObject sceneCutinRoot;
        [SerializeField] private QuestBattleAiModeChangeButtonView autoPlayButton;
        /// <summary>
        /// Overlay that covers the attack menu while AI mode is on. It is hidden by setting the
        /// Animator's "End" flag and then deactivating it a second later.
        /// </summary>
        [SerializeField] GameObject aiModeDisableAttackMenu;
        [SerializeField] private QuestBattleRewardListView rewardView;
        [SerializeField] private Camera mainUICamera;
        /// <summary>
        /// Object that ControllBlock switches on and off.
        /// </summary>
        [SerializeField] private GameObject controllBlock;
        [SerializeField] private Image mySpGauge;
        [SerializeField] private Text mySpAmountText;
        /// <summary>
        /// Reload button shown only when no active card is left. Its label is set from ReloadDeckSp
        /// in Init.
        /// </summary>
        [SerializeField] private GameObject supplyCardButton;
        [SerializeField] private GameObject comboContainer;
        [SerializeField] private Text comboCountText;
        /// <summary>
        /// Combo chance marker, shown only while the combo count is positive and the chance flag is
        /// set.
        /// </summary>
        [SerializeField] private GameObject comboChance;
        /// <summary>
        /// Plays the start, wave, boss, clear, game-over and time-over directions. Each takes a
        /// completion callback that the Play* coroutines wait on.
        /// </summary>
        [SerializeField] private QuestBattleDirectionContainerView directionContainerView;
        [SerializeField] private Image popupMask;
        [SerializeField] private QuestBattleTapControllButtonView closeSkillTab;
        [SerializeField] private QuestBattleTapControllButtonView closeArtTab;
        [SerializeField] private QuestBattleMenuHomeButtonView menuHomeButton;

        /// <summary>
        /// Resolved in Awake. AddDeckCard reads SkillAttackActionDuration from it to size each new
        /// card's cool-down.
        /// </summary>
        protected IQuestBattleConfig questBattleConfig;
        /// <summary>
        /// Holds the floating value object built by the latest ViewCharacterActionValue call. It is
        /// reset to null at the start of each call, so an unhandled action flag leaves it null and
        /// the method returns early.
        /// </summary>
        private GameObject uiTemporalObj;
        /// <summary>
        /// Stays false until the first TimeUpdate. Until then UpdateTimer neither writes the clock
        /// text nor reports a time-over.
        /// </summary>
        private bool isTimerStart = false;

        /// <summary>
        /// Starts at 100 days so that the first TimeUpdate's smaller-of comparison takes the
        /// reported value. For example, a first report of 120 s is below 100 days, so 120 s is
        /// stored. LateUpdate then subtracts each frame's delta.
        /// </summary>
        private TimeSpan localRemainTime = TimeSpan.FromDays(100);

        /// <summary>
        /// Every status panel this manager creates, allies and enemies alike, in creation order.
        /// InitCharacterStatus indexes into it by that order.
        /// </summary>
        private List<QuestCharacterStatusUiView> characterStatusList = new List<QuestCharacterStatusUiView>();
        /// <summary>
        /// Cards in the hand in slot order: the card at index i is moved to deckCardPosition[i].
        /// Removing a card shifts the later ones down and re-slides them.
        /// </summary>
        public List<QuestBattleSkillCardButtonView> skillCardList = new List<QuestBattleSkillCardButtonView>();

        /// <summary>
        /// SP the player must hold for the reload button to become interactable, and for an
        /// AI-controlled player to trigger the automatic reload.
        /// </summary>
        private int ReloadDeckSp;

        /// <summary>
        /// Running treasure counts shown by rewardView. They start from the quest model in Init and
        /// are replaced by SetRewardCount or incremented by UpdateReward.
        /// </summary>
        private int rewardGold = 0;
        private int rewardSilver = 0;
        private int rewardBronze = 0;

        /// <summary>
        /// Largest hand shown. Active cards beyond this count are cut with Take before layout.
        /// </summary>
        private const int deckCardMax = 5;
        /// <summary>
        /// Set while an automatic reload is waiting or its request is pending. It keeps UpdateDeck
        /// from starting a second one, and is cleared by the API's success or error callback.
        /// </summary>
        private bool checkReloadDeck;

        /// <summary>
        /// The card lifted by playUseCard. A value of 0 means no card is lifted, and backCard
        /// returns immediately in that case.
        /// </summary>
        private int lastUseCardMstId = 0;
        private int lastUseCardDtaId = 0;

        /// <summary>
        /// Sprites for deck cards keyed by card master id, filled by DeckCardAssetLoad.
        /// deckArtCardAssets holds the same for art cards, filled by DeckArtAssetLoad.
        /// </summary>
        List<DeckCardAsset> deckCardAssets = new List<DeckCardAsset>();
        List<DeckCardAsset> deckArtCardAssets = new List<DeckCardAsset>();

        /// <summary>
        /// Maps a world object to the screen point fed to the canvas conversion. SetUiPosition
        /// calls it on the first frame, so it must be set before any status panel is created.
        /// </summary>
        private Func<GameObject, Vector3> getTargetPositionAtFrontCamera;

        /// <summary>
        /// Dialogue lines queued for boss story playback. conversationIconSprite gets an entry only
        /// for lines whose thumbnail name is found in the sprite dictionary passed in.
        /// </summary>
        private List<QuestBossStoryMstModel> talkData = new List<QuestBossStoryMstModel>();
        private List<Sprite> conversationIconSprite = new List<Sprite>();
        public bool isPopupCheck = false;

        private const float PlayArtDirectionDelayTime = 3.0f;
        private const float showDamageDuration = 0.4f;
        private const float showRecoveryDuration = 0.6f;
        private const float showBuffDuration = 0.3f;
        private const float showDamageDelay = 0.6f;
        private const float showRecoveryDelay = 0.8f;
        private const float showBuffDelay = 1.0f;
        private const float showDamageDomoveYposition = 60.0f;
        private const float showRecoveryDomoveYposition = 30.0f;
        private const float showBuffDomoveYposition = 30.0f;
        /// <summary>
        /// DOTween punch-scale settings: duration in seconds, vibrato and elasticity. The duration
        /// is also used for deck slides, card lifts and chat bubble scale-in.
        /// </summary>
        private const float doPunchScaleDuration = 0.2f;
        private const int doPunchScaleVibrate = 3;
        private const int doPunchScaleElasticy = 1;

        /// <summary>
        /// Running single-card refresh, or null. It is stopped and replaced when a newer card use
        /// arrives, and stopped when the whole hand is rebuilt.
        /// </summary>
        IEnumerator deckRefreshAsync;
        /// <summary>
        /// Running whole-hand rebuild, or null. While it is non-null, further rebuild requests are
        /// dropped and card-use refreshes are refused. It is cleared at the end of the rebuild.
        /// </summary>
        IEnumerator deckAllRefreshAsync;

        /// <summary>
        /// Set when this manager shows the AI overlay. An off request hides the overlay only while
        /// this is true.
        /// </summary>
        public bool automodeMaskVisible;

        /// <summary>
        /// While true, CardCoolTimeEffect leaves card overlays untouched.
        /// </summary>
        bool artTapClicked = false;

        /// <summary>
        /// conversationCount is the total number of queued lines, conversationNowViewNum is the
        /// next line to show, and storyViewTime is the seconds still left on the current line.
        /// </summary>
        private int conversationCount = 0;
        private int conversationNowViewNum = 0;
        private float storyViewTime = 0;
        /// <summary>
        /// The bubble currently on screen. It is reused when the next line has the same icon and
        /// side.
        /// </summary>
        private GameObject createdStoryPopup = null;
        /// <summary>
        /// Running dialogue coroutine, or null. ConversationViewStart starts a new one only when
        /// this is null.
        /// </summary>
        private IEnumerator ConversationPlay = null;
        private bool artViewCheck = false;

        [SerializeField] private Transform cutinSummonContainer;
        [SerializeField] private GameObject cutinSummon;
        [SerializeField] private GameObject cutinSummonClear;
        [SerializeField] private Transform lastComboUserNamePos;
        [SerializeField] private GameObject lastComboUserName;

        [SerializeField] private GameObject FooterMask;

        /// <summary>
        /// Stored in Init. UpdateArt compares its UserId with an art's initiator.
        /// </summary>
        UserModel userModel;
        public Transform CutinSummonContainer
        { get { return cutinSummonContainer; } }
        public BattleChatTopView BattleChatTop
        { get { return battleChatTop; } }

        #region unity functions

        /// <summary>
        /// Sends this instance to the controller's UI handler before anything else runs, so the
        /// controller can hold a reference from the start. It then resolves the battle config and
        /// initialises the art list with this manager.
        /// </summary>
        private void Awake()
        {
            ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null, (a, b) => a.OnSendInstance(this));
            questBattleConfig = DefaultContainer.Resolve<IQuestBattleConfig>();
            artListViewGroup.Init(this);
        }

        // Use this for initialization
        private void Start()
        {
            // Only one touch is processed at a time during battle.
            Input.multiTouchEnabled = false;
            // The combo display stays hidden until UpdateComboCount receives a positive count.
            comboContainer.SetActive(false);
        }

        public void Init(UserModel userModel)
        {
            // Starts the repeating status animation check; the first check runs 3.5 s after Init
            // and then every 3.5 s. Each call to Init starts another such chain.
            StartCoroutine(SynchronizeStatusAnimationCoroutine(3.5f));
            this.userModel = userModel;
            ownArtTimer.Init(this, userModel);
            var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();

            // カードデッキのリロードに必要なSPの取得、UIの変更
            ReloadDeckSp = questModel.ChargeUsedSp;
            // Shows the reload cost on the reload button. For example, a ChargeUsedSp of 50 makes
            // the label "50SP".
            var cardButton = supplyCardButton.GetComponent<QuestBattleSupplyCardButton>();
            cardButton.SupplyCardButtonText.text = ReloadDeckSp + "SP";

            // カードの取得数
            rewardGold = questModel.GainGoldTreasureNum;
            rewardSilver = questModel.GainSilverTreasureNum;
            rewardBronze = questModel.GainBronzeTreasureNum;
            // 初期数の表示
            rewardView.updateRewardCount(rewardGold, rewardSilver, rewardBronze);
        }

        // Update is called once per frame
        private void Update()
        {
            // UpdateTimer reports true once the remaining time reaches zero. Nothing here clears
            // isTimerStart, so OnTimeOver is sent every frame for as long as the time stays at
            // zero.
            if (UpdateTimer())
            {
                ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null, (a, b) => a.OnTimeOver());
            }
        }

        private void LateUpdate()
        {
            // Counts down even before the first TimeUpdate and may go below zero. TimeUpdate and
            // UpdateTimer both treat any value at or below zero as zero.
            localRemainTime = localRemainTime.Add(TimeSpan.FromSeconds(-Time.deltaTime));
        }

        #endregion

        #region public interface

        /// <summary>
        /// Reports whether the popup mask image is enabled, which callers use to tell whether a
        /// popup is covering the screen.
        /// </summary>
        public bool CheckPopupMask()
        {
            return popupMask.enabled;
        }


        /// <summary>
        /// Replaces the counts outright. UpdateReward below adds to them instead, so adding 1,0,3
        /// to 2,1,0 gives 3,1,3.
        /// </summary>
        public void SetRewardCount(int rewardGold, int rewardSilver, int rewardBronze)
        {
            this.rewardGold = rewardGold;
            this.rewardSilver = rewardSilver;
            this.rewardBronze = rewardBronze;

            rewardView.updateRewardCount(rewardGold, rewardSilver, rewardBronze);
        }

        public void UpdateReward(int addGold, int addSilver, int addBronze)
        {
            rewardGold += addGold;
            rewardSilver += addSilver;
            rewardBronze += addBronze;

            // カードの取得数
            rewardView.updateRewardCount(rewardGold, rewardSilver, rewardBronze);
        }

        /// <summary>
        /// The delegate set here is used by every status panel's follow loop and passed to floating
        /// value and join-name views.
        /// </summary>
        public void SetTargetPositionAtFrontCameraDelegate(Func<GameObject, Vector3> getFunc)
        {
            getTargetPositionAtFrontCamera = getFunc;
        }

        /// <summary>
        /// メンバー情報(ステータス)の生成
        /// </summary>
        /// <param name="memberModel"></param>
        public void InstantiateCharacterStatusUi(QuestBattleMemberModel memberModel, QuestCharacterActionView characterAction, Action<QuestCharacterStatusUiView> callback)
        {
            // The panel is named after the member's rank. It is parented with worldPositionStays
            // false so that it keeps the prefab's local layout under statusUiRoot.
            var component = Instantiate(characterStatusPartsPrefab);
            component.name = "StatusPartsOwn" + memberModel.MemberRank;
            component.transform.SetParent(statusUiRoot, false);
            // HPゲージやボタンを持つUI
            var characterStatus = component.GetComponent<QuestCharacterStatusUiView>();
            // The first iteration runs immediately, so the panel is placed over the character
            // before the method returns.
            StartCoroutine(SetUiPosition(characterStatus.GetComponent<RectTransform>(), characterAction));
            characterStatusList.Add(characterStatus);

            // Only the local player's panel is marked as their own. Other allies keep the prefab's
            // default.
            if (memberModel.IsOwn())
            {
                characterStatus.isMyCharacter = true;
            }

            // Allies are initialised on the left side, and the action view keeps a back reference
            // to its panel.
            characterStatus.Init(memberModel.UserId, SideType.Lhs);
            characterAction.statusGroupManagerQuest = characterStatus;

            //オートプレイの時のメンバー表示
            if (memberModel.IsOwn() || !memberModel.IsAi || memberModel.IsAuto)
            {
                // The AI marker is hidden for the local player, for human players and for members
                // in auto mode. Only AI-driven members that are not in auto mode get it, and they
                // get it in the else branch.
                characterStatus.AiPlayerCheck(false);
            }
            else
            {
                characterStatus.AiPlayerCheck(true);
            }

            // The callback runs synchronously with the finished panel.
            callback(characterStatus);
        }

        /// <summary>
        /// 敵情報(ステータス)の生成 
        /// </summary>
        /// <param name="memberModel"></param>
        public void InstantiateEnemyStatusUi(QuestBattleMemberModel memberModel, float startSize, QuestCharacterActionView characterAction, Action<QuestCharacterStatusUiView> callback)
        {
            // Bosses use their own prefab. Both kinds are scaled by startSize. The z of -0.3
            // persists because the follow loop only writes the 2D anchoredPosition.
            var component = Instantiate(memberModel.IsBoss ? bossStatusPartsPrefab : enemyStatusPartsPrefab);
            component.name = "StatusPartsEnemy" + memberModel.MemberRank;
            component.transform.SetParent(statusUiRoot, false);
            if (memberModel.IsBoss)
            {
                component.transform.localPosition = new Vector3(1.5f, 0f, -0.3f);
                component.transform.localScale = Vector3.one * startSize;
            }
            else
            {
                component.transform.localPosition = new Vector3(0f, 0f, -0.3f);
                component.transform.localScale = Vector3.one * startSize;
            }

            // HPゲージやボタンを持つUI
            var characterStatus = component.GetComponent<QuestCharacterStatusUiView>();
            StartCoroutine(SetUiPosition(characterStatus.GetComponent<RectTransform>(), characterAction));
            characterStatusList.Add(characterStatus);

            // NPC敵設定
            characterStatus.isMyCharacter = false;
            // Enemy panels are never marked as the player's own and never show the AI marker.
            characterStatus.AiPlayerCheck(false);

            //Bossitemボタンの初期設定
            if (memberModel.IsBoss)
            {
                characterStatus.IsBoss = true;
                // A boss panel's story button setting comes from the current quest's
                // IsShowBossStory.
                var currentModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
                characterStatus.conversationViewFlag = currentModel.IsShowBossStory;

            }
            else
            {
                characterStatus.IsBoss = false;
            }

            // Enemies are initialised on the right side. Unlike allies, the action view is not
            // given a back reference here.
            characterStatus.Init(memberModel.UserId, SideType.Rhs);
            callback(characterStatus);
        }

        public void RetireMember(int userId)
        {
            // The null check skips panels that Unity has already destroyed. When the user id is
            // not found, nothing happens.
            var member = characterStatusList.Find(x => x != null && x.UserId == userId);
            if (member != null)
            {
                // A retired member's panel switches to the AI marker.
                member.AiPlayerCheck(true);
            }
        }

        public void DestroyCharacterStatus(QuestCharacterStatusUiView characterStatus)
        {
            // Only drops the panel from the list. Its GameObject is left alone, and its follow
            // loop ends by itself once the action view is destroyed.
            characterStatusList.Remove(characterStatus);
        }

        /// <summary>
        /// Re-anchors the panel over the character's status anchor once per frame. The loop ends
        /// when the action view is destroyed, because Unity's overloaded null test makes the
        /// destroyed object compare equal to null.
        /// </summary>
        private IEnumerator SetUiPosition(RectTransform characterStatusRect, QuestCharacterActionView characterAction)
        {
            while (true)
            {
                if (characterAction == null) yield break;
                var anchoredPosition = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvas, getTargetPositionAtFrontCamera(characterAction.StatusPos.gameObject), mainUICamera, out anchoredPosition);
                characterStatusRect.anchoredPosition = anchoredPosition;
                yield return null;
            }
        }

        public void InitCharacterStatus(int statusBarNum, int userId, QuestCharacterActionView characterAction, SideType sideType)
        {
            // statusBarNum is an index into characterStatusList in creation order. An index
            // outside the list throws.
            characterStatusList[statusBarNum].Init(userId, sideType);
            characterStatusList[statusBarNum].AiPlayerCheck(false);
        }

        #region 演出系

        /// <summary>
        /// Each Play* coroutine starts a direction and yields until its completion callback sets a
        /// local flag. Callers can therefore yield on them to run directions one after another.
        /// </summary>
        public IEnumerator PlayCountDownStart(int count)
        {
            bool isFinishDirection = false;
            directionContainerView.PlayQuestStart(() => isFinishDirection = true);

            yield return new WaitUntil(() => isFinishDirection);
        }

        public IEnumerator PlayGameOverStart()
        {
            bool isFinishDirection = false;
            directionContainerView.PlayGameOver(() => isFinishDirection = true);

            yield return new WaitUntil(() => isFinishDirection);
        }


        public IEnumerator PlayTimeOverStart()
        {
            bool isFinishDirection = false;
            directionContainerView.PlayTimeOver(() => isFinishDirection = true);

            yield return new WaitUntil(() => isFinishDirection);
        }

        public void ActivateMask()
        {
            FooterMask.SetActive(true);
        }

        public IEnumerator PlayWaveStart()
        {
            bool isFinishDirection = false;
            directionContainerView.PlayWaveStart(() => isFinishDirection = true);

            yield return new WaitUntil(() => isFinishDirection);
        }

        /// <summary>
        /// Plays the appearance direction for each right-side boss in turn. If statusCheck equals a
        /// boss's UserId, the whole coroutine stops at that boss, so it and every boss after it are
        /// skipped while earlier ones have already played.
        /// </summary>
        public IEnumerator PlayBossAppear(int statusCheck)
        {
            Debug.Log("The boss command is done.");
            bool isFinishDirection = false;
            foreach (var member in AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Rhs))
            {
                if (member.IsBoss)
                {
                    if (statusCheck == member.UserId)
                    {
                        // ストーリー見るボタン押して今見ている演出の場合は止める
                        yield break;
                    }
                    // The flag is reset for each boss so that the wait below covers only this
                    // boss's direction.
                    isFinishDirection = false;
                    // The zoom and the boss view events are sent before and after the direction
                    // starts. The coroutine then waits only for the direction to finish.
                    ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (a, b) => a.OnBossAppearZoomUpStart(member.UserId));
                    directionContainerView.PlayBossAppear(bossName: null, action: () => isFinishDirection = true);
                    // 演出を開始
                    ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (a, b) =>
                    {
                        a.OnBossView(member.UserId, 0.1f, 0, false);
                    });
                    yield return new WaitUntil(() => isFinishDirection);
                }
            }
        }

        public IEnumerator PlayClear()
        {
            bool isFinishDirection = false;
            directionContainerView.PlayQuestClear(() => isFinishDirection = true);

            yield return new WaitUntil(() => isFinishDirection);
        }

        #endregion

        /// <summary>
        /// Shows, on each panel that is not the player's, how many non-retired left-side members
        /// target its rank. For example, if two allies target rank 2 and one targets rank 3, the
        /// rank-2 enemy shows 2, the rank-3 enemy shows 1 and the rest show 0.
        /// </summary>
        public void ChangeMemberTarget()
        {
            // フレンドが存在した場合のみ（退場等に注意）
            if (characterStatusList.Count == 0) return;

            var ourFrontMembers = AriesSingleton<QuestBattleMemberModelRepository>.Instance
                .FindBySide(SideType.Lhs)
                .Where(m => !m.IsRetire);
            var enemyStatusUiViewsItr = characterStatusList.Where(p => !p.IsOwn);
            enemyStatusUiViewsItr.ForEach(x => x.MemberTargetMarkerShow(ourFrontMembers.Count(y => y.EnemyTargetMemberRank == x.myMemberRank)));
        }

        public void UpdateHpData(Action<QuestCharacterStatusUiView> dieCallback)
        {
            characterStatusList.ForEach(x => {
                // The side for the lookup comes from the panel's IsOwn: own panels are looked up
                // on the left, the rest on the right.
                var memberModelOwner = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserIdAndSide(x.UserId, x.IsOwn ? SideType.Lhs : SideType.Rhs);
                // AP表示
                x.UpdateHpData(memberModelOwner, dieCallback);
            });
        }

        /// <summary>
        /// ユーザー行動後の各ユーザーHP更新のコールバック処理
        /// </summary>
        /// <param name="data"></param>
        public void OnUserActUi(QuestBattleUserActRes data, Action<QuestCharacterStatusUiView> dieCallback)
        {
            // Refreshes HP for the acting user of each influence entry, not for the targets. A
            // null response, a null influence or an empty influence array throws before any view
            // is touched.
            if (data == null)
            {
                throw new NullReferenceException(string.Format("{0}.{1}(): {2}",
                    GetType().FullName, MethodBase.GetCurrentMethod().Name, "data is null."));
            }

            if (data.influence == null)
            {
                throw new NullReferenceException(string.Format("{0}.{1}(): {2}",
                    GetType().FullName, MethodBase.GetCurrentMethod().Name, "data.influence is null."));
            }

            if (data.influence.Length == 0)
            {
                throw new FormatException(string.Format("{0}.{1}(): {2}",
                    GetType().FullName, MethodBase.GetCurrentMethod().Name, "data.influence.Length is 0."));
            }

            data.influence.For((elem, index) =>
            {
                // A missing member model or an empty panel list throws. An acting user with no
                // panel is skipped silently.
                var memberModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserId(elem.actionUserId);
                if (memberModel == null)
                {
                    throw new NullReferenceException(string.Format("{0}.{1}(): {2}",
                        GetType().FullName, MethodBase.GetCurrentMethod().Name, "memberModel is null."));
                }
                if (characterStatusList == null)
                {
                    throw new NullReferenceException(string.Format("{0}.{1}(): {2}",
                        GetType().FullName, MethodBase.GetCurrentMethod().Name, "characterStatusList is null."));
                }
                if (characterStatusList.Count == 0)
                {
                    throw new FormatException(string.Format("{0}.{1}(): {2}",
                        GetType().FullName, MethodBase.GetCurrentMethod().Name, "characterStatusList.Count is 0."));
                }
                var view = characterStatusList.Find(x => x.UserId == elem.actionUserId);
                if (view == null) return;
                view.UpdateHpData(memberModel, dieCallback);
            });
        }

        public void LockUpdateHpData(IEnumerable<int> userIdItr)
        {
            // Count() enumerates the sequence once just for this check. With no ids or no panels,
            // the method only logs an error and returns.
            if (userIdItr == null || userIdItr.Count() == 0)
            {
                UnityEngine.Debug.LogError("Error:userIdItr null or Count == 0");
                return;
            }
            if (characterStatusList == null || characterStatusList.Count == 0)
            {
                UnityEngine.Debug.LogError("Error:characterStatusList null or Count == 0");
                return;
            }

            userIdItr.ForEach(x =>
            {
                var characterView = characterStatusList.Find(y => y != null && y.UserId == x);
                if (characterView != null)
                {
                    // A locked panel stops reflecting HP changes until UnlockUpdateHpData hands it
                    // the current model.
                    characterView.LockUpdateHpData();
                }
                else
                {
                    UnityEngine.Debug.LogWarning("<color=red>「警告」QuestBattleUiManagerのLockUpdateHpData：characterStatusはnull(UserId " + x + ")</color>");
                }
            });
        }
        public void UnlockUpdateHpData(IEnumerable<int> userIdItr, Action<QuestCharacterStatusUiView> dieCallback)
        {
            userIdItr.ForEach(x =>
            {
                // Ids with no panel are skipped. A found panel receives the latest member model so
                // it can catch up on HP changes made while it was locked.
                var memberModelOwner = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserId(x);

                var characterView = characterStatusList.Find(y => y != null && y.UserId == x);
                if (characterView != null)
                {
                    characterView.UnlockUpdateHpData(memberModelOwner, dieCallback);
                }
            });
        }

        IEnumerator autoMaskClear(float delay)
        {
            // Sets "End" first so the overlay's closing animation can play, then deactivates it
            // after the delay.
            aiModeDisableAttackMenu.GetComponent<Animator>().SetBool("End", true);
            yield return new WaitForSeconds(delay);
            aiModeDisableAttackMenu.SetActive(false);
        }

        public void ChangeAiMode(int aimode)
        {
            // An aimode of 1 means on; any other value means off.
            if (aimode == 1)
            {
                //ON
                if (!aiModeDisableAttackMenu.activeSelf)
                {
                    automodeMaskVisible = true;
                    aiModeDisableAttackMenu.SetActive(true);
                    autoPlayButton.toggle(true);
                }
            }
            else
            {
                //OFF
                if (aiModeDisableAttackMenu.activeSelf && automodeMaskVisible)
                {
                    automodeMaskVisible = false;
                    StartCoroutine(autoMaskClear(1f));
                    autoPlayButton.toggle(false);
                }
            }
        }

        public void SkillButtonListChange(bool set)
        {
            closeSkillTab.toggle(set);
        }

        public void TimeUpdate(TimeSpan remain)
        {
            // Once the local time has reached zero it stays at zero. Otherwise the smaller of the
            // reported and local values wins, so the clock never moves up. For example, a local
            // value of 117.5 s with a report of 118 s keeps 117.5 s.
            localRemainTime = localRemainTime <= TimeSpan.Zero ? TimeSpan.Zero : remain < localRemainTime ? remain : localRemainTime;
            isTimerStart = true;
        }

        /// <summary>
        /// 残り時間の更新を行う.
        /// </summary>
        /// <returns>true:残り時間0後の通常フローを流す. false:演出待ちなどで通常フローに入らない</returns>
        public bool UpdateTimer()
        {
            if (!isTimerStart) return false;
            // 残り時間を更新
            string text = string.Empty;
            // Minutes are right-aligned to width 2 and seconds zero-padded to 2 digits, so 65 s
            // shows as " 1:05". Only the Minutes and Seconds components are used, so hours are not
            // shown.
            var format = "{0,2}:{1:d2}";
            if (localRemainTime <= TimeSpan.Zero)
            {
                text = string.Format(format, 0, 0);
            }
            else
            {
                text = string.Format(format, localRemainTime.Minutes, localRemainTime.Seconds);
            }
            limitTime.text = text;
            // True means the time is up, which makes Update send OnTimeOver.
            return localRemainTime <= TimeSpan.Zero;
        }

        public void UpdateOwnSp(int currentSp, int maxSp)
        {
            // Float division gives the gauge fraction. For example, 30 of 120 SP fills a quarter
            // and reads "30/120".
            mySpGauge.fillAmount = (float)currentSp / maxSp;
            mySpAmountText.text = currentSp.ToString() + "/" + maxSp.ToString();
        }

        /// <summary>
        /// モノトーンスキルカードの表示を更新する.
        /// モノトーンスキルカードを表示しているときに枚数が変わったら呼ぶ.
        /// </summary>
        public void UpdateDeck(QuestBattleMemberModel ownModel, QuestBattleUserActRes systemAiAct, bool isAttacking)
        {
            // Counts the cards still active in the repository, not the views in the hand.
            var cardModels = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
            // 1枚以上持っていたらモノトーンスキルは表示しない
            if (cardModels.Count() >= 1)
            {
                supplyCardButton.SetActive(false);
                // With cards left, the reload button is hidden and the cards are re-enabled,
                // unless an attack is in progress or the player is dead.
                if (isAttacking == false && ownModel.IsDead() == false)
                {
                    AllActionButtonActivate(true);
                }
                return;
            }

            // モノトーンスキルを表示
            supplyCardButton.SetActive(true);

            // SP足りてる時
            if (ownModel.QuestSp >= ReloadDeckSp)
            {
                // The reload button is clickable only while SP covers the cost. For example, 40 SP
                // against a cost of 50 leaves it disabled.
                supplyCardButton.transform.GetComponent<Button>().interactable = true;
            }
            else
            {
                supplyCardButton.transform.GetComponent<Button>().interactable = false;
            }

            // An AI-controlled player with enough SP reloads by itself after 2 s. checkReloadDeck
            // prevents a second reload from being queued while the first is pending.
            if (ownModel.IsAi && ownModel.QuestSp >= ReloadDeckSp && !checkReloadDeck)
            {
                Debug.Log("auto reload deck");
                checkReloadDeck = true;
                StartCoroutine(AutoModeReloadDeck(2f));
            }
        }

        IEnumerator AutoModeReloadDeck(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            Debug.LogWarning("DeckReloadFromServer");
            // On success the hand is rebuilt from the new deck. The flag is cleared on both
            // success and error, so a failed reload can be retried by the next UpdateDeck.
            QuestBattleApi.ReloadDeck(res =>{
                DeckAllRefresh();
                checkReloadDeck = false;
            } ,
            e => checkReloadDeck = false
            );


        }

        public void UpdateComboCount(int currentComboCount, bool chanceCheck, int lastUserId)
        {
            // Any positive count shows the container. Zero or a negative count resets and hides
            // everything in the else branch.
            if (currentComboCount > 0)
            {
                comboContainer.SetActive(true);
                // The animation, text and attacker name are refreshed only when the count changes,
                // so repeated calls with the same count only update the chance marker.
                if (comboSave != currentComboCount)
                {
                    comboSave = currentComboCount;
                    comboContainer.GetComponent<Animator>().SetTrigger("Up");

                    //12345678 → 12,345,678
                    comboCountText.text = string.Format("{0:#,###}", currentComboCount) + "combo";

                    // The attacker's name popup appears only when the last user is found among
                    // left-side members.
                    var lastUserData = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserIdAndSide(lastUserId, SideType.Lhs);
                    if (lastUserData != null)
                    {
                        var userName = Instantiate(lastComboUserName);
                        userName.transform.SetParent(lastComboUserNamePos, false);
                        userName.transform.localPosition = Vector3.zero;
                        userName.transform.localScale = Vector3.one;
                        userName.GetComponent<EffectDel>().target.GetComponent<Text>().text = lastUserData.Name + "發動攻擊！";
                    }
                }

                if (chanceCheck)
                {
                    comboChance.SetActive(true);
                }
                else
                {
                    comboChance.SetActive(false);
                }
            }
            else
            {
                // Resetting comboSave to 0 makes the next positive count trigger the "Up"
                // animation again.
                comboSave = 0;
                comboCountText.text = " ";
                comboChance.SetActive(false);
                comboContainer.SetActive(false);
            }

        }

        public IEnumerator DeckReloadFromServer(bool isForce = false)
        {
            // Without isForce the rebuild is requested at once and is dropped if one is already
            // running. With isForce it waits until no rebuild is running, so the request is not
            // dropped.
            yield return new WaitUntil(() => !isForce || deckAllRefreshAsync == null);
            DeckAllRefresh();
        }

        public void DeckAllRefresh()
        {
            if (deckRefreshAsync != null)
            {
                // Any single-card refresh is stopped first so it cannot add a card to the hand
                // being rebuilt.
                StopCoroutine(deckRefreshAsync);
            }
			deckRefreshAsync = null;

            // While a rebuild is running, a new request is dropped rather than queued.
            if (deckAllRefreshAsync != null)
            {
                Debug.Log("No continues DeckAllRefreshAsync".WithColor("lime"));
                return;
            }
            deckAllRefreshAsync = DeckAllRefreshAsync();
            StartCoroutine(deckAllRefreshAsync);
        }

        public IEnumerator DeckAllRefreshAsync()
        {
            Debug.Log("DeckAllRefreshAsync".WithColor("lime"));
            // Card buttons stay disabled after the rebuild. They are enabled again through
            // AllActionButtonActivate(true), for example from UpdateDeck.
            AllActionButtonActivate(false);

            // At most deckCardMax active cards are laid out. Each index also picks a
            // deckCardPosition slot, so that array needs at least that many entries.
            var cardIds = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
            if (cardIds.Count() > deckCardMax)
            {
                cardIds = cardIds.Take(deckCardMax);
            }

            supplyCardButton.SetActive(false);
            // Every existing card view is destroyed before the new ones are added, and the reload
            // button is hidden.
            skillCardList.ForEach(x => Destroy(x.gameObject));
            skillCardList.Clear();

            if (cardIds.Count() > deckCardMax)
            {//カードデータが5枚以上あるので、おかしいデータの可能性が高い
                // For an oversized hand, a popup is shown and the deck is fetched again. The
                // success callback rebuilds through DeckAllRefresh instead of laying cards out
                // here.
                BaseController.Instance.OnShowPopup("卡片資訊不正確。\n將再次重新讀取。", null);
                QuestBattleApi.GetCurrentDeckData(
                  res =>
                  {
                      DeckAllRefresh();
                  },
                BaseController.Instance.OnShowErrorPopup);
            }
            else
            {
                // Each card is added at its slot and the lambda returns a 0.1 s wait, so cards
                // appear one after another.
                yield return cardIds.ForWaitForSeconds((elem, index) =>
                {
                    AddDeckCard(elem, deckCardPosition[index].transform.localPosition, 0.1f, false);
                    return new WaitForSeconds(0.1f);
                });
            }

            // Clearing the field lets the next rebuild start and lets card-use refreshes be
            // accepted again.
            deckAllRefreshAsync = null;
        }

        public IEnumerator DeckRefreshByUseNormalAttack(float actionDelayTime)
        {
            // Shows the character cool-time gauge, restarts every card's cool-down overlay for the
            // same duration, then waits out that duration so the caller can yield on it.
            ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (a, data) => a.OnViewCharacterCoolTimeGauge(actionDelayTime));

            skillCardList.ForEach(x => CardCoolTimeEffect(x, actionDelayTime));

            yield return new WaitForSeconds(actionDelayTime);
        }

        public void DoCardCoolTimeEffect(float actionDelayTime)
        {
            skillCardList.ForEach(x => CardCoolTimeEffect(x, actionDelayTime));
        }


        /// <summary>
        /// Returns false without doing anything while the hand is being rebuilt. Otherwise it stops
        /// any single-card refresh in progress and starts a new one for this card.
        /// </summary>
        public bool DeckRefreshByUseSkill(int cardDataId, float actionDelayTime, bool isAuto)
        {
            //カードデッキを全リフレッシュ中、またはモノトーンスキルカードを使用中は受け付けない
            if (deckAllRefreshAsync != null) return false;

            if (deckRefreshAsync != null)
            {
                StopCoroutine(deckRefreshAsync);
            }

            deckRefreshAsync = DeckRefreshByUseSkillAsync(cardDataId, actionDelayTime, isAuto);
            StartCoroutine(deckRefreshAsync);
            return true;
        }

        /// <summary>
        /// Same guards as DeckRefreshByUseSkill, but uses the overload without the lift and the 1 s
        /// wait.
        /// </summary>
        public bool playUsedCard(int cardDataId, float actionDelayTime)
        {
            if (deckAllRefreshAsync != null) return false;

            if (deckRefreshAsync != null)
            {
                StopCoroutine(deckRefreshAsync);
            }

            deckRefreshAsync = DeckRefreshByUseSkillAsync(cardDataId, actionDelayTime);
            StartCoroutine(deckRefreshAsync);
            return true;
        }

        public void stopUsedCard()
        {
            if (deckRefreshAsync != null)
            {
                StopCoroutine(deckRefreshAsync);
                deckRefreshAsync = null;
            }
        }

        /// <summary>
        /// Handles one used card without a lift. It triggers "Use", restarts the cool-down on every
        /// card, removes and destroys the used card at once, slides the rest into slots 0..n-1, and
        /// adds the first active card not yet in the hand. For example, using 13 from
        /// 11,12,13,14,15 leaves 11,12,14,15 in slots 0-3; if the active cards are 11,12,14,15,16,
        /// card 16 goes into slot 4.
        /// </summary>
        private IEnumerator DeckRefreshByUseSkillAsync(int cardDataId, float actionDelayTime)
        {
            ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (a, data) => a.OnViewCharacterCoolTimeGauge(actionDelayTime));

            var targetCard = skillCardList.Find(x => x.CardDataId == cardDataId);
            // The card may already be gone after a rebuild or an earlier refresh. In that case
            // only the gauge event has been sent.
            if (targetCard == null) yield break;

            //ターゲットのアニメーターの取得
            targetCard.availableAnimator.SetTrigger("Use");

            skillCardList.ForEach(x => CardCoolTimeEffect(x, actionDelayTime));

            skillCardList.Remove(targetCard);
            Destroy(targetCard.gameObject);

            // Active cards are read after the used card is removed, so the new card is whichever
            // active card no remaining view shows.
            var cardModels = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
            //デッキカードの座標を整列
            skillCardList.For((elem, index) =>
            {
                elem.transform.DOLocalMove(deckCardPosition[index].transform.localPosition, doPunchScaleDuration).SetEase(Ease.InQuad);
            });

            var newModel = cardModels.FirstOrDefault(x => !skillCardList.Any(y => y.CardDataId == x.CardDataId));
            //変更なしチェック
            if (newModel == null)
            {
                Debug.Log("新しく引いたカードはない".WithColor("red"));
                yield break;
            }

            //4枚をチェック
            if (skillCardList.Count > deckCardPosition.Length - 1)
            {//カードデータがおかしい
                QuestBattleApi.GetCurrentDeckData(
                  res =>
                  {
                      DeckAllRefresh();
                  },
               BaseController.Instance.OnShowErrorPopup);
                deckRefreshAsync = null;
                yield break;
            }

            //新しいカードをデッキに出す
            AddDeckCard(newModel, deckCardPosition[skillCardList.Count].transform.localPosition, 0.1f, false);
        }

        /// <summary>
        /// Like the overload above, but first lifts the card, by 10 units for auto play or 50 for a
        /// manual use (the same height playUseCard uses). "Use" fires when the lift tween
        /// completes, and removal waits 1 s so the animation can play.
        /// </summary>
        private IEnumerator DeckRefreshByUseSkillAsync(int cardDataId, float actionDelayTime, bool isAuto)
        {
            ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (a, data) => a.OnViewCharacterCoolTimeGauge(actionDelayTime));

            var targetCard = skillCardList.Find(x => x.CardDataId == cardDataId);
            if (targetCard == null) yield break;

            //使用カードを持ち上げてからアニメーション
            if (isAuto)
            {
                targetCard.PartsGroup.transform.DOLocalMove(new Vector3(0, 10, 0), doPunchScaleDuration).OnComplete(() => targetCard.availableAnimator.SetTrigger("Use"));
            }
            else
            {
                targetCard.PartsGroup.transform.DOLocalMove(new Vector3(0, 50, 0), doPunchScaleDuration).OnComplete(() => targetCard.availableAnimator.SetTrigger("Use"));
            }

            skillCardList.ForEach(x => CardCoolTimeEffect(x, actionDelayTime));

            //カード演出時間1秒待つ
            yield return new WaitForSeconds(1f);
            skillCardList.Remove(targetCard);
            Destroy(targetCard.gameObject);

            var cardModels = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
            //デッキカードの座標を整列
            skillCardList.For((elem, index) =>
            {
                elem.transform.DOLocalMove(deckCardPosition[index].transform.localPosition, doPunchScaleDuration).SetEase(Ease.InQuad);
            });

            var newModel = cardModels.FirstOrDefault(x => !skillCardList.Any(y => y.CardDataId == x.CardDataId));
            //変更なしチェック
            if (newModel == null)
            {
                Debug.Log("新しく引いたカードはない".WithColor("red"));
                yield break;
            }

            //4枚をチェック
            if (skillCardList.Count > deckCardPosition.Length - 1)
            {//カードデータがおかしい
                QuestBattleApi.GetCurrentDeckData(
                  res =>
                  {
                      DeckAllRefresh();
                  },
               BaseController.Instance.OnShowErrorPopup);
                deckRefreshAsync = null;
                yield break;
            }

            //新しいカードをデッキに出す
            AddDeckCard(newModel, deckCardPosition[skillCardList.Count].transform.localPosition, 0.1f, false);
        }

        /// <summary>
        /// Lifts the chosen card to the 50-unit raised position and records its ids, so that a
        /// later response can be matched with checkUsingCard or undone with backCard. Returns false
        /// if the card is not in the hand.
        /// </summary>
        public bool playUseCard(QuestBattleCardModel cardData)
        {
            var cardPartsUI = skillCardList.Find(x => x.CardDataId == cardData.CardDataId);
            if (cardPartsUI == null) return false;

            lastUseCardDtaId = cardData.CardDataId;
            lastUseCardMstId = cardData.CardMstId;

            cardPartsUI.PartsGroup.transform.localPosition = new Vector3(0, 50, 0);
            return true;
        }

        /// <summary>
        /// Matches by master id against any influence entry, so any card with the same master id
        /// counts as the lifted one.
        /// </summary>
        public bool checkUsingCard(QuestBattleUserActRes res)
        {
            foreach (var influence in res.influence)
            {
                if (influence.cardMstId == lastUseCardMstId) { return true; }
            }
            return false;
        }

        public bool checkUsingCard(int carddtaid)
        {
            if (carddtaid == lastUseCardDtaId) { return true; }
            return false;
        }

        public void backCard()
        {
            // With no lifted card there is nothing to drop. If the lifted card has left the hand,
            // the ids are left as they are.
            if (lastUseCardDtaId == 0) return;
            var cardPartsUI = skillCardList.Find(x => x.CardDataId == lastUseCardDtaId);
            if (cardPartsUI == null) return;

            cardPartsUI.PartsGroup.transform.localPosition = Vector3.zero;
            lastUseCardMstId = 0;
            lastUseCardDtaId = 0;
        }

        /// <summary>
        /// Spawns a card 50 units below its slot and slides it up over 0.2 s after the delay. The
        /// card's sprite must already be in deckCardAssets, so DeckCardAssetLoad has to finish
        /// first; otherwise Find returns null and the sprite lookup fails.
        /// </summary>
        private void AddDeckCard(QuestBattleCardModel cardModel, Vector3 basePos, float delay = 0.0f,  bool doCDEffect = false)
        {
            if (cardModel == null)
            {
                UnityEngine.Debug.LogError("Error:cardModel == null");
                return;
            }

            var skillCard = Instantiate(deckCardPrefab);
            skillCard.transform.SetParent(deckCardGroup, false);
            skillCard.transform.localPosition = basePos + new Vector3(0, -50, 0);
            skillCard.SetActive(true);

            var questSkillCardButton = skillCard.GetComponent<QuestBattleSkillCardButtonView>();
            skillCardList.Add(questSkillCardButton);
            // The fill image is captured before Init. The prefab's starting fill sets the
            // cool-down length.
            var whitecard = skillCardList.Last().WhiteRect;
            var skillAttackActionDuration = questBattleConfig.SkillAttackActionDuration;

            var width = skillCardList.Last().WhiteRect.fillAmount;
            // The cool-down is the prefab's fill times the configured duration. For example, a
            // fill of 1.0 and a duration of 3 s gives a coolTime of 3 s. The fill is then set back
            // to cardTime/duration, which is the same fill, and tweens to zero.
            var cardTime = width * skillAttackActionDuration;
            skillCardList.Last().coolTime = width * skillAttackActionDuration;

            skillCardList.Last().Init(cardModel, deckCardAssets.Find(x => x.GetCardMstId() == cardModel.CardMstId).GetCardSprite());
            whitecard.fillAmount = cardTime / skillAttackActionDuration;
            // With a non-negative delay, the fill runs for cardTime plus the delay, or the fixed 3
            // s effect when doCDEffect is set, and the slide starts after the delay. A negative
            // delay does both at once, without the extra time.
            if (delay >= 0)
            {
                if (doCDEffect)
                    CardCoolTimeEffect(questSkillCardButton, 3f);
                else
                    whitecard.DOFillAmount(0.0f, cardTime + delay);

                skillCard.transform.DOLocalMove(basePos, doPunchScaleDuration).SetDelay(delay);
            }
            else
            {
                whitecard.DOFillAmount(0.0f, cardTime);
                skillCard.transform.DOLocalMove(basePos, doPunchScaleDuration);
            }
        }

        public void SkillArtChangeCheck(bool change)
        {
            // While this flag is true, cool-down overlays are not restarted.
            artTapClicked = change;
        }

        private void CardCoolTimeEffect(QuestBattleSkillCardButtonView skillCard, float actionDelayTime)
        {
            // Refills the white overlay and drains it over the given time. The tween is started
            // from here only while artTapClicked is false.
            if (artTapClicked) { return; }
            var whitecard = skillCard.WhiteRect;
            whitecard.fillAmount = 1.0f;
            whitecard.DOFillAmount(0.0f, actionDelayTime);
        }

        public void AllActionButtonActivate(bool active)
        {
            // useCheck is set to the opposite of active, so deactivating blocks every card. Only
            // when activating is the player's current SP read, and each card re-checks whether it
            // can afford its skill.
            int currentSp = 0;
            if(active)
            {
                var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
                currentSp = ownModel.QuestSp;
            }
            skillCardList.ForEach(x => { 
                x.useCheck = !active;
                if (active)
                {
                    x.UpdateExecuteSkillCondition(currentSp);
                }
            });
        }


        public void AllActionButtonActivateForBattleEnd()
        {
            // Locks the art timer, the auto-play, home and skill-tab buttons and every card button
            // once the battle is over.
            ownArtTimer.GameStatusEnd(true);
            autoPlayButton.GetComponent<Button>().interactable = false;
            menuHomeButton.GetComponent<Button>().interactable = false;
            closeSkillTab.GetComponent<Button>().interactable = false;
            skillCardList.ForEach(x => x.button.interactable = false);
        }

        public void UpdateWaveNum(int currentWaveNum, int totalWaveNum)
        {
            // Shown as current over total, for example "2/3".
            waveNumView.text = currentWaveNum + "/" + totalWaveNum;
        }

        //WaveArt用演出
        private void PlayArtPrepare()
        {
        }

        //敵タッチで攻撃出来るか確認中
        public void TouchAttack()
        {
            // Sends a tap on an enemy to the quest battle controller's normal-attack handler.
            Controller.Common.BaseController.Instance.GetComponent<Controller.QuestBattle.QuestBattleController>().OnClickUseNormalAttack();
        }

        //タップ中
        public void ControllBlock(bool val)
        {
            controllBlock.SetActive(val);
        }

        /// <summary>
        /// Pausing disables every card and shows the card masks and art block. Unpausing reverses
        /// both and re-checks SP.
        /// </summary>
        public void ControllPause(bool val)
        {
			AllActionButtonActivate(!val);
            ArtBlockAndSkillGrayout(val);
        }

		public void ArtBlockAndSkillGrayout(bool val)
		{
            // Only cards active in the hierarchy get their mask toggled.
            skillCardList.Where(x => x.gameObject.activeInHierarchy).ForEach(x => x.coolTimeMask.SetActive(val));
			artListViewGroup.ArtBlock.SetActive(val);
		}

        public void SummonSkillUseProcess(int artMst)
        {
            // Refreshes the art list after a summon skill is used.
            artListViewGroup.ArtListRefresh();
        }

        public IEnumerator DeckCardAssetLoad(Action callback = null)
        {

            // The flag is set only by the success callback. On error the error popup is shown and
            // this coroutine keeps waiting.
            var isGetInfo = false;
            QuestBattleApi.GetCurrentDeckData(
                res =>
                {
                    isGetInfo = true;
                },
              BaseController.Instance.OnShowErrorPopup);
            yield return new WaitUntil(() => isGetInfo == true);

            // Loads a sprite for every card in the repository, whatever its status. Entries are
            // appended without clearing, so repeated calls add duplicates and Find returns the
            // first match.
            var questCardModel = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindByAll();
            var assetCount = questCardModel.Count();
            yield return questCardModel.ForEach(x =>
            {
                var selectCard = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(x.CardMstId);
                // The loads run as parallel coroutines, each decrementing assetCount when its
                // sprite arrives. For example, three cards start the count at 3, and the wait
                // below ends when the third load finishes. With no cards the count starts at 0 and
                // the wait passes at once.
                StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(selectCard, res =>
                {
                    DeckCardAsset newDeck = new DeckCardAsset();
                    newDeck.Set(x.CardMstId, res);
                    deckCardAssets.Add(newDeck);
                    assetCount--;
                }));
                return null;
            });

            yield return new WaitUntil(() => assetCount == 0);
            if (callback != null)
            {
                callback();
            }

            yield return true;

        }

        public IEnumerator DeckArtAssetLoad(Action callback = null)
        {

            var isGetArtList = false;
            // Same flow as DeckCardAssetLoad, but for the user's art cards, whose sprites go into
            // deckArtCardAssets.
            QuestBattleApi.GetArtList(
                res =>
                {
                    isGetArtList = true;
                },
              BaseController.Instance.OnShowErrorPopup);
            yield return new WaitUntil(() => isGetArtList == true);

            var userArtModel = AriesSingleton<QuestBattleUserArtModelRepository>.Instance.FindAll();
            var assetCount = userArtModel.Count();
            yield return userArtModel.ForEach(x =>
            {
                var selectCard = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(x.cardMstId);
                StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(selectCard, res =>
                {
                    DeckCardAsset newDeck = new DeckCardAsset();
                    newDeck.Set(x.cardMstId, res);
                    deckArtCardAssets.Add(newDeck);
                    assetCount--;
                }));
                return null;
            });

            yield return new WaitUntil(() => assetCount == 0);
            if (callback != null)
            {
                callback();
            }

            yield return true;

        }

        public Sprite GetDeckArtAsset(int cardMstId)
        {
            // The art sprite must have been loaded by DeckArtAssetLoad. Otherwise Find returns
            // null and the sprite call throws.
            return deckArtCardAssets.Find(x => x.GetCardMstId() == cardMstId).GetCardSprite();
        }

        public void SkillNameView(bool isOwn, int rarity, string skillName)
        {
            // The popup is placed at the centre of the main view with the given skill name. A
            // frame sprite is then chosen from the rarity.
            var skillView = Instantiate(uiResourceManager.skillNameViewPopup);
            skillView.transform.SetParent(mainViewContainer, false);
            skillView.transform.localPosition = Vector3.zero;
            skillView.transform.localScale = Vector3.one;
            skillView.GetComponent<SkillNamePopup>().SetName(skillName);

            //1 1star,2 2star,3 3star,4 4star,5 5star,6 L6star,7 R7star;

            int frameImage = 0;
            if (isOwn)
            {   //★Rが使われることがないので仮実装
                // For the player's own skills, rarity 1-3 uses frame 1, rarity 4 frame 2, rarity 5
                // frame 3 and rarity 6-7 frame 4. Any other rarity, and every skill that is not
                // the player's, uses frame 0.
                switch (rarity)
                {
                    case 1:
                        frameImage = 1;
                        break;
                    case 2:
                        frameImage = 1;
                        break;
                    case 3:
                        frameImage = 1;
                        break;
                    case 4:
                        frameImage = 2;
                        break;
                    case 5:
                        frameImage = 3;
                        break;
                    case 6:
                        frameImage = 4;
                        break;
                    case 7:
                        frameImage = 4;
                        break;
                }
            }
            else
            {
                frameImage = 0;
            }

            skillView.GetComponent<SkillNamePopup>().SetImage(uiResourceManager.skillNameViewFrame[frameImage]);
        }

        public void ConversationViewStart(List<QuestBossStoryMstModel> data,
			Dictionary<string, Sprite> sprites)
        {
            //データを複製
            if (talkData.Count() < 1)
            {
                //データが無いため、別処理でデータを追加
                conversationNowViewNum = 0;
                // With an empty queue, playback restarts from the first line and the count equals
                // the new batch.
                conversationCount = data.Count();
                for (int i = 0; i < data.Count(); i++)
                {
                    talkData.Add(data[i]);
					Sprite image;
					if (sprites.TryGetValue(data[i].ThumbResourceName, out image))
					{
						conversationIconSprite.Add(image);
                    }
                }
            }
            else
            {
                //データはあるので、データを追加
                conversationCount = (talkData.Count() + data.Count());
                for (int i = 0; i < data.Count(); i++)
                {
                    talkData.Add(data[i]);
					Sprite image;
					if (sprites.TryGetValue(data[i].ThumbResourceName, out image))
					{
						conversationIconSprite.Add(image);
                    }
                }
            }

            // Playback is started only if it is not already running. A running loop picks up the
            // larger count by itself.
            if (ConversationPlay == null)
            {
                ConversationPlay = ConversationViewPlay(0.25f);
                StartCoroutine(ConversationPlay);
            }
        }

        public bool ConversationPlayingCheck()
        {
            // True while some queued line has not been shown yet. An empty queue reports false.
            if (conversationCount > 0)
            {
                if (conversationNowViewNum < conversationCount) return true;
                else return false;
            }
            else
            {
                return false;
            }

        }

        public int ConversationPlayingNum()
        {
            return conversationNowViewNum;
        }

        /// <summary>
        /// BossStory大戦中表示メッセージ
        /// </summary>
        /// <param name="waitTime">次文へ遷移時間</param>
        private IEnumerator ConversationViewPlay(float waitTime)
        {
            // Wakes every waitTime seconds. Each line stays up for its StoryViewTime rounded up to
            // those steps. A line is then either shown in the current bubble, when it has the same
            // icon and side as the previous line, or the old bubble gets "TalkEnd" and a new left
            // or right bubble is made. When every line has been shown, the loop stops itself and
            // clears ConversationPlay so that ConversationViewStart can restart it.
            while (true)
            {
                yield return new WaitForSeconds(waitTime);
                // Counts down the current line's display time one step per wake-up. For example, a
                // 1000 ms line stays for four 0.25 s steps.
                if (storyViewTime > 0)
                {
                    storyViewTime -= waitTime;
                    continue;
                }

                bool isSame = false;
                // Unity's bool conversion is false for a destroyed bubble, so a destroyed bubble
                // is treated as no bubble.
                if (createdStoryPopup)
                {
                    if (conversationNowViewNum < conversationCount)
                    {
                        if (conversationIconSprite[conversationNowViewNum - 1] == conversationIconSprite[conversationNowViewNum]
                            && talkData[conversationNowViewNum - 1].ThumbPosition == talkData[conversationNowViewNum].ThumbPosition)
                        {
                            isSame = true;
                        }
                        else
                        {
                            createdStoryPopup.GetComponent<Animator>().SetBool("TalkEnd", true);
                        }
                    }
                    else
                    {
                        createdStoryPopup.GetComponent<Animator>().SetBool("TalkEnd", true);
                    }
                }

                //データの終了確認
                if (conversationNowViewNum < conversationCount)
                {
                    // StoryViewTime is in milliseconds, so 2500 becomes 2.5 s.
                    storyViewTime = talkData[conversationNowViewNum].StoryViewTime / 1000.0f;
                    //会話欄生成
					if (isSame)
					{
						createdStoryPopup.GetComponent<QuestConversationView>()
							.SetText(talkData[conversationNowViewNum].StoryText);
                    }
                    else
                    {
                        //右
                        if (talkData[conversationNowViewNum].ThumbPosition > 1)//左右
                        {
                            // A ThumbPosition above 1 uses the right layout, storyTalk[1]. Any
                            // other value uses the left layout, storyTalk[0].
                            var talkRight = Instantiate(uiResourceManager.storyTalk[1]);
                            talkRight.transform.SetParent(mainViewContainer, false);
                            talkRight.transform.localPosition = Vector3.zero;
                            talkRight.transform.localScale = Vector3.one;
							talkRight.GetComponent<QuestConversationView>()
								.SetText(talkData[conversationNowViewNum].StoryText);
                            talkRight.GetComponent<QuestConversationView>().CharacterIcon.overrideSprite = conversationIconSprite[conversationNowViewNum];
                            createdStoryPopup = talkRight.gameObject;

                        }
                        else//左
                        {
                            var talkLeft = Instantiate(uiResourceManager.storyTalk[0]);
                            talkLeft.transform.SetParent(mainViewContainer, false);
                            talkLeft.transform.localPosition = Vector3.zero;
                            talkLeft.transform.localScale = Vector3.one;
							talkLeft.GetComponent<QuestConversationView>()
								.SetText(talkData[conversationNowViewNum].StoryText);
                            talkLeft.GetComponent<QuestConversationView>().CharacterIcon.overrideSprite = conversationIconSprite[conversationNowViewNum];
                            createdStoryPopup = talkLeft.gameObject;
                        }
                    }

                    // Each shown line plays its voice before the position moves on.
                    CharacterVoiceManager.PlayBossStory(talkData[conversationNowViewNum]);
                    conversationNowViewNum++;
                }
                else
                {
                    // Stopping the coroutine from inside itself ends it here. Clearing the field
                    // lets a later batch start a fresh loop.
                    StopCoroutine(ConversationPlay);
                    ConversationPlay = null;
                }
            }
        }

        /// <summary>
        /// ボス演出と大戦中演出の終了後
        /// </summary>
        public IEnumerator BossConversationCheck(int userId)
        {
            // Checks once per frame until every queued line has been shown, or straight away if
            // the quest does not show boss story. It then sends OnConversationEnd for the user
            // once. The quest model is read only once, at the start.
            var nowModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
            while (true)
            {
                if (talkData != null && conversationNowViewNum < talkData.Count && nowModel.IsShowBossStory)
                {
                    yield return null;
                }
                else
                {
                    ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (a, b) => a.OnConversationEnd(userId));
                    break;
                }
            }
        }

        /// <summary>
        /// ポップアップを全て閉じる
        /// </summary>
        public void ClearPopup()
        {
            // Hides the first PopupView found under popupParts through the controller. With none
            // present, nothing happens.
            var popupView = popupParts.GetComponentInChildren<PopupView>();
            if (popupView == null) return;
            ExecuteEvents.Execute<BaseController>(BaseController.Instance.gameObject, null, (controller, data) =>
                controller.OnHidePopup(popupView));
        }

        public void ArtAffectToSkill(int artMstID, bool onOff)
        {
            var artData = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(artMstID);
            // Arts with an effect type below 1 leave the cards unchanged.
            if (artData.DurationEffectType < 1) { return; }

            skillCardList.ForEach(x =>
            {
                // Type 1 shows a stat buff on each card for the art's attribute. Type 2 changes
                // each card's SP cost by the art's value. Other types change nothing.
                switch (artData.DurationEffectType)
                {//1能力倍化2sp限定3ステ限定4(TL用)ターン数変化
                    case 1:
                        //1.攻撃力2.防御力3.魔力4.魔防5.会心
                        x.SkillBuffEffectView(artData.DurationEffectAttribute, onOff);
                        break;
                    case 2:
                        x.SkillBuffSpChange(artData.DurationEffectAttribute, artData.DurationEffectValue, onOff);
                        break;
                }
            });
        }

        public void ArtAffectAllClear()
        {
            // Removes every art effect from the cards. UpdateArt calls this once an art is outside
            // its window.
            skillCardList.ForEach(x => { x.ClearBuffView(); });
        }

        public void OnArtAct(QuestBattleStartArtData data)
        {
            // Sets the flag the first time an art arrives with any influence entries. Nothing here
            // sets it back.
            if (data.artInfluence.Count() > 0 && !artViewCheck)
            {
                artViewCheck = true;
            }
        }

        public void ArtUsePopup(bool isNew, ArtMstModel artMstModel, string playerName, CharacterModel characterModel)
        {
            // Without a character model no popup is shown. Otherwise the popup is built only after
            // the icon sprite has loaded.
            if (characterModel != null)
            {
                StartCoroutine(AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterIconSprite(characterModel, res =>
                {
                    GameObject artPopup = Instantiate(uiResourceManager.nightmareUserName);
                    // The popup is parented next to the art timer, set to unit scale and zero
                    // anchored position, and its z is zeroed.
                    artPopup.transform.SetParent(ownArtTimer.transform.parent);
                    var view = artPopup.GetComponent<RectTransform>();
                    view.localScale = Vector3.one;
                    view.anchoredPosition = new Vector2(0, 0);
                    view.localPosition = new Vector3(view.localPosition.x, view.localPosition.y, 0);

                    if (isNew)
                    {
                        artPopup.GetComponent<NightmareTextCutinView>().InitStart(playerName, artMstModel.Name, res);
                    }
                    else
                    {
                        // Uses the description up to the first "。". If that part is longer than 22
                        // characters, it uses the first line up to a newline instead. For example,
                        // "AB。CD" shows "AB".
                        var artDescription = artMstModel.Description.Split("。"[0]);
                        if (artDescription[0].Length > 22)
                        {
                            artDescription = artMstModel.Description.Split("\n"[0]);
                        }
                        artPopup.GetComponent<NightmareTextCutinView>().InitAffect(playerName, artMstModel.Name, artDescription[0], res);
                    }
                }));
            }

        }

        /// <summary>
        /// シーマ演出
        /// </summary>
        /// <param name="isOwn"></param>
        /// <param name="artmstId"></param>
        /// <returns></returns>
        public IEnumerator SummonCutinStart(bool isOwn, int artmstId)
        {
            var artModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(artmstId);
			GameObject summon = null;
			// The summon creature is built on the MainUI layer. If this manager has been destroyed
			// by the time it arrives, the creature is destroyed instead. The coroutine waits until
			// the creature exists.
			SingletonMonoBehaviour<EnemySpineObjectFactory>.Instance.CreateEnemy(artModel.Kind, artModel.KindDetail, (BattleConfig.AttributeType)artModel.Attribute, artModel.ModeType, false, true, EnemySpineShader.Skeleton, res => { if(this != null) { summon = res.gameObject; }else{Destroy(res.gameObject); } }, "MainUI");
			yield return new WaitUntil(() => summon != null);
			ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (a, data) => a.OnScreenCameraShakeWithTime(1.0f));

			var cutin = Instantiate(cutinSummon);
			cutin.transform.SetParent(cutinSummonContainer, false);
			// The cut-in is parented to the summon container, the creature is placed at its Spine
			// anchor, and the cut-in Animator is told whose summon it is.
			var baseView = cutin.GetComponent<CutinNightmareView>();
			summon.transform.SetParent(baseView.SpinePos);
			var cutinBaseAnimator = cutin.GetComponent<Animator>();
			cutinBaseAnimator.SetBool("isOwn", isOwn);

			baseView.ArtSkillName.text = artModel.Name;

			var timerDel = cutin.AddComponent<EffectDel>();
			timerDel.selfcheck = true;
			timerDel.timerForDelLim = 3f;

			//大招呼び出し演出後は、ユーザーのスキル発動となるので、カードのスワップ処理で再生途中で切られることのないようにしている

			//モンスター演出部分
			EnemySpineManager enemySpineManager = summon.GetComponent<EnemySpineManager>();
			var spineCharacter = enemySpineManager.EnemySpineObject.transform;

			// The creature is centred, mirrored on x at 2.5 times its size, and has its collider
			// turned off. It is moved to the MainUI sorting layer at order 10 and its Spine object
			// to the MainUI layer.
			summon.transform.localPosition = Vector3.zero;
			summon.transform.GetComponent<BoxCollider>().enabled = false;
			summon.transform.localScale = new Vector3(-1, 1, 1) * 2.5f;
			enemySpineManager.MeshRenderer.sortingLayerName = "MainUI";
			enemySpineManager.MeshRenderer.sortingOrder = 10;
			spineCharacter.gameObject.layer = LayerMask.NameToLayer("MainUI");
			spineCharacter.GetComponent<SpineMecanimEvents>().isSummon = true;

			//演出開始
			cutinBaseAnimator.SetTrigger("CutinStart");
			// "CutinStart" plays, the creature starts "Howling" 0.1 s later, and the trigger is
			// reset so it does not fire again.
			yield return new WaitForSeconds(0.1f);
			var summonAni = spineCharacter.GetComponent<Animator>();
			summonAni.SetBool("Howling", true);
			cutinBaseAnimator.ResetTrigger("CutinStart");

			//スキル終了
			yield return new WaitForSeconds(1.3f);
			// The finish marker appears 1.4 s after the cut-in starts.
			SummonVisibleTimeEnd(isOwn);
        }
        private void SummonVisibleTimeEnd(bool isOwn)
        {
            var finish = Instantiate(cutinSummonClear);
            finish.transform.SetParent(cutinSummonContainer, false);
            var finishView = finish.GetComponent<RectTransform>();
            finishView.localScale = Vector3.one;
            // The finish marker is placed 220 units left for the player's own summon and 220 right
            // for anyone else's.
            if (isOwn)
            {
                finishView.anchoredPosition = new Vector2(-220, 0);
            }
            else
            {
                finishView.anchoredPosition = new Vector2(220, 0);
            }

            var timerDel = finish.AddComponent<EffectDel>();
            timerDel.selfcheck = true;
            timerDel.timerForDelLim = 3f;
        }

        /// <summary>
        /// 大戦中の遷移チェック
        /// </summary>
        public void UpdateArt()
        {
            // Uses the first art entry. While its id is positive and the quest time is before its
            // end, card effects are applied on every call once the time passes its start, and the
            // timer is activated. For example, with a start of 30 and an end of 60, a time of 45
            // applies effects and a time of 70 clears them and disables the timer.
            var artData = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleArt.FirstOrDefault();
            var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();

            //大戦中のメッセージ再生
            if (artData.artMstId > 0 && (questModel.Time < artData.endTime))
            {

                if (questModel.Time > artData.startTime)
                {
                    ArtAffectToSkill(artData.artMstId, true);
                }

                var artActiveState = ownArtTimer.ActiveTimer(artData.artMstId, artData.initiator, 0, questModel.Time, artData.startTime, artData.endTime);
                if (artActiveState)
                {
                    // The art tab is toggled only when the timer activates for an art the local
                    // user started.
                    if (artData.initiator == userModel.UserId)
                    {
                        closeArtTab.toggle();
                    }
                }
            }
            else
            {
                ArtAffectAllClear();
                ownArtTimer.DisableTimer();
            }
        }
        public void ShowMessageText(string text)
        {
            var message = Instantiate(uiResourceManager.continueResultText);
            message.transform.SetParent(mainViewContainer, false);
            message.transform.localPosition = Vector3.zero;
            message.transform.localScale = Vector3.one;
            // Shows the text at the centre of the main view and has it removed after 3 s.
            message.GetComponent<QuestContinueResultMessageView>().Message.text = text;
            message.GetComponent<EffectDel>().autoDestroy(3.0f);
        }

        //0以下処理なしのrarity基準
        public int CheckUseCardEffectNumber(int realRare)
        {
            int effectNumber = 0;
            // Rarity 1-4 gives effect 3, rarity 5 gives 2 and rarity 6-7 gives 1. Any other value
            // gives 0.
            switch (realRare)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    effectNumber = 3;       //NiceMonotone
                    break;
                case 5:
                    effectNumber = 2;       //GoodMonotone
                    break;
                case 6:
                case 7:
                    effectNumber = 1;       //PerfectMonotone
                    break;
            }
            return effectNumber;
        }

        public void CardUseEffect(int cardDataId)
        {
            // The card must still be in the hand, because its PartsGroup becomes the parent. The
            // effect is scaled by 80, turned 180 degrees around y and triggered with the
            // rarity-based effect number.
            var selectCard = skillCardList.Find(x => x.CardDataId == cardDataId);
            GameObject battle = Instantiate(uiResourceManager.useCardEffect, Vector3.zero, Quaternion.identity);
            battle.transform.SetParent(selectCard.PartsGroup.transform, false);

            battle.transform.localScale = Vector3.one * 80;
            battle.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            battle.transform.GetComponent<SPFXInstance>().KickTrigger(CheckUseCardEffectNumber(selectCard.cardRareCheck));
            battle.layer = LayerMask.NameToLayer("MainUI");
        }

        public void ViewJoinMemberCheck(GameObject target, Func<GameObject, Vector3> getPos)
        {
            var anchoredPosition = Vector2.zero;
            // The marker starts over the target and then follows it every frame until either the
            // marker or the target is destroyed.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvas, getPos(target), mainUICamera, out anchoredPosition);

            var joinObj = Instantiate(uiResourceManager.joinMemberPlayer);
            joinObj.transform.SetParent(mainViewContainer, false);
            joinObj.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
            joinObj.transform.localScale = Vector3.one;
            StartCoroutine(FollowTarget(joinObj.GetComponent<RectTransform>(), target, getPos));
        }

        /// <summary>
        /// アクションによる増減値表示
        /// </summary>
        /// <param name="damage"></param>
        /// <param name="actionflag"></param>
        /// <param name="property"></param>
        /// <param name="typeSize"></param>
        /// <param name="target"></param>
        /// <param name="getPos"></param>
        /// <param name="isOwns"></param>
        /// <param name="isMainCharacter"></param>
        public void ViewCharacterActionValue(int damage, ActionFlag actionflag, int property, float typeSize, GameObject target, Func<GameObject, Vector3> getPos, bool isOwns, bool isMainCharacter = false)
        {
            // The position is computed once here. The spawned view is given the target and the
            // shared camera delegate to follow it afterwards.
            var anchoredPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvas, getPos(target), mainUICamera, out anchoredPosition);

            // The enlarged variants are used only when the target is the player's own main
            // character.
            bool MyMainCharacterCheck = (isOwns && isMainCharacter);
            uiTemporalObj = null;
            switch (actionflag)
            {
                case ActionFlag.Damage:
                    GameObject prefab = null;
                    // Damage property -1 uses the resist prefab, 0 the normal one and 1 the weak
                    // one. Weak hits are 1.3 times larger, so a typeSize of 1.0 becomes 1.3.
                    switch (property)
                    {
                        case -1:
                            prefab = !MyMainCharacterCheck ? uiResourceManager.ActionValueViewResist : uiResourceManager.ActionValueViewMyCharacterResist;
                            break;
                        case 0:
                            prefab = !MyMainCharacterCheck ? uiResourceManager.ActionValueViewNormal : uiResourceManager.ActionValueViewMyCharacterNormal;
                            break;
                        case 1:
                            prefab = !MyMainCharacterCheck ? uiResourceManager.ActionValueViewWeak : uiResourceManager.ActionValueViewMyCharacterWeak;
                            typeSize *= 1.3f;
                            break;
                    }

                    uiTemporalObj = Instantiate(prefab);
                    break;
                case ActionFlag.Recovery:
                    uiTemporalObj = Instantiate(!MyMainCharacterCheck ? uiResourceManager.ActionValueViewHeal : uiResourceManager.ActionValueViewMyCharacterHeal);
                    break;
                // The four buff flags share one prefab. Which stat is shown is decided later by
                // the type passed to BuffSpriteMove.
                case ActionFlag.AttackBuff:
                case ActionFlag.DefenceBuff:
                case ActionFlag.MagicAttackBuff:
                case ActionFlag.MagicDefenceBuff:
                    uiTemporalObj = Instantiate(!MyMainCharacterCheck ? uiResourceManager.buffAndDebuff : uiResourceManager.buffAndDebuffMyCharacter);
                    break;
            }

            // Action flags not handled above spawn nothing and the method ends here.
            if (uiTemporalObj == null) return;

            uiTemporalObj.transform.SetParent(mainViewContainer, false);
            uiTemporalObj.transform.GetComponent<RectTransform>().anchoredPosition = anchoredPosition; //pos;
            uiTemporalObj.transform.localScale = Vector3.one * typeSize;

            var actionValueFallowTarget = uiTemporalObj.GetComponent<ActionValueFallowTarget>();
            // The number is passed as text. For buffs only its sign is used later, to choose the
            // sprite.
            actionValueFallowTarget.Init(isOwns, mainCanvas, target, mainUICamera, getTargetPositionAtFrontCamera, damage.ToString());

            switch (actionflag)
            {
                case ActionFlag.Damage:
                    ActionValueMove(actionValueFallowTarget, true, MyMainCharacterCheck);
                    break;
                case ActionFlag.Recovery:
                    ActionValueMove(actionValueFallowTarget, false, MyMainCharacterCheck);
                    break;
                case ActionFlag.AttackBuff:
                    // Buff types 3-6 become sprite indexes 0-3 inside BuffSpriteMove. For example,
                    // AttackBuff's 3 becomes index 0.
                    BuffSpriteMove(actionValueFallowTarget, 3, damage, MyMainCharacterCheck);
                    break;
                case ActionFlag.DefenceBuff:
                    BuffSpriteMove(actionValueFallowTarget, 4, damage, MyMainCharacterCheck);
                    break;
                case ActionFlag.MagicAttackBuff:
                    BuffSpriteMove(actionValueFallowTarget, 5, damage, MyMainCharacterCheck);
                    break;
                case ActionFlag.MagicDefenceBuff:
                    BuffSpriteMove(actionValueFallowTarget, 6, damage, MyMainCharacterCheck);
                    break;
            }

        }

        //チャット
        public void ViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target, Func<GameObject, Vector3> getPos)
        {
            Vector2 anchoredPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvas, getPos(target), mainUICamera, out anchoredPosition);


            GameObject vewChat;
            // The chat type is compared with ChatKind values. Types other than stamp, comment and
            // cheer message show nothing.
            switch (type)
            {
                case (int)ChatKind.Stamp:
                    GameObject vewStamp = Instantiate(chatStampViewPrefab);
                    vewStamp.transform.SetParent(mainViewContainer, false);
                    vewStamp.GetComponent<RectTransform>().anchoredPosition = anchoredPosition; //pos;
                    // The stamp stays at zero scale until its sprite has loaded, so an empty frame
                    // is never shown.
                    vewStamp.transform.localScale = Vector3.zero;
                    StartCoroutine(AriesSingleton<ChatAssetLoader>.Instance.LoadStampSprite(stampModel, x =>
                    {
                        vewStamp.GetComponentInChildren<Image>().sprite = x;
                        vewStamp.transform.localScale = Vector3.one;
                    }));

                    StartCoroutine(FollowTarget(vewStamp.GetComponent<RectTransform>(), target, getPos));
                    break;
                case (int)ChatKind.Comment:
                case (int)ChatKind.CheerMessage:
                    // Comment and cheer bubbles show the text and grow to full size over 0.2 s.
                    // Like stamps, they follow the target.
                    vewChat = Instantiate(chatTextViewPrefab);
                    vewChat.transform.SetParent(mainViewContainer, false);
                    vewChat.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
                    vewChat.transform.localScale = Vector3.zero;
                    vewChat.GetComponentInChildren<Text>().text = val;
                    vewChat.transform.DOScale(Vector3.one, doPunchScaleDuration).SetEase(Ease.InQuad);

                    StartCoroutine(FollowTarget(vewChat.GetComponent<RectTransform>(), target, getPos));
                    break;
            }
        }

        public void ViewJoinMemberName(GameObject target, string name, Func<GameObject, Vector3> getPos)
        {
            var anchoredPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvas, getPos(target), mainUICamera, out anchoredPosition);

            // Shows the member's name followed by a fixed suffix, following the target through the
            // shared camera delegate.
            var joinObj = Instantiate(uiResourceManager.joinMemberUserName);
            joinObj.transform.SetParent(mainViewContainer, false);
            joinObj.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
            joinObj.transform.localScale = Vector3.one;
            var actionValueFallowTarget = joinObj.GetComponent<ActionValueFallowTarget>();
            actionValueFallowTarget.Init(true, mainCanvas, target, mainUICamera, getTargetPositionAtFrontCamera, name + "參加");
        }

        #endregion

        #region private method
        /// <summary>
        /// 追従演出 使用』
        /// </summary>
        /// <param name="rectTrans"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        private IEnumerator FollowTarget(RectTransform rectTrans, GameObject target, Func<GameObject, Vector3> getPos)
        {
            // Ends when either object is destroyed, since Unity's null test is true for destroyed
            // objects.
            while (rectTrans != null && target != null)
            {
                var anchoredPosition = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvas, getPos(target), mainUICamera, out anchoredPosition);
                rectTrans.anchoredPosition = anchoredPosition;
                yield return null;
            }
        }

        /// <summary>
        /// 増減値の上昇移動
        /// </summary>
        /// <param name="value"></param>
        /// <param name="haveProperty"></param>
        private void ActionValueMove(ActionValueFallowTarget value, bool haveProperty, bool isMyCharacter = false)
        {
            // The player's own main character gets a 1.2 s fade after 1.8 s; others get 0.4 s
            // after 0.6 s. The marker therefore lasts about 3.0 s or 1.0 s. Only damage markers
            // fade their property image.
            var imageFadeDuration = isMyCharacter ? 1.2f : showDamageDuration;
            var textDelay = isMyCharacter ? 0.6f * 3 : showDamageDelay;
            var imageDelay = isMyCharacter ? 0.6f * 3 : showDamageDelay;
            if (haveProperty)
                value.ActionValueImage.DOFade(0f, imageFadeDuration).SetDelay(imageDelay);

            //表示拡大
            value.transform.DOPunchScale(Vector3.one, doPunchScaleDuration, doPunchScaleVibrate, doPunchScaleElasticy).SetEase(Ease.InOutElastic);

            //文字移動
            var moveTo = value.ActionValueText.transform.localPosition.y + 20f;
            // The number rises 20 units while it fades. When the fade completes, the whole marker
            // is destroyed.
            value.ActionValueText.transform.DOLocalMoveY(moveTo, imageFadeDuration).SetDelay(textDelay);

            //消える//コンポーネントを取る
            value.ActionValueText.DOFade(0, imageFadeDuration).SetDelay(textDelay).OnComplete(() => Destroy(value.gameObject));
        }

        private void BuffSpriteMove(ActionValueFallowTarget actionValueFallowTarget, int type, int value, bool isMyCharacter = false)
        {
            //正はプラス、負はマイナスを表示

            if (value > 0)
            {
                // A positive value shows the buff sprite, a negative one the debuff sprite and
                // zero the no-effect sprite, each at index type minus 3.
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

            var image = actionValueFallowTarget.ActionValueImage;
            // The image fades in over 0.3 s, or 0.9 s for the player's own main character. It
            // fades out over 0.4 s after 1 s, or 1.2 s after 3 s for the main character, and the
            // marker is then destroyed.
            image.DOFade(1f, !isMyCharacter ? showBuffDuration : 0.3f * 3);
            image.DOFade(0f, !isMyCharacter ? showDamageDuration : 1.2f).SetDelay(!isMyCharacter ? 1f : 3f).OnComplete(() => Destroy(actionValueFallowTarget.gameObject));
        }

        public void SkillDetailInit(int skillMstId)
        {
            // Opens the skill detail view on the popup canvas for the given skill.
            var skillDetailView = Instantiate(uiResourceManager.battleSkillDetailView);
            skillDetailView.transform.SetParent(popupCanvas.transform, false);
            skillDetailView.GetComponent<BattleSkillDetailView>().Init(skillMstId);
        }

        public void OnArtPopupClose()
        {
            artListViewGroup.ClosePopup();
        }

        private IEnumerator SynchronizeStatusAnimationCoroutine(float interval)
        {
            yield return new WaitForSeconds(interval);
            // Asks every active panel to check its status animation, then starts a fresh copy of
            // this coroutine. The check therefore repeats every interval for as long as this
            // object runs coroutines.
            characterStatusList.Where(view => view != null && view.gameObject.activeSelf).ForEach(view => view.CheckStatusAnimationSynchronization());
            StartCoroutine(SynchronizeStatusAnimationCoroutine(interval));
            yield break;
        }

        /// <summary>
        /// Same guards as DeckAllRefresh: it stops any single-card refresh and drops the request
        /// while a rebuild is running.
        /// </summary>
        public void DeckAllRefreshWithCoolTimeEffect()
        {
            if (deckRefreshAsync != null)
            {
                StopCoroutine(deckRefreshAsync);
            }
            deckRefreshAsync = null;

            if (deckAllRefreshAsync != null)
            {
                Debug.Log("No continues DeckAllRefreshAsync".WithColor("lime"));
                return;
            }
            deckAllRefreshAsync = DeckAllRefreshAsyncWithCoolTimeEffect();
            StartCoroutine(deckAllRefreshAsync);
        }

        /// <summary>
        /// DeckAllRefreshAsyncと違ってデッキCDの演出をする
        /// スキル発動後更新用に追加
        /// </summary>
        /// <returns></returns>
        public IEnumerator DeckAllRefreshAsyncWithCoolTimeEffect()
        {
            Debug.Log("DeckAllRefreshAsync".WithColor("lime"));
            AllActionButtonActivate(false);

            var cardIds = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
            if (cardIds.Count() > deckCardMax)
            {
                cardIds = cardIds.Take(deckCardMax);
            }

            supplyCardButton.SetActive(false);
            skillCardList.ForEach(x => Destroy(x.gameObject));
            skillCardList.Clear();

            if (cardIds.Count() > deckCardMax)
            {//カードデータが5枚以上あるので、おかしいデータの可能性が高い
                // The retry path calls this variant again, so the cool-down effect is kept after
                // the fetch.
                BaseController.Instance.OnShowPopup("卡片資訊不正確。\n將再次重新讀取。", null);
                QuestBattleApi.GetCurrentDeckData(
                  res =>
                  {
                      DeckAllRefreshWithCoolTimeEffect();
                  },
              BaseController.Instance.OnShowErrorPopup);
            }
            else
            {
                yield return cardIds.ForWaitForSeconds((elem, index) =>
                {
                    // Passing doCDEffect true gives each new card the fixed 3 s cool-down overlay
                    // instead of the fill-based one.
                    AddDeckCard(elem, deckCardPosition[index].transform.localPosition, 0.1f, true);
                    return new WaitForSeconds(0.1f);
                });
            }

            deckAllRefreshAsync = null;
        }

        #endregion


    }
}
