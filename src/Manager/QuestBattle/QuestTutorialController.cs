/*
 * Runs a scripted three-wave quest battle tutorial. It builds the background, the five-card skill
 * deck, one art button, the player units and the enemies, then steps through a numbered guide
 * sequence held in tutorialGuideNumber. TutorialGuideIn picks the dialogue for the current step,
 * and GuideOut runs that step's action once the talk closes. Player input comes from Update
 * (camera shake, SP gauge redraw, shared cool-time countdown and touch-and-drag enemy linking) and
 * from card and art button callbacks. Units live in two lists addressed by creation index, and
 * many coroutines end by raising tutorialGuideNumber so the next TutorialGuideIn call shows the
 * next step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.AssetBundle.Background;
using Alice.AssetBundle.Card;
using Alice.Config.Battle;
using Alice.Controller.Common;
using Alice.Data.Mst;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.BattleCommon;
using Alice.Manager.Common;
using Alice.Manager.Se;
using Alice.Manager.Voice;
using Alice.Model.Art;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Skill;
using Alice.Model.QuestOutBattle;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Gvg;
using Alice.View.QuestBattle;
using Alice.View.Quest;
using Aries.Common;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Manager.Sound;
using Gallanex.View.Common;

namespace Alice.Manager.QuestBattle
{
    /// <summary>
    /// クエストチュートリアルのコントローラークラス
    /// </summary>
    public class QuestTutorialController : BaseController, IQuestTutorialEventHandler
    {
        /// <summary>
        /// Arguments read by Initialize. It converts the incoming BaseInitialData with as, so
        /// passing any other type leaves viewData null and the first field access in Initialize
        /// throws.
        /// </summary>
        public class InitData : BaseInitialData
        {
            public int characterMstId;
            public int questStageMstId;
        }

        /// <summary>
        /// Maximum SP. spValueNow starts here, and the gauge fill is spValueNow / spValueFull.
        /// Every spend in this class subtracts from spValueNow; for example, two normal attacks at
        /// 10 SP each leave 180, which gives a fill of 0.9 and the text 180.
        /// </summary>
        private const float spValueFull = 200;
        private const int FirstSupporterCharacterUniqueId = 8;

        /// <summary>
        /// Damage popups for enemies fade over 0.4 s after a 0.6 s delay. BuffSpriteMove reuses
        /// these damage timings for its rise and fade-out, and uses showBuffDuration only for its
        /// fade-in.
        /// </summary>
        private const float showDamageDuration = 0.4f;
        private const float showRecoveryDuration = 0.6f;
        private const float showBuffDuration = 0.3f;

        private const float showDamageDelay = 0.6f;
        private const float showRecoveryDelay = 0.8f;
        private const float showBuffDelay = 1f;

        /// <summary>
        /// Anchored Y that BuffSpriteMove raises the buff icon to while it fades in.
        /// </summary>
        private const float showDamageDomoveYposition = 60f;
        private const float showRecoveryDomoveYposition = 30f;
        private const float showBuffDomoveYposition = 30f;

        /// <summary>
        /// Punch settings for value popups in ActionValueMove. doPunchScaleDuration also times the
        /// card slide tweens in CreateDeck and DeckRefreshByUseSkill, so changing it changes deck
        /// movement too.
        /// </summary>
        private const float doPunchScaleDuration = 0.2f;
        private const int doPunchScaleVibrate = 3;
        private const int doPunchScaleElasticy = 1;

        //uiリソースの取得用
        [SerializeField]
        private QuestBattleUiResourceManager uiResourceManager;

        [SerializeField]
        private BattleResourceManager battleResourceManager;

        //ui表示の親
        [SerializeField]
        private Transform statusUiRoot;

        public int CharacterMstId
        {
            get { return characterMstId; }
        }

        public int QuestStageMstId
        {
            get { return questStageMstId; }
        }


        /// <summary>
        /// CreateCharacter and AddCharacterInit index playerPositionMap with a 1-based stand
        /// position, so stand position 3 reads element 2. The positions passed in this class go up
        /// to 5, so the array needs at least five entries.
        /// </summary>
        [Header("▼ Player Setup")]
        //プレイヤー生成位置のコンテナ
        public Transform playerSlotContainer;

        //プレイヤーのスロット作成用に使用するプレイヤー位置パラメーター
        [SerializeField]
        private Transform[] playerPositionMap;

        //プレイヤーのスロット
        [SerializeField]
        private GameObject playerSlot;

        //プレイヤーのスパインキャラクター
        [SerializeField]
        private GameObject characterSpine;

        //プレイヤーのステータスS
        [SerializeField]
        private GameObject characterStatusSprites;

        //camera group
        [SerializeField]
        private Transform cameraGroup;

        //sceneEffectRoot
        [SerializeField]
        private Transform sceneEffectRoot;

        /// <summary>
        /// enemyCount goes up by one on each CreateEnemy call and down by one when an EnemyDieCheck
        /// delay ends; wave 3, for example, adds three.
        /// </summary>
        [Header("▼ Enemy Setup")]
        //エネミー生成位置のコンテナ
        public int enemyCount;
        /// <summary>
        /// Parent that CreateEnemy places each enemy slot under, keeping the slot's own local
        /// values.
        /// </summary>
        public Transform enemySlotContainer;

        /// <summary>
        /// enemyTargetNum is used in two ways. UseDeckCard and GuideOut treat it as a 0-based index
        /// into stageEnemyDataList. MultiAttackAndTargetReset stores a 1-based stand position in it
        /// and subtracts 1 before indexing.
        /// </summary>
        [SerializeField]
        private GameObject enemySlot;
        //エネミーセッティング用
        private int enemyTargetNum = 0;
        [SerializeField]
        private GameObject[] enemySpine;
        /// <summary>
        /// Boss enemies get the boss status prefab at local x 1.5, and normal enemies get the
        /// normal prefab at x 0. Both start at zero scale until NormalEnemyAppear or BossView grows
        /// them.
        /// </summary>
        [SerializeField]
        private GameObject enemyStatusSpritesBoss;
        [SerializeField]
        private GameObject enemyStatusSpritesNormal;

        /// <summary>
        /// Effect spawned at each non-boss enemy by NormalEnemyAppear, parented under
        /// EffectViewSlot.
        /// </summary>
        [SerializeField]
        private GameObject QuestNormalEnemyInitEffect;
        
        /// <summary>
        /// Hint marks shown during guide steps. Indices 0, 1, 2, 4 and 5 are used, so the array
        /// needs at least six entries, and Start hides every one of them.
        /// </summary>
        [SerializeField]
        private GameObject[] pointUpMark;

        /// <summary>
        /// skillCardList holds the live card buttons in display order. DeckRefreshByUseSkill
        /// removes a used card and slides the rest to deckCardPosition by their new list index, so
        /// list order and slot positions stay aligned.
        /// </summary>
        [Header("▼ Deck Card Setup")]
        //スキルカードPrefab
        [SerializeField]
        private GameObject deckCardPrefab;
        //スキルカードボタンセッティング用
        private List<QuestTutorialSkillCardButtonView> skillCardList = new List<QuestTutorialSkillCardButtonView>();
        //スキルカードボタンセッティング用
        private List<DeckCardAsset> deckCardAssets = new List<DeckCardAsset>();
        //スキルカードグループ
        [SerializeField]
        private Transform deckCardGroup;
        //スキルカードボタンの生成位置
        [SerializeField]
        private Transform[] deckCardPosition;
        //１つ目のスキルカード変更用
        [SerializeField]
        private GameObject pointMark6Button;
        //スキルとバトル中
        private bool isSkill;
        //選択されたスキル
        private int usedCardDataId = 0;
        /// <summary>
        /// StartSkill sets this together with usedCardDataId. That lets GuideOut step 2 replay the
        /// chosen card through UseDeckCard after the wave-1 dialogue, when the card is not used at
        /// the moment of the tap.
        /// </summary>
        private int usedcardMstId = 0;

        /// <summary>
        /// Inspector list of deck card master IDs. GetCardImage and CreateDeck each read the first
        /// five, so the array needs at least five entries.
        /// </summary>
        public int[] cardMstId;

        /// <summary>
        /// GetArtImage and CreateArt read only artCardMstId[0]. usedArt makes OnClickShowArtDetail
        /// act only once, because nothing in this class sets it back to false.
        /// </summary>
        [Header("▼ Deck Art Setup")]
        //アートカードPrefab
        [SerializeField]
        private GameObject artCardPrefab;
        //アートカードボタンセッティング用
        private List<DeckCardAsset> artCardAssets = new List<DeckCardAsset>();
        //アートカードグループ
        [SerializeField]
        private Transform artCardGroup;
        //アート武器を選択してるか確認用
        private bool usedArt;
        //テストするアート武器
        public int[] artCardMstId;
        //アート武器を動作するときに移動するアニメーション
        [SerializeField]
        private Animator artListWindow;

        /// <summary>
        /// Parent for the summon cut-in and its clear effect. Each gets an EffectDel that removes
        /// it after 3 s.
        /// </summary>
        [SerializeField]
        private Transform cutinSummonContainer;
        [SerializeField]
        private GameObject cutinSummon;
        [SerializeField]
        private GameObject cutinSummonClear;

        //ステージ上に表示されているキャラクター・エネミーデータを保持するリスト
        private List<QuestStageCharacterData> stageCharacterDataList = new List<QuestStageCharacterData>();
        /// <summary>
        /// Both lists fill in creation order through AddQuestStageCharacterDataList and
        /// AddQuestStageEnemyDataList, and the code addresses units by fixed index. Character 0
        /// performs the player's attacks and receives the cool timer, and enemy 2 is treated as the
        /// wave-3 boss. ClearEnemyObject empties the enemy list; nothing here removes characters.
        /// </summary>
        private List<QuestStageCharacterData> stageEnemyDataList = new List<QuestStageCharacterData>();

        /// <summary>
        /// Gate for CheckConnectAttack. TutorialGuideIn sets it to false for every talk, GuideOut
        /// clears it during steps 11 and 12, and MarkHide sets it to its isTouch argument when its
        /// delay ends.
        /// </summary>
        [System.NonSerialized]
        public bool isEnemyTouchable;

        /// <summary>
        /// In wave 3, once this is true, UseDeckCard targets only enemy 2 instead of enemies 0 and
        /// 1.
        /// </summary>
        [System.NonSerialized]
        public bool lastBossInit;

        //現在保有しているSPの値
        private float spValueNow = spValueFull;

        /// <summary>
        /// Update redraws spGauge and spValueText every frame from spValueNow, so changing
        /// spValueNow is enough to update the display on the next frame.
        /// </summary>
        [Header("▼ Public Setup")]
        [SerializeField]
        private Image spGauge;
        [SerializeField]
        private Text spValueText;

        /// <summary>
        /// Hidden while SetupBackground loads the texture, and shown again after every sprite has
        /// been assigned.
        /// </summary>
        [SerializeField]
        private GameObject backgroundContainer;
        /// <summary>
        /// Every renderer in this array receives the same loaded background sprite.
        /// </summary>
        [SerializeField]
        private SpriteRenderer[] backgroundSprite;

        /// <summary>
        /// Plays the boss appearance direction; PlayBossAppear waits for its completion callback
        /// before advancing the step.
        /// </summary>
        [SerializeField]
        private QuestBattleDirectionContainerView directionContainerView;

        //ガイド
        [SerializeField]
        private TutorialConversationPopupView guideGroup;

        //ガイド
        [System.NonSerialized]
        public int waveNumber = 1;
        /// <summary>
        /// waveNumber picks the per-wave branch in MultiAttackAndTargetReset, StartSkill and
        /// UseDeckCard. Values 1, 2 and 3 have branches, and any other value does nothing there.
        /// Together with totalWaveNumber it forms the WaveNumberView text; for example, wave 2
        /// shows 2/3.
        /// </summary>
        [System.NonSerialized]
        public int totalWaveNumber = 3;
        /// <summary>
        /// Stays 1 until Initialize copies the value from InitData. CreateCharacter uses it as the
        /// character ID for stand position 2, and stores its model's ID as userId for every player
        /// unit.
        /// </summary>
        private int characterMstId = 1;
        /// <summary>
        /// Selects the stage record that supplies the normal and boss BGM names, the background
        /// image and the background effect.
        /// </summary>
        private int questStageMstId = 1;

        /// <summary>
        /// Uniform local scale applied to each player spine in CreateCharacter.
        /// </summary>
        private float characterSpineSize = 0.65f;

        /// <summary>
        /// Current scripted step; the switches here cover 1 to 16. TutorialGuideIn chooses the
        /// dialogue for it, and GuideOut chooses the action. Many coroutines raise it by one when
        /// they finish, OnTapControllButton raises it at step 14, and wave-1 attacks set it to 2.
        /// </summary>
        [System.NonSerialized]
        public int tutorialGuideNumber = 1;
        
        /// <summary>
        /// talkerSide and guideComment are parallel lists: entry i of each gives one dialogue line
        /// and the side number of its speaker. TutorialGuideIn clears and refills both before
        /// passing them to guideGroup.
        /// </summary>
        private List<int> talkerSide = new List<int>();
        private List<string> guideComment = new List<string>();

        /// <summary>
        /// True while a guide talk is open. TutorialGuideIn ignores calls while it is set, and
        /// GuideOut does nothing unless it is set, so each talk is opened once and closed once.
        /// </summary>
        [System.NonSerialized]
        public bool guideCheck;

        //黒
        [SerializeField]
        private GameObject blackFrame;
        /// <summary>
        /// BlackViewSet fades this image. blackFrame stays active during the fade and ends in the
        /// state given by afterView.
        /// </summary>
        [SerializeField]
        private Image blackImage;
        private GameObject currentViewGuide;

        [SerializeField]
        private Transform SceneCameraGroup;
        //raycast用
        [SerializeField]
        private Camera frontSpriteCamera;
        /// <summary>
        /// Shaken together with frontSpriteCamera in Update. Only the front camera is used for
        /// raycasts and world-to-screen projection.
        /// </summary>
        [SerializeField]
        private Camera backSpriteCamera; 

        /// <summary>
        /// World positions are projected to screen by frontSpriteCamera, then into this rect with
        /// mainCanvasCamera. That gives the local positions for popups, chat bubbles, buff icons
        /// and status UI.
        /// </summary>
        [SerializeField]
        private RectTransform mainCanvasRectTransform;

        [SerializeField]
        private Camera mainCanvasCamera;

        //ui View
        [SerializeField]
        private Transform uiMainView;

        //ウェーブナンバー
        [SerializeField]
        private Text waveView;

        /// <summary>
        /// Prefab for the speech bubbles that ChatCreate places above a player unit.
        /// </summary>
        [SerializeField]
        private GameObject chatTextView;

        /// <summary>
        /// Parent for the join effect in AddCharacterInit and the normal-enemy appear effect.
        /// </summary>
        [SerializeField]
        private Transform EffectViewSlot;

        /// <summary>
        /// Seconds left before the player may act again. Update counts it down and clamps it at 0,
        /// and CheckConnectAttack ignores input while it is above 0. Attacks and card uses set it
        /// to actionDelayTimeBase.
        /// </summary>
        private float coolTimeCheck = 0f;
        /// <summary>
        /// Cool time in seconds after each attack or card use. The same value drives the white fill
        /// on every card and the main unit's cool timer gauge, so all three drain together over 4
        /// s.
        /// </summary>
        private float actionDelayTimeBase = 4f;

        /// <summary>
        /// Camera group position captured in Start. Every zoom tween returns here, and zooms keep
        /// this z so only x and y move.
        /// </summary>
        private Vector3 cameraGroupOrignalPos;

        //enemyActiveターゲット決定用リスト
        private List<QuestCharacterActionView> normalConnectAttackTargetList = new List<QuestCharacterActionView>();

        //敵にタッチしたか判断用
        private bool touchCheck;

        //boss出現時敵へのズームアップ
        private bool enemyAppearCheck;

        //backgroundShake machine 
        private float shake = 0;
        /// <summary>
        /// shake holds the remaining shake. Update subtracts deltaTime × decreaseFactor each frame,
        /// so ScreenCameraShakeWithTime(1) lasts about 0.5 s with decreaseFactor 2, and each camera
        /// is offset by up to shakeAmount (0.5) in a random direction.
        /// </summary>
        private float shakeAmount = 0.5f;
        private float decreaseFactor = 2f;
        /// <summary>
        /// Local rest positions of the two cameras, taken in Start. Update adds the random offset
        /// to these rather than to the current position, so repeated frames never drift, and it
        /// restores them exactly when the shake ends.
        /// </summary>
        private Vector3 originalPosCameraFront;
        private Vector3 originalPosCameraBackground;

        //後ろの動作を止める
        [System.NonSerialized]
        public bool beforeWaveTransitionTalk;

        //Bossを毎enemyが削除しなくなるためこれで判断
        private bool lastEnemysAttack;

        /// <summary>
        /// Looks up the behaviour of whichever Arbor state is current at the time of the call, so
        /// SkillCardTouched reaches the active tutorial state. It needs an ArborFSM on the same
        /// object.
        /// </summary>
        public QuestTutorialFsmBase FsmBase
        {
            get
            {
                var fsm = GetComponent<Arbor.ArborFSM>();
                return fsm.currentState.GetBehaviour<QuestTutorialFsmBase>();
            }
        }

        /// <summary>
        /// The tutorial screen hides the shared header and footer but keeps touch particles.
        /// </summary>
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
            get { return true; }
        }

        /// <summary>
        /// ウェーブ始めに表示するナンバー
        /// </summary>
        public void WaveNumberView()
        {
            waveView.text = waveNumber.ToString() + "/" + totalWaveNumber.ToString();
        }


        /// <summary>
        /// コントローラーのセットアップ
        /// </summary>
        /// <param name="data">コントロラーのインスタンス化時に渡される引数</param>
        public override void Initialize(BaseInitialData data)
        {
            // Only copies the two IDs. Until this runs, both stay at 1, and SetupBackground,
            // CreateCharacter and the BGM lookups would use that default.
            var viewData = data as InitData;

            characterMstId      =   viewData.characterMstId;
            questStageMstId     =   viewData.questStageMstId;
        }

        /// <summary>
        /// スタート処理
        /// </summary>
        private void Start()
        {
            // Hides every hint mark, draws the initial full SP gauge, and records the camera
            // positions that zooms and shakes return to. Zoom or shake tweens started before Start
            // runs would return to a zero position.
            for (int i = 0; i < pointUpMark.Length; i++)
            {
                pointUpMark[i].SetActive(false);
            }

            spGauge.fillAmount = spValueNow / spValueFull;
            spValueText.text = spValueNow.ToString("N0");

            cameraGroupOrignalPos = cameraGroup.position;
            originalPosCameraFront = frontSpriteCamera.transform.localPosition;
            originalPosCameraBackground = backSpriteCamera.transform.localPosition;

        }

        /// <summary>
        /// 背景画像のセットアップ
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        public IEnumerator SetupBackground(Action callback)
        {
            // Hides the container and starts the stage's normal-wave BGM, then waits for the
            // texture loader coroutine. The loader's callback assigns the sprite to every
            // background renderer before the caller's callback runs and the container is shown
            // again.
            backgroundContainer.SetActive(false);
            var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(questStageMstId);
            
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(questStageMstModel.NormalWaveBgmQueueSheetName, true);
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(questStageMstModel.NormalWaveBgmQueueSheetName, questStageMstModel.NormalWaveBgmQueueName);

            yield return StartCoroutine(
                AriesSingleton<BackgroundAssetLoader>.Instance.LoadQuestBackgroundTexture(questStageMstModel.BackgroundImageResourceName, res =>
                {
                    foreach (var sprite in backgroundSprite)
                    {
                        sprite.sprite = res;
                    }

                }));

            if (callback != null)
            {
                callback();
            }
            backgroundContainer.SetActive(true);
            yield break;
        }

        /// <summary>
        /// 背景動
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        public IEnumerator MoveBackground(float duration, float delay, Action callback)
        {
            // After the delay, starts the stage's background effect and calls back right away. The
            // effect's own completion callback only logs.
            yield return new WaitForSeconds(delay);

            var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(questStageMstId);
            RenvaNix.Core.Common.SingletonMonoBehaviour<BackgroundEffectParts>.Instance.InitiateEffect(battleResourceManager, questStageMstModel.BackgroundEffectResourceName, () =>
            {
                Debug.LogWarning("load complete");
            });
            if (callback != null)
            {
                callback();
            }
            yield break;
        }

        /// <summary>
        /// update
        /// </summary>
        private void Update()
        {
            // While shake is positive, both cameras jitter around their rest positions. Once it
            // drops below 0, it is pinned to 0 and the cameras are put back exactly.
            if (shake > 0)
            {
                frontSpriteCamera.transform.localPosition = originalPosCameraFront + UnityEngine.Random.insideUnitSphere * shakeAmount;
                backSpriteCamera.transform.localPosition = originalPosCameraBackground + UnityEngine.Random.insideUnitSphere * shakeAmount;
                shake -= UnityEngine.Time.deltaTime * decreaseFactor;

                if (shake < 0)
                {
                    shake = 0f;
                    frontSpriteCamera.transform.localPosition = originalPosCameraFront;
                    backSpriteCamera.transform.localPosition = originalPosCameraBackground;
                }
            }

            // Redrawn every frame, so any change to spValueNow shows on the next frame. N0 rounds
            // to a whole number; for example, 189.6 shows as 190.
            spGauge.fillAmount = spValueNow / spValueFull;
            spValueText.text = spValueNow.ToString("N0");

            // Counts the cool time down and clamps it at 0 before touch linking runs, so a touch
            // in the frame where the cool time reaches 0 is already accepted.
            if (coolTimeCheck > 0)
            {
                coolTimeCheck -= Time.deltaTime;
                if (coolTimeCheck <= 0)
                {
                    coolTimeCheck = 0;
                }
            }
            CheckConnectAttack();
        }

        /// <summary>
        /// 連続攻撃機能チェック
        /// </summary>
        private void CheckConnectAttack()
        {
            //クールタイムの場合を考虑
            if (isEnemyTouchable == false) { return; }
            // During cool time even a button release returns here. touchCheck and the target list
            // then keep their state until a later frame with no cool time.
            if (coolTimeCheck > 0) { return; }

            // A new press clears the previous selection. touchCheck then stays true until release,
            // so holding and dragging across enemies keeps adding targets.
            if (UnityEngine.Input.GetMouseButtonDown(0))
            {
                touchCheck = true;
                normalConnectAttackTargetList.Clear();
            }
            //敵にタッチ@なしの場合
            if (touchCheck == false) { return; }

            // Each frame the button is held, a ray from the front camera through the pointer picks
            // the first collider hit. Only objects tagged Enemy or Boss count.
            if (UnityEngine.Input.GetMouseButton(0))
            {
                UnityEngine.Ray ray = new UnityEngine.Ray();
                UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();

                ray = frontSpriteCamera.ScreenPointToRay(UnityEngine.Input.mousePosition); // rayにカメラ位置と触った場所を代入
                if (Physics.Raycast(ray.origin, ray.direction, out hit)) // 実際にレイを撃ち、当たったものがあればhitに入る
                {
                    if (hit.collider.gameObject.tag == "Enemy"
                    || hit.collider.gameObject.tag == "Boss")
                    {
                        // Disabling the hit collider stops the same enemy from being hit again on
                        // later frames of the drag, so each enemy enters the list at most once per
                        // drag. MultiAttackAndTargetReset turns the colliders back on.
                        hit.collider.GetComponent<BoxCollider>().enabled = false;
                        var questCharacterActionView = hit.collider.transform.GetComponent<QuestCharacterActionView>();
                        normalConnectAttackTargetList.Add(hit.collider.transform.GetComponent<QuestCharacterActionView>());

                        //２つ目になったら
                        if (normalConnectAttackTargetList.Count() > 1)
                        {
                            // From the second target on, the new target and the first one both
                            // show the linked mark, and the previous target's line is stretched to
                            // the new one. The marks and lines form a chain in drag order.
                            questCharacterActionView.connectedSelectedMark.SetActive(true);
                            // previousTargetIndex is the index of the previous target, so the line runs from
                            // the previous mark to the new one. Example: with three targets, index
                            // 1's connectedLine is drawn from index 1 to index 2.
                            int previousTargetIndex = normalConnectAttackTargetList.Count() - 2;
                            var characterAction1 = normalConnectAttackTargetList[0];

                            var characterAction2 = normalConnectAttackTargetList[previousTargetIndex];

                            if (!characterAction1.connectedSelectedMark.activeInHierarchy)
                            {
                                characterAction1.connectedSelectedMark.SetActive(true);
                            }
                            characterAction2.connectedLine.SetPosition(0, characterAction2.connectedSelectedMark.transform.position);
                            characterAction2.connectedLine.SetPosition(1, questCharacterActionView.connectedSelectedMark.transform.position);
                        }

                    }
                }
            }

            // Release ends the drag and resolves whatever was selected.
            if (Input.GetMouseButtonUp(0))
            {
                touchCheck = false;
                MultiAttackAndTargetReset();
            }
        }

        /// <summary>
        /// 連続攻撃が失敗された場合、赤いマーク外す
        /// </summary>
        private void MultiAttackAndTargetReset()
        {
            //選択した相手が複数か
            if (normalConnectAttackTargetList.Count() > 1)
            {
                // Two or more targets: every enemy marker and line is cleared and every collider
                // is re-enabled. The first two targets' colliders are then turned off again, and
                // only those two are attacked whatever the list length; dragging across three
                // enemies hits the first two.
                for (int i = 0; i < normalConnectAttackTargetList.Count(); i++)
                {
                    if (normalConnectAttackTargetList[i].isEnemy == true)
                    {
                        var connectedLine = normalConnectAttackTargetList[i].connectedLine;
                        connectedLine.SetPosition(0, Vector3.zero);
                        connectedLine.SetPosition(1, Vector3.zero);

                        normalConnectAttackTargetList[i].connectedSelectedMark.SetActive(false);
                    }
                    normalConnectAttackTargetList[i].GetComponent<BoxCollider>().enabled = true;
                }
                normalConnectAttackTargetList[0].GetComponent<BoxCollider>().enabled = false;
                normalConnectAttackTargetList[1].GetComponent<BoxCollider>().enabled = false;

                var actionview1 = normalConnectAttackTargetList[0];
                var actionview2 = normalConnectAttackTargetList[1];

                var status1 = actionview1.statusGroupManagerQuest;
                var status2 = actionview2.statusGroupManagerQuest;

                // Cards are locked for the attack, and a flat 10 SP is charged for a linked
                // attack, the same as for a single marked target.
                CardDeckEnableChange(false);

                spValueNow -= 10;

                List<QuestCharacterActionView> targetAction = new List<QuestCharacterActionView>();
                List<QuestCharacterStatusUiView> targetStatus = new List<QuestCharacterStatusUiView>();

                // Wave 1 only records a normal attack and moves to guide step 2, whose GuideOut
                // attacks enemy 0 after the dialogue. Waves 2 and 3 attack at once through
                // character 0, then start the 4 s cool time on every card and on the unit's gauge.
                switch (waveNumber)
                {
                    case 1:
                        tutorialGuideNumber = 2;
                        isSkill = false;
                    break;

                    case 2:
                        targetAction.Add(actionview1);
                        targetAction.Add(actionview2);
                        targetStatus.Add(status1);
                        targetStatus.Add(status2);

                        stageCharacterDataList[0].characterAction.ActionNomalPlayInTutorial(transform.GetComponent<QuestTutorialController>(), targetAction, targetStatus);

                        skillCardList.ForEach(x =>
                        {
                            CardCoolTimeEffect(x, actionDelayTimeBase);
                        });
                        coolTimeCheck = actionDelayTimeBase;
                        stageCharacterDataList[0].characterAction.coolTimer.SetTimeGauge(actionDelayTimeBase);
                        break;

                    case 3:
                        targetAction.Add(actionview1);
                        targetAction.Add(actionview2);
                        targetStatus.Add(status1);
                        targetStatus.Add(status2);
                        stageCharacterDataList[0].characterAction.ActionNomalPlayInTutorial(transform.GetComponent<QuestTutorialController>(), targetAction, targetStatus);

                        skillCardList.ForEach(x =>
                        {
                            CardCoolTimeEffect(x, actionDelayTimeBase);
                        });
                        coolTimeCheck = actionDelayTimeBase;
                        stageCharacterDataList[0].characterAction.coolTimer.SetTimeGauge(actionDelayTimeBase);
                        //画面下にあるドラゴンがタップしていただきたいです
                        if (tutorialGuideNumber == 13 && lastEnemysAttack == false)
                        {
                            // Setting lastEnemysAttack first means later attacks at step 13 do not
                            // start a second EnemyLastAllAttack. StartSkill and the single-target
                            // branch use the same guard, so only the first action of any kind
                            // schedules it.
                            lastEnemysAttack = true;
                            StartCoroutine(EnemyLastAllAttack(3f));
                        }
                    break;
                }

            }
            else if (normalConnectAttackTargetList.Count() == 1)
            {
                //もし今のターゲットがマークありの場合
                if (normalConnectAttackTargetList[0].enemyTargetAnimt.GetBool("Marked") == true)
                {
                    // A single target attacks only if it was already marked. The first tap and
                    // release on an enemy marks it; a second tap and release on that marked enemy
                    // attacks it.
                    for (int i = 0; i < normalConnectAttackTargetList.Count(); i++)
                    {
                        if (normalConnectAttackTargetList[i].isEnemy == true)
                        {
                            normalConnectAttackTargetList[i].enemyTargetAnimt.SetBool("Marked", false);
                            normalConnectAttackTargetList[i].connectedSelectedMark.SetActive(false);
                        }
                        normalConnectAttackTargetList[i].GetComponent<BoxCollider>().enabled = true;
                    }
                    // The loop re-enabled the attacked enemy's collider, and this turns it off
                    // again. The enemy can't be picked until something enables the collider once
                    // more.
                    normalConnectAttackTargetList[0].GetComponent<BoxCollider>().enabled = false;
                    var targetEnemy = normalConnectAttackTargetList[0];

                    spValueNow -= 10;

                    List<QuestCharacterActionView> targetAction = new List<QuestCharacterActionView>();
                    List<QuestCharacterStatusUiView> targetStatus = new List<QuestCharacterStatusUiView>();

                    switch (waveNumber)
                    {
                        case 1:
                            tutorialGuideNumber = 2;
                            isSkill = false;
                        break;

                        case 2:
                            // standPositionNumber is 1-based, so stand position 2 maps to
                            // stageEnemyDataList[1]. This relies on the enemy list order matching
                            // stand positions.
                            enemyTargetNum = (targetEnemy.standPositionNumber);

                            targetAction.Add(stageEnemyDataList[enemyTargetNum - 1].characterAction);
                            targetStatus.Add(stageEnemyDataList[enemyTargetNum - 1].characterStatus);
                            stageCharacterDataList[0].characterAction.ActionNomalPlayInTutorial(transform.GetComponent<QuestTutorialController>(), targetAction, targetStatus);

                            skillCardList.ForEach(x =>
                            {
                                CardCoolTimeEffect(x, actionDelayTimeBase);
                            });
                            coolTimeCheck = actionDelayTimeBase;
                            stageCharacterDataList[0].characterAction.coolTimer.SetTimeGauge(actionDelayTimeBase);
                        break;

                        case 3:
                            enemyTargetNum = (targetEnemy.standPositionNumber);

                            targetAction.Add(stageEnemyDataList[enemyTargetNum - 1].characterAction);
                            targetStatus.Add(stageEnemyDataList[enemyTargetNum - 1].characterStatus);
                            stageCharacterDataList[0].characterAction.ActionNomalPlayInTutorial(transform.GetComponent<QuestTutorialController>(), targetAction, targetStatus);

                            skillCardList.ForEach(x =>
                            {
                                CardCoolTimeEffect(x, actionDelayTimeBase);
                            });
                            coolTimeCheck = actionDelayTimeBase;
                            stageCharacterDataList[0].characterAction.coolTimer.SetTimeGauge(actionDelayTimeBase);
                            //画面下にあるドラゴンがタップしていただきたいです
                            if (tutorialGuideNumber == 13 && lastEnemysAttack == false)
                            {
                                lastEnemysAttack = true;
                                StartCoroutine(EnemyLastAllAttack(3f));
                            }
                        break;
                    }
                }
                //もし今のターゲットがマークなしの場合
                else
                {
                    // Unmarked tap: every enemy's mark is cleared and its collider restored, then
                    // only the tapped enemy is marked. At most one enemy is marked at a time, and
                    // no SP is spent.
                    for (int i = 0; i < stageEnemyDataList.Count; i++)
                    {
                        stageEnemyDataList[i].characterAction.connectedSelectedMark.SetActive(false);
                        stageEnemyDataList[i].characterAction.enemyTargetAnimt.SetBool("Marked", false);
                        stageEnemyDataList[i].characterAction.GetComponent<BoxCollider>().enabled = true;
                    }
                    normalConnectAttackTargetList[0].enemyTargetAnimt.SetBool("Marked", true);
                }
            }
        }

        /// <summary>
        /// カードデッキ can touch progress
        /// </summary>
        public void CardDeckEnableChange(bool enable)
        {
            // Toggles every card button already in skillCardList. Cards that CreateDeck has not
            // created yet start non-interactable anyway.
            skillCardList.ForEach(x => { x.button.interactable = enable; });
        }

        public void SkillCardTouched(int CardDataId, int cardMstId)
        {
            // Forwards the tap to the current FSM state's OnSkillAttack rather than using the card
            // here. That state decides what happens next.
            FsmBase.OnSkillAttack(CardDataId, cardMstId);
        }

        public void StartSkill(int CardDataId, int cardMstId)
        {
            // Card slots 0, 1 and 3 play one select sound, and slots 2 and 4 another. Any other
            // CardDataId plays none, but the rest of the method still runs.
            switch (CardDataId)
            {
                case 0:
                case 1:
                case 3:
                    //effect se//▼
                    RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play("se_select", "se_select@06");
                break;
                case 2:
                case 4:
                    //effect se
                    RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play("se_select", "se_select@08");
                break;
            }

            usedCardDataId = CardDataId;
            usedcardMstId = cardMstId;

            // Hides the first three hint marks and locks the deck before spending the skill's SP
            // cost. The card can't be tapped again while the attack or the wave-1 dialogue runs.
            pointUpMark[0].SetActive(false);
            pointUpMark[1].SetActive(false);
            pointUpMark[2].SetActive(false);
            CardDeckEnableChange(false);
            var cardMstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(cardMstId);
            var skillModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(cardMstModel.QuestSkillMstId);

            spValueNow -= skillModel.Sp;

            // Wave 1 only records the choice and moves to step 2, where GuideOut calls UseDeckCard
            // with the stored IDs after the talk. Waves 2 and 3 use the card at once, and wave 3
            // at step 13 also schedules the boss's all-target attack once.
            switch (waveNumber)
            {
                case 1:
                    tutorialGuideNumber = 2;
                    isSkill = true;
                break;

                case 2:
                    UseDeckCard(usedCardDataId, usedcardMstId);
                break;

                case 3:
                    UseDeckCard(usedCardDataId, usedcardMstId);
                    if (tutorialGuideNumber == 13 && lastEnemysAttack == false)
                    {
                        lastEnemysAttack = true;
                        StartCoroutine(EnemyLastAllAttack(3f));
                    }
                break;
            }

        }

        //camera shake animation
        public void ScreenCameraShakeWithTime(float term)
        {
            // Replaces any shake still running rather than adding to it; Update decays the value.
            shake = term;
        }

        /// <summary>
        /// back ground black view
        /// </summary>
        public void BlackScreenView()
        {
            blackFrame.SetActive(true);
        }

        /// <summary>
        /// black screen view setting
        /// </summary>
        public void BlackViewSet(float endAlpha,float delayTime, float playTime,bool afterView)
        {
            // The frame is shown before the fade starts. After delayTime, the image fades to
            // endAlpha over playTime, and afterView then decides whether the frame stays visible;
            // for example, (0, 0, 0.5, false) fades out over 0.5 s and hides it.
            blackFrame.SetActive(true);
            blackImage.DOFade(endAlpha, playTime).SetDelay(delayTime).OnComplete(() =>
            {
                blackFrame.SetActive(afterView);
            });
        }

        //speach for tutorial
        public void TutorialGuideNext()
        {
            guideGroup.CharacterTalk();
        }


        public void GuideOut()
        {
            // Runs the action for the current step when a talk closes. Without an open talk it
            // does nothing, and it always clears guideCheck at the end so the next TutorialGuideIn
            // can open.
            if (guideCheck == false) { return; }
            List<QuestCharacterActionView> actionList = new List<QuestCharacterActionView>();
            List<QuestCharacterStatusUiView> statusList = new List<QuestCharacterStatusUiView>();

            switch (tutorialGuideNumber)
            {
                //get skill
                case 1:
                //skill attack
                    CardDeckEnableChange(true);
                    // Step 1 unlocks the deck and shows two hint marks. MarkHide hides each after
                    // 2 s and only then allows enemy touches.
                    pointUpMark[0].SetActive(true);
                    StartCoroutine(MarkHide(2f, 0, true));
                    pointUpMark[1].SetActive(true);
                    StartCoroutine(MarkHide(2f, 1, true));
                    break;

                // Step 2 carries out the choice recorded in wave 1. A card goes through
                // UseDeckCard with the stored IDs; a normal attack hits enemy 0 and then starts
                // the cool time on every card and on character 0's gauge.
                case 2:
                    Debug.LogWarning("check user selected menu");

                    //normal attack at first
                    if (isSkill)
                    {
                        UseDeckCard(usedCardDataId, usedcardMstId);
                    }

                    else
                    {
                        enemyTargetNum = 0;
                        actionList.Add(stageEnemyDataList[enemyTargetNum].characterAction);
                        statusList.Add(stageEnemyDataList[enemyTargetNum].characterStatus);
                        stageCharacterDataList[0].characterAction.ActionNomalPlayInTutorial(transform.GetComponent<QuestTutorialController>(), actionList, statusList);

                        skillCardList.ForEach(x =>
                        {
                            CardCoolTimeEffect(x, actionDelayTimeBase);
                        });
                        coolTimeCheck = actionDelayTimeBase;
                        stageCharacterDataList[0].characterAction.coolTimer.SetTimeGauge(actionDelayTimeBase);
                    }

                    break;

                // Step 3 has no action; the talk closing is all that happens.
                case 3:

                    break;

                case 4:
                    // Steps 4 and 6 clear beforeWaveTransitionTalk. Step 4 unlocks cards with one
                    // hint, step 5 locks them, and step 6 brings in the helper unit.
                    beforeWaveTransitionTalk = false;
                    Debug.LogWarning("play time~");
                    CardDeckEnableChange(true);
                    pointUpMark[0].SetActive(true);
                    StartCoroutine(MarkHide(2f, 0, true));

                    break;

                case 5:
                    CardDeckEnableChange(false);
                    break;

                case 6:
                    beforeWaveTransitionTalk = false;
                    Debug.LogWarning("other charcter in!! create!!");
                    StartCoroutine(FriendPlayerCharacterCreate(2f));
                    break;

                case 7:
                    Debug.LogWarning("after new character in, and comment end");
                    CardDeckEnableChange(true);
                    pointUpMark[0].SetActive(true);
                    StartCoroutine(MarkHide(2f, 0, true));
                    break;
                // Step 8 clears the boss spine's isSummon flag and shows a line above character 1.
                // Character 1 then attacks the boss (enemy 2), and NextConversation raises the
                // step 2 s later without opening a talk.
                case 8:
                    Debug.LogWarning("ibara hime attack, damage small");

                    //仮面の変更
                    stageEnemyDataList[2].characterAction.OwnSpineUnitContainer.GetComponent<Alice.Manager.Common.EnemySpineManager>().EnemySpineObject.GetComponent<SpineMecanimEvents>().isSummon = false;

                    ChatCreate(1, "被紡車刺傷吧！");

                    enemyTargetNum = 2;

                    actionList.Add(stageEnemyDataList[enemyTargetNum].characterAction);
                    statusList.Add(stageEnemyDataList[enemyTargetNum].characterStatus);
                    stageCharacterDataList[1].characterAction.ActionNomalPlayInTutorial(transform.GetComponent<QuestTutorialController>(), actionList, statusList);
                    StartCoroutine(NextConversation(2f));
                    break;

                // Steps 9 and 10 have the boss attack character 1 and then character 0. Each
                // coroutine raises the step when it ends.
                case 9:
                    StartCoroutine(BossAttackToPlayer(1f, 1));
                    break;

                case 10:
                    StartCoroutine(BossAttackToPlayer(.5f, 0));
                    break;

                // Steps 11 and 12 keep enemy touches off while the three new units enter and while
                // the buff and debuff play.
                case 11:
                   isEnemyTouchable = false;
                   CardDeckEnableChange(false);
                   StartCoroutine(LastNewPlayerCharacterCreate(2f));
                break;

                case 12:
                    isEnemyTouchable = false;
                    StartCoroutine(BuffAndDebuff());
                break;

                case 13:
                    CardDeckEnableChange(true);
                    pointUpMark[0].SetActive(true);
                    StartCoroutine(MarkHide(2f, 0, true));
                break;

                // Steps 14 and 15 show the hints for the art toggle and the art button.
                // OnTapControllButton and OnClickShowArtDetail hide them again.
                case 14:
                    pointUpMark[4].SetActive(true);
                break;

                case 15:
                    pointUpMark[5].SetActive(true);
                break;

                // Step 16 unlocks the cards and re-enables the boss collider so the boss can be
                // targeted by touch again.
                case 16:
                    CardDeckEnableChange(true);
                    stageEnemyDataList[2].characterAction.GetComponent<BoxCollider>().enabled = true;
                    pointUpMark[0].SetActive(true);
                    StartCoroutine(MarkHide(2f, 0, true));
                break;
            }

            guideCheck = false;
        }

        private IEnumerator NextConversation(float delay)
        {
            // Only raises the step number after the delay. Opening the talk for the new step is
            // left to whoever calls TutorialGuideIn next.
            yield return new WaitForSeconds(delay);
            tutorialGuideNumber++;
        }

        /// <summary>
        /// chat create
        /// </summary>
        /// <param name="playerNum"></param>
        /// <param name="text"></param>
        private void ChatCreate(int playerNum, string text)
        {
            
            // Projects the unit's chat anchor through the front camera to screen, then into canvas
            // space, and places a new bubble there. playerNum indexes stageCharacterDataList, so
            // that unit must already exist. The bubble is positioned once and does not move with
            // the unit afterwards.
            Vector3 pos = frontSpriteCamera.WorldToScreenPoint(stageCharacterDataList[playerNum].characterAction.chatPos.transform.position);
            Vector2 anchoredPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, pos, mainCanvasCamera, out anchoredPosition);
            GameObject chatComment = Instantiate(chatTextView);
            chatComment.transform.SetParent(uiMainView, false);

            chatComment.transform.localPosition = anchoredPosition;
            chatComment.transform.localScale = Vector3.one;
            chatComment.transform.GetComponent<ChatTextView>().ChatText.text = text;
        }
        #region NEW setting for Tutorial
        /// <summary>
        /// enemy bose attack all // tutorial
        /// </summary>
        /// <returns></returns>
        /// 
        private IEnumerator EnemyLastAllAttack(float delay)
        {
            // After the delay, the boss plays action 4 and the method waits 1 s. It then hits
            // characters 0, 2, 3 and 4 (index 1 is skipped) with an effect, a random value from
            // 900 to 1099 and a damage animation, so stageCharacterDataList needs five entries.
            yield return new WaitForSeconds(delay);
            Debug.LogWarning("All attack enemy boss>>> ");
            stageEnemyDataList[2].characterAction.OnlyActionInTutorial(4);

            yield return new WaitForSeconds(1f);

            for (int i = 0; i < 5; i++)
            {
                if (i == 1) { continue; }

                GameObject effect = Instantiate(battleResourceManager.DamageEffect[0], Vector3.zero, Quaternion.identity);
                effect.transform.SetParent(sceneEffectRoot, false);
                effect.transform.position = stageCharacterDataList[i].characterAction.effectPos.transform.position;

                // Values use the normal popup prefab (isMyCharacter false) at full size. Property
                // 0 means no attribute overlay fade.
                ViewCharacterActionValue(stageCharacterDataList[i].characterAction, UnityEngine.Random.Range(900, 1100), 0, 1f, false);

                stageCharacterDataList[i].characterAction.animator.SetTrigger("Damage");
            }

            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play("se_attack", "se_attack@11_01");

            yield return new WaitForSeconds(1f);
            // The step advances 1 s after the hits and the attack sound.
            tutorialGuideNumber++;
            yield break;
        }

        /// <summary>
        /// 検証のため　スキル調整
        /// </summary>
        private IEnumerator BuffAndDebuff()
        {
            // Runs strictly in order: character 2 buffs character 0, then character 4 debuffs
            // enemy 2, then character 0 speaks. Each buff call is awaited and takes 1.5 s, so the
            // step advances about 1.5 + 1.5 + 1.5 + 1 = 5.5 s after the start.
            yield return StartCoroutine(BuffAction(2, 0, () => { }));
            ChatCreate(2, "去前面擋一下");

            yield return new WaitForSeconds(1.5f);

            yield return StartCoroutine(DeBuffAction(4, 2, () => { }));
            ChatCreate(4, "稍微弄軟一點");

            yield return new WaitForSeconds(1f);

            ChatCreate(0, "謝謝");

            tutorialGuideNumber++;
        }

        
        /// <summary>
        /// value picks the icon: a positive value shows the buff sprite of type, a negative value
        /// shows the debuff sprite, and zero keeps the prefab's own sprite. The icon rises and
        /// fades in, then fades out over 0.4 s after 0.6 s and destroys the whole mark object.
        /// </summary>
        private void BuffSpriteMove(Transform mark, Transform fallow, int type, int value)
        {
            var buffView = mark.GetComponent<BattleBuffView>();
            if (value > 0)
            {
                buffView.SetBuffSprite(type);
            }
            else if (value < 0)
            {
                buffView.SetDebuffSprite(type);
            }

            Image buffImage = buffView.BuffImage;

            // action value move, fade
            buffImage.GetComponent<RectTransform>().DOAnchorPosY(showDamageDomoveYposition, showDamageDuration).SetEase(Ease.InCubic);
            buffImage.DOFade(1, showBuffDuration);

            // action value move delay, fadeout
            buffImage.DOFade(0, showDamageDuration).SetDelay(showDamageDelay).OnComplete(() =>
            {
                Destroy(mark.gameObject);
            });
        }


        /// <summary>
        /// tutorialbuff
        /// </summary>
        /// <returns></returns>
        public IEnumerator BuffAction(int createdNum, int targetCreatedNum,Action callback)
        {
            //buff action
            stageCharacterDataList[createdNum].characterAction.OnlyActionInTutorial(1);
            // The caster plays action 1, and a second later the icon is placed over the target's
            // buff anchor in canvas space. ActionValueFallowTarget.Init gets the anchor, the
            // canvas, the canvas camera and GetTargetPositionAtFrontCamera. The target then plays
            // effect 3, and AllIconMax(5,5,5,5) is applied to its status.
            yield return new WaitForSeconds(1f);
            var buffPosition = frontSpriteCamera.WorldToScreenPoint(stageCharacterDataList[targetCreatedNum].characterAction.buffPos.transform.position);
            var buffLocalPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, buffPosition, mainCanvasCamera, out buffLocalPosition);
            GameObject buffset = Instantiate(uiResourceManager.buffAndDebuff);
            buffset.transform.SetParent(uiMainView, false);
            buffset.transform.localPosition = buffLocalPosition;
            buffset.transform.localScale = Vector3.one;

            var followTargetBuff = buffset.GetComponent<ActionValueFallowTarget>();
            followTargetBuff.Init(true, mainCanvasRectTransform, stageCharacterDataList[targetCreatedNum].characterAction.buffPos, mainCanvasCamera, GetTargetPositionAtFrontCamera, string.Empty);
            BuffSpriteMove(buffset.transform, stageCharacterDataList[targetCreatedNum].characterAction.buffPos.transform, 0, 1);
            stageCharacterDataList[targetCreatedNum].characterAction.OnlyEffectInTutorial(3);
            
            //status buff add
            stageCharacterDataList[targetCreatedNum].characterStatus.AllIconMax(5,5,5,5);
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play("se_battle", "se_battle@001");
            yield return new WaitForSeconds(.5f);

            if (callback != null)
            {
                callback();
            }
            yield break;
        }

        /// <summary>
        /// debuff action
        /// </summary>
        /// <returns></returns>
        public IEnumerator DeBuffAction(int createdNum, int targetEnemyCreatedNum, Action callback)
        {
            //buff action
            stageCharacterDataList[createdNum].characterAction.OnlyActionInTutorial(1);
            // Same sequence as BuffAction, but the target index refers to stageEnemyDataList. It
            // uses debuff sprite type 1, effect 4 and AllIconMax with -9 for each value.
            yield return new WaitForSeconds(1f);
            var buffPosition = frontSpriteCamera.WorldToScreenPoint(stageEnemyDataList[targetEnemyCreatedNum].characterAction.buffPos.transform.position);
            var buffLocalPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, buffPosition, mainCanvasCamera, out buffLocalPosition);
            GameObject buffset = Instantiate(uiResourceManager.buffAndDebuff);
            buffset.transform.SetParent(uiMainView, false);
            buffset.transform.localPosition = buffLocalPosition;
            buffset.transform.localScale = Vector3.one;

            var followTargetBuff = buffset.GetComponent<ActionValueFallowTarget>();
            followTargetBuff.Init(true, mainCanvasRectTransform, stageEnemyDataList[targetEnemyCreatedNum].characterAction.buffPos, mainCanvasCamera, GetTargetPositionAtFrontCamera, string.Empty);
            BuffSpriteMove(buffset.transform, stageEnemyDataList[targetEnemyCreatedNum].characterAction.buffPos.transform, 1, -1);
            stageEnemyDataList[targetEnemyCreatedNum].characterAction.OnlyEffectInTutorial(4);
            
            //status Debuff add
            stageEnemyDataList[targetEnemyCreatedNum].characterStatus.AllIconMax(-9, -9, -9, -9);
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play("se_battle", "se_battle@002");
            yield return new WaitForSeconds(.5f);

            if (callback != null)
            {
                callback();
            }
            yield break;
        }



        /// <summary>
        /// 新しいユニットが登場
        /// </summary>
        /// <param name="delay"></param>
        /// <returns></returns>
        private IEnumerator LastNewPlayerCharacterCreate(float delay)
        {
            // Starts three unit entries 1 s apart without waiting for any of them. They become
            // list indexes 2, 3 and 4 at stand positions 1, 4 and 5. CreateCharacter appends, so
            // each createdNum must equal the list count when that unit is added, or its chat line
            // appears over a different unit.
            StartCoroutine(NewPlayerCharacterCreate(2, 1, "仙杜瑞拉",4, 104, "來啊，有種就上啊"));
            yield return new WaitForSeconds(1f);

            StartCoroutine(NewPlayerCharacterCreate(3, 4, "小紅帽",3, 1, "一起來玩吧"));
            yield return new WaitForSeconds(1f);

            StartCoroutine(NewPlayerCharacterCreate(4, 5, "葛麗特",7, 349, "兄長大人，我們走吧？"));
            yield return new WaitForSeconds(delay);
            tutorialGuideNumber++;
            yield break;
        }


        /// <summary>
        /// 助っ人ユニットが登場
        /// </summary>
        /// <param name="delay"></param>
        /// <returns></returns>
        private IEnumerator FriendPlayerCharacterCreate(float delay)
        {
            // Adds one helper unit as list index 1 at stand position 3 and plays the radio voice.
            // The step advances after the delay; with 2 s, that comes after the unit's chat line
            // at 1.5 s.
            StartCoroutine(NewPlayerCharacterCreate(1, 3, "睡美人", 6, 330, "要上囉……呼……"));
            CharacterVoiceManager.PlayRadioMessageStart(8, 8);
            yield return new WaitForSeconds(delay);
            tutorialGuideNumber++;
            yield break;
        }

        /// <summary>
        /// キャラクター登場時に表示させるチュートリアル用のコメント
        /// </summary>
        /// <returns></returns>
        private IEnumerator NewPlayerCharacterCreate(int createdNum, int standPosNum, string name, int charType, int cardMstId, string comment)
        {
            // Starts the entry without waiting for it, then speaks 1.5 s later. By then
            // AddCharacterInit's 0.5 s wait has passed and the unit sits at index createdNum.
            StartCoroutine(AddCharacterInit(createdNum, standPosNum, name, charType, cardMstId, () =>
            {
            }));

            yield return new WaitForSeconds(1.5f);

            ChatCreate(createdNum, comment);

            yield return new WaitForSeconds(0.5f);
        }


        /// <summary>
        /// ボスの攻撃
        /// </summary>
        /// <param name="delayTime"></param>
        /// <param name="targetCreatedNum"></param>
        /// <returns></returns>
        private IEnumerator BossAttackToPlayer(float delayTime, int targetCreatedNum)
        {
            // After the delay, the boss (enemy 2) attacks the chosen character. For target 1, an
            // extra second passes before its line and death voice, so the step advances 2 s after
            // the attack, or 3 s for target 1.
            yield return new WaitForSeconds(delayTime);

            List<QuestCharacterActionView> enemyActionList = new List<QuestCharacterActionView>();
            List<QuestCharacterStatusUiView> enemyStatusList = new List<QuestCharacterStatusUiView>();

            enemyActionList.Add(stageCharacterDataList[targetCreatedNum].characterAction);
            enemyStatusList.Add(stageCharacterDataList[targetCreatedNum].characterStatus);
            stageEnemyDataList[2].characterAction.ActionNomalPlayInTutorial(transform.GetComponent<QuestTutorialController>(), enemyActionList, enemyStatusList);


            yield return new WaitForSeconds(1f);
            if (targetCreatedNum == 1)
            {
                yield return new WaitForSeconds(1f);
                ChatCreate(targetCreatedNum, "晚安……");
                CharacterVoiceManager.PlayDead(8);
            }

            yield return new WaitForSeconds(1f);
            tutorialGuideNumber++;
            yield break;
        }

        /// <summary>
        /// キャラクター生成
        /// </summary>
        /// <returns></returns>
        public IEnumerator AddCharacterInit(int createdNum,int standPosNum, string name, int charType, int cardMstId, Action callback)
        {
            // Places the join effect at the 1-based stand position on the FrontSprite layer, and
            // EffectDel removes it after 2 s. Half a second later CreateCharacter builds the unit;
            // it does not yield before adding the unit, so the unit is in the list by the time the
            // callback runs.
            GameObject trans = Instantiate(battleResourceManager.JoinMemberAppearEffect);
            trans.transform.SetParent(EffectViewSlot.transform);
            trans.transform.localScale = Vector3.one * 0.8f;
            trans.transform.localRotation = Quaternion.Euler(0, 180, 0);
            trans.transform.position = playerPositionMap[standPosNum - 1].position;

            trans.layer = LayerMask.NameToLayer("FrontSprite");
            EffectDel del = trans.AddComponent<EffectDel>();
            del.selfcheck = true;
            del.timerForDelLim = 2f;
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play("se_common", "se_common@022");
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(CreateCharacter(standPosNum, name, charType, cardMstId, () =>
            {
            }));

            if (callback != null)
            {
                callback();
            }
            yield break;
        }

        /// <summary>
        /// Hides the hint mark after the delay and only then sets enemy touchability. Touches keep
        /// their previous state while the hint is visible.
        /// </summary>
        private IEnumerator MarkHide(float delayTime, int pointMarkNumber, bool isTouch = true)
        {
            yield return new WaitForSeconds(delayTime);
            pointUpMark[pointMarkNumber].SetActive(false);
            isEnemyTouchable = isTouch;
        }



        #endregion



        /// <summary>
        /// tutorial talk
        /// </summary>
        public void TutorialGuideIn()
        {
            // Opens the talk for the current step once; later calls are ignored until GuideOut
            // clears guideCheck. Enemy touches are blocked for the talk, and the two dialogue
            // lists are rebuilt. A step outside 1 to 16 starts a talk with empty lists.
            if (guideCheck == true) { return; }
            guideCheck = true;
            isEnemyTouchable = false;
            Debug.LogWarning("Tutorial " + tutorialGuideNumber);
            talkerSide.Clear();
            guideComment.Clear();

            switch (tutorialGuideNumber)
            {
                case 1:
                    //ガイドと会話開始予定
                    talkerSide.Add(1);
                    guideComment.Add("來吧，盡情享受物語的世界吧");


                    talkerSide.Add(2);
                    guideComment.Add("這次特別借您強力的武器")
                    ;

                    talkerSide.Add(3);
                    guideComment.Add("盡情粉碎敵人吧！");
                break;

                case 2:
                    // Step 2's lines depend on the choice recorded in wave 1 (isSkill), and the
                    // cards stay locked until GuideOut carries that choice out.
                    CardDeckEnableChange(false);

                    if (isSkill == true)
                    {
                        talkerSide.Add(1);
                        guideComment.Add("這次要使用技能");


                        talkerSide.Add(2);
                        guideComment.Add("點擊敵人就能鎖定目標");

                        talkerSide.Add(1);
                        guideComment.Add("請試試！");
                    }

                    else
                    {
                        talkerSide.Add(1);
                        guideComment.Add("這次來進行普通攻擊");

                        talkerSide.Add(2);
                        guideComment.Add("點擊下方的武器");


                        talkerSide.Add(1);
                        guideComment.Add("叫出武器之後，就能夠使用強力的技能！");


                        talkerSide.Add(2);
                        guideComment.Add("請試試！");
                    }

                break;

                case 3:
                    talkerSide.Add(2);
                    guideComment.Add("做得不錯！");

                    talkerSide.Add(1);
                    guideComment.Add("來吧。盡量殺戮吧");

                    talkerSide.Add(1);
                    guideComment.Add("要是不多殺一點，作者就無法復活了！");
                break;

                case 4:
                    // Step 4 also shows hint mark 2 for 3 s. When that MarkHide fires it leaves
                    // enemy touches off (isTouch false); the MarkHide started in GuideOut
                    // re-enables them.
                    pointUpMark[2].SetActive(true);
                    StartCoroutine(MarkHide(3f, 2, false));

                    talkerSide.Add(1);
                    guideComment.Add("這就是魔力的泉源");

                    talkerSide.Add(2);
                    guideComment.Add("要是沒有這個，就無法叫出武器");

                    talkerSide.Add(1);
                    guideComment.Add("為了方便起見，我們就叫它SP！");

                    talkerSide.Add(2);
                    guideComment.Add("那個SP會隨著時間增加");

                    talkerSide.Add(1);
                    guideComment.Add("要說為什麼……");

                    talkerSide.Add(2);
                    guideComment.Add("因為角色們光是存在著");

                    talkerSide.Add(2);
                    guideComment.Add("就會吸收這個世界的魔力");

                    talkerSide.Add(1);
                    guideComment.Add("來吧，使用技能消耗SP！");
                break;

                case 5:
                    talkerSide.Add(2);
                    guideComment.Add("先下手為強！");

                    talkerSide.Add(1);
                    guideComment.Add("真不錯。真不錯");


                    talkerSide.Add(3);
                    guideComment.Add("就是這樣，在被幹掉之前先幹掉對方！");


                    break;

                case 6:
                    talkerSide.Add(1);
                    guideComment.Add("這是最後一個！");

                    talkerSide.Add(2);
                    guideComment.Add("真是太輕鬆了……嘖");

                    talkerSide.Add(1);
                    guideComment.Add("那麼在最後，就告訴您一點關於您今後會遇到的角色的事情吧");

                    talkerSide.Add(2);
                    guideComment.Add("這個世界，並非是您所獨佔的東西");


                    break;

                case 7:
                    talkerSide.Add(1);
                    guideComment.Add("在物語之中有著各式各樣的角色");

                    talkerSide.Add(2);
                    guideComment.Add("有時候也可能遇到擁有相同身姿的人物");

                    talkerSide.Add(1);
                    guideComment.Add("您或許會這麼想");

                    talkerSide.Add(2);
                    guideComment.Add("為什麼呢？為什麼呢……");

                    talkerSide.Add(3);
                    guideComment.Add("但是，這還是秘密！");

                    talkerSide.Add(3);
                    guideComment.Add("這次就到此為止！");

                    talkerSide.Add(1);
                    guideComment.Add("之後的事情，只要繼續推進物語就會明白");

                    talkerSide.Add(2);
                    guideComment.Add("現在沒有必要在意！");

                    talkerSide.Add(1);
                    guideComment.Add("來吧。擊敗這個就結束了！");

                    break;
                
                case 8:
                    talkerSide.Add(1);
                    guideComment.Add("這、這是！！！");

                    talkerSide.Add(2);
                    guideComment.Add("是是是龍！！！");

                break;

                case 9:
                    talkerSide.Add(1);
                    guideComment.Add("可悲！可嘆！可恥！");

                    talkerSide.Add(2);
                    guideComment.Add("一點用處也沒有！");
                break;

                case 10:
                    talkerSide.Add(1);
                    guideComment.Add("這麼簡單就死了！");

                    talkerSide.Add(2);
                    guideComment.Add("就算這麼說。沒想到在開頭就出現龍！");

                    talkerSide.Add(1);
                    guideComment.Add("真是太誇張了。遊戲平衡不都崩壞了嗎！");
                break;

                case 11:
                    talkerSide.Add(1);
                    guideComment.Add("計畫都泡湯啦──");

                    talkerSide.Add(2);
                    guideComment.Add("居然會在這種地方死掉");

                    talkerSide.Add(1);
                    guideComment.Add("傷腦筋！真傷腦筋！");
                break;

                case 12:
                    talkerSide.Add(1);
                    guideComment.Add("向其他玩家申請並肩作戰了！");

                    talkerSide.Add(2);
                    guideComment.Add("但是難纏的東西還是難纏！");

                    talkerSide.Add(3);
                    guideComment.Add("請您盡量加油吧！");
                break;

                case 13:
                    talkerSide.Add(3);
                    guideComment.Add("好啦！開始攻擊！！！");
                break;

                case 14:
                    // Step 14 locks the cards while the art toggle hint is shown by GuideOut.
                    CardDeckEnableChange(false);
                     talkerSide.Add(2);
                    guideComment.Add("血真厚呢");

                    talkerSide.Add(1);
                    guideComment.Add("看來需要再推一把！");
                break;

                case 15:
                    talkerSide.Add(2);
                    guideComment.Add("夢魘會給召喚者帶來巨大的力量");

                    talkerSide.Add(1);
                    guideComment.Add("來吧，叫出您所使喚的僕從！");
                break;

                case 16:
                    talkerSide.Add(3);
                    guideComment.Add("來啦，開始反擊！");
                break;
            }

            // Speaker sides and lines are passed together; this method uses the side values 1, 2
            // and 3.
            guideGroup.GuideTalkStart(talkerSide, guideComment);
        }

        public int GetTutorialNumber()
        {
            return tutorialGuideNumber;
        }

        /// <summary>
        /// キャラクター生成
        /// </summary>
        /// <returns></returns>
        public IEnumerator CreateCharacter(int charPos, string name, int charType, int cardMstId, Action callback)
        {
            // Builds one player unit at a 1-based stand position. Stand position 2 takes the
            // controller's characterMstId, 15000 HP and the magic effect, with
            // AiPlayerCheck(false). Every other position uses charType as the character ID and
            // 2000 HP, with AiPlayerCheck(true). The unit is appended to stageCharacterDataList,
            // so creation order fixes its index.
            var model = AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId(characterMstId);
            var position = playerPositionMap[charPos - 1].position;
            //プレイヤーのスロットを生成
            GameObject characterSlot = Instantiate(playerSlot, position, Quaternion.identity);
            var createdPlayerActionView = characterSlot.transform.GetComponent<QuestCharacterActionView>();
            // The slot name is Own plus the stand position, for example Own3.
            characterSlot.name = "Own" + charPos.ToString();
            characterSlot.transform.SetParent(playerSlotContainer);
            characterSlot.transform.localScale = Vector3.one;
            createdPlayerActionView.isOwn = true;
            createdPlayerActionView.unitScale = 1;

            if (charPos == 2)
            { 
                createdPlayerActionView.characterMstId = characterMstId;
            }
            else
            { 
                createdPlayerActionView.characterMstId = charType;
            }

            //プレイヤーのスパインを生成
            GameObject character = Instantiate(characterSpine, position, Quaternion.identity);
            character.name = "SpineCharacter";
            character.transform.SetParent(characterSlot.transform.GetComponent<QuestCharacterActionView>().OwnSpineUnitContainer);
            character.transform.localScale = Vector3.one * characterSpineSize;
            character.transform.GetComponent<Animator>().SetInteger("RoleType", 1);
            
            character.GetComponent<MeshRenderer>().sortingLayerName = "FrontSprite";
            //クエストのキャラクター一のタップ処理をfalseにする
            character.transform.GetComponent<IsRenderedObjectView>().enabled = false;

            //キャラクター情報の取得はまだなので、ダミーで作成する。
            CharacterModel characterModel;
            if (charPos == 2)
            {
                characterModel = AriesSingleton<CharacterModelRepository>.Instance.MakeByCharacterMstId(characterMstId);
            }
            else
            {
                characterModel = AriesSingleton<CharacterModelRepository>.Instance.MakeByCharacterMstId(charType);
            }
            var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);
            character.transform.GetComponent<SpineAvatar>().Initialize(characterModel, cardModel,null,false);
            character.transform.GetComponent<SpineMecanimEvents>().characterUseType = SpineMecanimEvents.GameType.TutorialQuest;
            GameObject statusUiParts = Instantiate(characterStatusSprites, position, Quaternion.identity);
            statusUiParts.name = "StatusParts";
            statusUiParts.transform.SetParent(statusUiRoot, false);
            //レンダーカメラ情報を取得する必要がないので、
            //ここで表示位置と親Objectをセットする
            StartCoroutine(SetUiPosition(statusUiParts.GetComponent<RectTransform>(), createdPlayerActionView));
            // SetUiPosition sets the anchored position at once and again every frame. This
            // localPosition overrides it until the coroutine's next frame, and it is what puts z
            // at -0.3.
            statusUiParts.transform.localPosition = new Vector3(0f, 0f, -0.3f);

            var statusView = statusUiParts.GetComponent<QuestCharacterStatusUiView>();
            statusView.IsOwn = true;
            statusView.isMyCharacter = true;
            statusView.isTutorial = true;
                       
            if (charPos == 2)
            {
                createdPlayerActionView.spineCharacterMagic.gameObject.SetActive(true);
                statusView.AiPlayerCheck(false);
                statusView.InitTutorial(name, 15000, 15000,0);
            }
            else
            {
                createdPlayerActionView.spineCharacterMagic.gameObject.SetActive(false);
                statusView.AiPlayerCheck(true);
                statusView.InitTutorial(name, 2000, 2000,0);
            }

            createdPlayerActionView.statusGroupManagerQuest = statusView;
            createdPlayerActionView.Init(battleResourceManager, null, character, true);

            // Every player unit stores the ID of the controller's character model as userId, with
            // memberRank 1, whatever charType was used.
            AddQuestStageCharacterDataList(createdPlayerActionView, statusView, model.CharacterMstId, 1);
            if (callback != null)
            {
                callback();
            }
            yield break;
        }


        /// <summary>
        /// エネミーを作成する
        /// </summary>
        /// <param name="isWaveMove"></param>
        /// <param name="waveCheck"></param>
        /// <param name="startSize"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public IEnumerator CreateEnemyCharacter(bool isWaveMove, int waveCheck, float startSize, Action callback)
        {
            // Wave 1 creates one normal enemy, wave 2 two, and wave 3 two normal ones plus a boss
            // at stand position 3. The first CreateEnemy argument picks the position map, one less
            // than the wave. The callback runs at once, and each enemy joins stageEnemyDataList
            // only when the spine factory calls back, in that callback order.
            switch (waveCheck)
            {
                case 1:
                   StartCoroutine(CreateEnemy(0, 1, 1, 1, 2, false, () =>
                   {
                   }));
                break;

                case 2:
                   StartCoroutine(CreateEnemy(1, 1, 1, 1, 2, false, () =>
                   {
                   }));
                   StartCoroutine(CreateEnemy(1, 2, 1, 1, 2, false, () =>
                   {
                   }));
                break;

                case 3:
                   StartCoroutine(CreateEnemy(2, 1, 1, 1, 2, false, () =>
                   {
                   }));
                   StartCoroutine(CreateEnemy(2, 2, 1, 1, 2, false, () =>
                   {
                   }));
                   StartCoroutine(CreateEnemy(2, 3, 6, 2, 1, true, () =>
                   {
                   }));
                break;

            }
            if (callback != null)
            {
                callback();
            }
            yield break;
        }

        /// <summary>
        /// Runs every frame while the action view exists, projecting its status anchor through the
        /// front camera into canvas space. Once the view is destroyed, the Unity null check ends
        /// the loop.
        /// </summary>
        private IEnumerator SetUiPosition(RectTransform characterStatusRect, QuestCharacterActionView characterAction)
        {
            while (true)
            {
                if (characterAction == null) { yield break; }

                var anchoredPosition = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    mainCanvasRectTransform,
                    GetTargetPositionAtFrontCamera(characterAction.StatusPos.gameObject),
                    mainCanvasCamera,
                    out anchoredPosition);
                characterStatusRect.anchoredPosition = anchoredPosition;
                yield return null;
            }
        }

        /// <summary>
        /// Screen position of obj as seen by the front camera. It is also passed to
        /// ActionValueFallowTarget as its projection function.
        /// </summary>
        private Vector3 GetTargetPositionAtFrontCamera(GameObject obj)
        {
            return frontSpriteCamera.WorldToScreenPoint(obj.transform.position);
        }

        #region
        /// <summary>
        /// 勝利モーション
        /// </summary>
        public void PlayerWinningMotion()
        {
            // Plays the winning motion on every player unit; enemies are not included.
            foreach (QuestStageCharacterData data in stageCharacterDataList)
            {
                data.characterAction.WinningMotion(false);
            }
        }

        /// <summary>
        /// ポップアップ演出終了後
        /// ユニット、敵ども走らせる
        /// </summary>
        /// <returns></returns>
        public void CharacterDashStart()
        {
            // Starts the dash on every player unit, and CharacterDashEnd below stops it. Enemies
            // in stageEnemyDataList are not included in either.
            foreach (QuestStageCharacterData data in stageCharacterDataList)
            {
                data.characterAction.DashStart();
            }
        }

        /// <summary>
        /// 次のバトルが始まるので、一回停止する
        /// </summary>
        /// <returns></returns>
        public void CharacterDashEnd()
        {
            foreach (QuestStageCharacterData data in stageCharacterDataList)
            {
                data.characterAction.DashEnd();
            }
        }

        public void NormalEnemyAppear()
        {
            // Grows every non-boss enemy from the zero scale CreateEnemy gave it to its unitScale,
            // and its status UI to 1, after 0.1 s. An appear effect plays at each one. Bosses are
            // skipped here and grown by BossView.
            foreach (QuestStageCharacterData data in stageEnemyDataList)
            {
                if (data.characterAction.isBoss == true)
                {
                    continue;
                }

                GameObject effect = Instantiate(QuestNormalEnemyInitEffect);
                effect.transform.SetParent(EffectViewSlot, false);
                effect.transform.position = data.characterAction.transform.position;
                data.characterAction.OwnSpineUnitContainer
                    .DOScale(Vector3.one * data.characterAction.unitScale, AppStatusConfig.dur)
                    .SetDelay(0.1f)
                    .SetEase(Ease.InCubic);

                data.characterStatus.transform
                    .DOScale(Vector3.one, AppStatusConfig.dur)
                    .SetDelay(0.1f)
                    .SetEase(Ease.InCubic);
            }
        }

        /// <summary>
        /// Switches to the stage's boss BGM, locks the deck, and sets the flag EnemyZoomUp waits on
        /// before starting the appearance of enemy index 2. Setting the flag first lets the zoom's
        /// wait pass on its first check.
        /// </summary>
        public void BossEnemyAppear()
        {
            //音楽開始
            var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(questStageMstId);
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(questStageMstModel.BossWaveBgmQueueSheetName, true);
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(questStageMstModel.BossWaveBgmQueueSheetName, questStageMstModel.BossWaveBgmQueueName);
            //音楽終了
            CardDeckEnableChange(false);
            EnemyZoomUpStartFlag();
            StartCoroutine(PlayBossAppear(2));
        }

        /// <summary>
        /// アート武器の画像を読み込み、アートボタンを作成する
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        public IEnumerator LoadArtSprite(Action callback)
        {
            // Waits for GetArtImage, whose callback sets the flag before it ends, then starts
            // CreateArt. CreateArt has no yield inside its loop, so the art button exists before
            // the callback runs.
            bool isInitUIManager = false;
            yield return StartCoroutine(GetArtImage(() =>
            {
                isInitUIManager = true;
            }));

            yield return new WaitUntil(() => isInitUIManager);

            StartCoroutine(CreateArt());
            if (callback != null)
            {
                callback();
            }
            yield break;
        }

        /// <summary>
        /// アート武器の画像を取得する
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        public IEnumerator GetArtImage(Action callback)
        {
            // Loads the sprite for artCardMstId[0] and awaits the load. The result is stored with
            // its card ID so CreateArt can find it by ID.
            for (int i = 0; i < 1; i++)
            {
                var cardMstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(artCardMstId[i]);
                yield return StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(cardMstModel, res =>
                {
                    var asset = new DeckCardAsset();
                    asset.Set(artCardMstId[i], res);
                    artCardAssets.Add(asset);
                }));
            }

            if (callback != null)
            {
                callback();
            }
            yield return true;
        }

        /// <summary>
        /// アートボタンを作成する
        /// </summary>
        /// <returns></returns>
        private IEnumerator CreateArt()
        {
            // Builds the art button from the card's art record: sprite, SP cost text and IDs. The
            // same IDs are given to pointMark6Button, so that hint button points at the same art.
            // A missing card or art record is only logged before the next access.
            for (int i = 0; i < 1; i++)
            {
                GameObject cardButton = Instantiate(artCardPrefab);
                cardButton.transform.SetParent(artCardGroup, false);
                cardButton.SetActive(true);

                var cardModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(artCardMstId[i]);
                if (cardModel == null)
                {
                    Debug.LogError("can't find artCardMstId:" + artCardMstId[i]);
                }

                var artModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(cardModel.QuestArtMstId);
                if (artModel == null)
                {
                    Debug.LogError("can't find QuestArtMstId:" + cardModel.QuestArtMstId);
                }

                var setup = cardButton.GetComponent<QuestTutorialShowConfirmArtButton>();
                setup.ArtImage.sprite = artCardAssets.Find(x => x.GetCardMstId() == artCardMstId[i]).GetCardSprite();
                setup.ArtButtonText.text = artModel.Sp.ToString();
                setup.ArtMstId = artModel.ArtMstId;
                setup.CardMstId = cardModel.CardMstId;

                pointMark6Button.GetComponent<QuestTutorialShowConfirmArtButton>().ArtMstId = artModel.ArtMstId;
                pointMark6Button.GetComponent<QuestTutorialShowConfirmArtButton>().CardMstId = cardModel.CardMstId;
            }
            yield break;
        }

        /// <summary>
        /// スキルカードの画像を読み込み、デッキを作成する
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        public IEnumerator LoadCardSprite(Action callback)
        {
            // Same pattern as LoadArtSprite, but CreateDeck yields 0.1 s after each card. The
            // callback therefore runs when only the first button exists, and the remaining four
            // appear 0.1 s apart.
            bool isInitUIManager = false;
            yield return StartCoroutine(GetCardImage(() =>
            {
                isInitUIManager = true;
            }));

            yield return new WaitUntil(() => isInitUIManager);

            StartCoroutine(CreateDeck(0.1f));
            if (callback != null)
            {
                callback();
            }
            yield break;
        }

        /// <summary>
        /// スキルカードの画像を取得する
        /// </summary>
        /// <param name="callback"></param>
        /// <returns></returns>
        public IEnumerator GetCardImage(Action callback)
        {
            // Loads the first five deck card sprites one after another, each stored with its card
            // ID so CreateDeck can find it.
            for (int i = 0; i < 5; i++)
            {
                var cardMstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(cardMstId[i]);
                yield return StartCoroutine(AriesSingleton<CardAssetLoader>.Instance.LoadCardSSprite(cardMstModel, res =>
                {
                    var asset = new DeckCardAsset();
                    asset.Set(cardMstId[i], res);
                    deckCardAssets.Add(asset);
                }));
            }

            if (callback != null)
            {
                callback();
            }
            yield return true;
        }

        /// <summary>
        /// スキルカードのデッキを作成する
        /// </summary>
        /// <param name="delay"></param>
        /// <returns></returns>
        private IEnumerator CreateDeck(float delay)
        {
            // Each card starts 50 units below its slot, non-interactable, and slides up over 0.2
            // s. CardDataId is the slot index 0 to 4, which StartSkill uses to choose the sound.
            // Buttons stay locked until CardDeckEnableChange(true).
            for (int i = 0; i < 5; i++)
            {
                Vector3 basePos = deckCardPosition[i].transform.localPosition;
                GameObject cardButton = Instantiate(deckCardPrefab);
                cardButton.GetComponent<Button>().interactable = false;
                cardButton.transform.SetParent(deckCardGroup, false);
                cardButton.transform.localPosition = basePos + new Vector3(0f, -50f, 0f);
                cardButton.SetActive(true);

                skillCardList.Add(cardButton.GetComponent<QuestTutorialSkillCardButtonView>());
                skillCardList.Last().controller = transform.GetComponent<QuestTutorialController>();

                var cardModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(cardMstId[i]);
                var skillModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(cardModel.QuestSkillMstId);

                skillCardList.Last().Init(i, cardMstId[i], (int)cardModel.Rarity, (int)cardModel.Attribute, skillModel, deckCardAssets.Find(x => x.GetCardMstId() == cardModel.CardMstId).GetCardSprite());
                cardButton.transform.DOLocalMove(basePos, doPunchScaleDuration);

                yield return new WaitForSeconds(delay);
            }
        }


        private void ActionValueMove(Transform value, bool haveProperty, bool isMyCharacter)
        {
            // Popups for own units last longer: they move and fade over 1.2 s after a 1.8 s delay,
            // with a 0.6 s punch. Other popups fade over 0.4 s after 0.6 s, with a 0.2 s punch.
            // When the text fade ends, the popup's parent object is destroyed, removing the whole
            // value view.
            float duration = isMyCharacter ? 1.2f : showDamageDuration;
            float delay = isMyCharacter ? 1.2f + showDamageDelay : showDamageDelay;
            float punchTime = isMyCharacter ? 0.6f : doPunchScaleDuration;

            //黄色い属性付の表示
            if (haveProperty)
            {
                // The attribute overlay (the first child image) fades on the short timing whatever
                // kind of popup this is.
                value.GetChild(0).GetComponent<Image>().DOFade(0, showDamageDuration).SetDelay(showDamageDelay);
            }

            //数値の移動・削除
            value.DOPunchScale(Vector3.one, punchTime, doPunchScaleVibrate, doPunchScaleElasticy)
                            .SetEase(Ease.InOutElastic);

            value.DOLocalMoveY(value.localPosition.y + 20f, duration)
                            .SetDelay(delay);

            value.GetComponent<Text>().DOFade(0, duration)
                            .SetDelay(delay).OnComplete(() =>
                            {
                                Destroy(value.parent.gameObject);
                            });
        }
        #endregion


        /// <summary>
        /// キャラクターがダイズされた場合、
        /// キャラクターの格納されているリスト削除する（クエスト専用）
        /// </summary>
        public void OnQuestCharacterDie(QuestCharacterStatusUiView characterStatus)
        {
            // Finds the unit by its status view, first among the characters and then among the
            // enemies; an unknown status view is ignored. The unit stays in its list, and only its
            // die handling runs.
            var stageCharacterData = stageCharacterDataList.Find(x => x.characterStatus == characterStatus);
            if (stageCharacterData == null)
            {
                stageCharacterData = stageEnemyDataList.Find(x => x.characterStatus == characterStatus);
                if (stageCharacterData == null)
                {
                    return;
                }
            }
            Debug.Log("OnQuestCharacterDie".WithColor("lime"));

            stageCharacterData.characterAction.QuestCharacterDie(true, sceneEffectRoot);
        }

        /// <summary>
        /// Same lookup as OnQuestCharacterDie, but it clears the dead state through
        /// DeadCheck(false).
        /// </summary>
        public void OnQuestCharacterLive(QuestCharacterStatusUiView characterStatus)
        {
            var stageCharacterData = stageCharacterDataList.Find(x => x.characterStatus == characterStatus);
            if (stageCharacterData == null)
            {
                stageCharacterData = stageEnemyDataList.Find(x => x.characterStatus == characterStatus);
                if (stageCharacterData == null)
                {
                    return;
                }
            }
            stageCharacterData.characterAction.DeadCheck(false);
        }

        /// <summary>
        /// ArtのmenuOn
        /// </summary>
        /// <param name="isSkill"></param>
        public void OnTapControllButton(bool isSkill)
        {
            // Opens or closes the art window animation. At step 14, the call also hides the toggle
            // hint and moves to step 15.
            artListWindow.SetBool("Art", isSkill);
            if (tutorialGuideNumber == 14)
            {
                pointUpMark[4].SetActive(false);
                tutorialGuideNumber++;
            }

        }

        #region New ArtWindow with solve event when pushing ArtButton
        public void OnClickShowArtDetail(int artMstId, int cardMstId)
        {
            // usedArt lets the art run only once. The art's SP cost is spent, the window closed
            // and the cut-in started.
            if (usedArt == true) { return; }
            usedArt = true;
            var artModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(artMstId);
           
            pointUpMark[5].SetActive(false);
            artListWindow.SetBool("Art", false);

            spValueNow -= artModel.Sp;

            StartCoroutine(SummonCutinStart(true, artMstId));
        }

        public void OnArtPopupClose()
        {
            // Clears the selected state of every art button under artCardGroup.
            foreach (Transform cardButton in artCardGroup)
            {
                cardButton.GetComponent<QuestTutorialShowConfirmArtButton>().ArtButtonSelected.SetActive(false);
            }
        }

        public void OnClickUseArt(int artMstId, int cardMstId)
        {
            // Starts the cut-in without the one-use guard or the SP cost applied in
            // OnClickShowArtDetail.
            artListWindow.SetBool("Art", false);
            StartCoroutine(SummonCutinStart(true, artMstId));
        }
 
        public IEnumerator SummonCutinStart(bool isOwn, int artmstId)
        {
            // Builds the summoned creature from the art record and waits until the factory's
            // callback has supplied it. It then shakes the screen and plays the cut-in with the
            // creature under the cut-in's spine anchor on the MainUI layer.
            yield return new WaitForSeconds(0.2f);

            SeManager.PlayNightmareSe("se_gvg");
            var artModel = AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(artmstId);
            GameObject summon = null;

            RenvaNix.Core.Common.SingletonMonoBehaviour<EnemySpineObjectFactory>.Instance.CreateEnemy(artModel.Kind, artModel.KindDetail, (BattleConfig.AttributeType)artModel.Attribute, artModel.ModeType, false, true, EnemySpineShader.Skeleton, res =>
            {
                summon = res.gameObject;
            },"MainUI");

            yield return new WaitUntil(() => summon != null);

            ScreenCameraShakeWithTime(1f);

            GameObject cutin = Instantiate(cutinSummon);
            cutin.transform.SetParent(cutinSummonContainer, false);
            var cutinView = cutin.GetComponent<CutinNightmareView>();
            summon.transform.SetParent(cutinView.SpinePos);
            var cutinBaseAnimator = cutin.GetComponent<Animator>();
            cutinBaseAnimator.SetBool("isOwn", isOwn);
            cutinView.ArtSkillName.text = artModel.Name;

            EffectDel del = cutin.AddComponent<EffectDel>();
            del.selfcheck = true;
            del.timerForDelLim = 3f;

            var enemySpineManager = summon.GetComponent<EnemySpineManager>();
            var spineCharacter = enemySpineManager.EnemySpineObject.transform;

            summon.transform.localPosition = Vector3.zero;

            summon.transform.GetComponent<BoxCollider>().enabled = false;
            // Negative x mirrors the creature, and the whole local scale is 2.5.
            summon.transform.localScale = new Vector3(-1, 1, 1) * 2.5f;

            enemySpineManager.MeshRenderer.sortingLayerName = "MainUI";
            enemySpineManager.MeshRenderer.sortingOrder = 10;

            spineCharacter.gameObject.layer = LayerMask.NameToLayer("MainUI");
            spineCharacter.GetComponent<SpineMecanimEvents>().isSummon = true;

            cutinBaseAnimator.SetTrigger("CutinStart");

            yield return new WaitForSeconds(0.1f);
            spineCharacter.GetComponent<Animator>().SetBool("Howling", true);
            cutinBaseAnimator.ResetTrigger("CutinStart");
            // Timeline from the cut-in start: howl at 0.1 s, clear effect at 1.4 s, buffs at 2.7 s
            // and step advance at 4.0 s.
            yield return new WaitForSeconds(1.3f);
            SummonVisibleTimeEnd(isOwn);

            yield return new WaitForSeconds(1.3f);

            // Buffs characters 0, 2, 3 and 4 (index 1 is skipped). Character 0 gets
            // AllIconMax(10,10,10,10) and the others 5, so the list needs five units.
            for (int i = 0; i < 5; i++)
            {
                if (i == 1) { continue; }
                var buffPosition = frontSpriteCamera.WorldToScreenPoint(stageCharacterDataList[i].characterAction.buffPos.transform.position);
                var buffLocalPosition = Vector2.zero;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, buffPosition, mainCanvasCamera, out buffLocalPosition);
                GameObject buffset = Instantiate(uiResourceManager.buffAndDebuff);
                buffset.transform.SetParent(uiMainView, false);
                buffset.transform.localPosition = buffLocalPosition;
                buffset.transform.localScale = Vector3.one;

                var followTargetBuff = buffset.GetComponent<ActionValueFallowTarget>();
                followTargetBuff.Init(true, mainCanvasRectTransform, stageCharacterDataList[i].characterAction.buffPos, mainCanvasCamera, GetTargetPositionAtFrontCamera, string.Empty);
                BuffSpriteMove(buffset.transform, stageCharacterDataList[i].characterAction.buffPos.transform, 0, 1);
                stageCharacterDataList[i].characterAction.OnlyEffectInTutorial(3);
                if (i == 0)
                {
                    stageCharacterDataList[i].characterStatus.AllIconMax(10, 10, 10, 10);
                }
                else
                {
                    stageCharacterDataList[i].characterStatus.AllIconMax(5, 5, 5, 5);
                }


            }
            RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play("se_battle", "se_battle@001");

            yield return new WaitForSeconds(1.3f);
            tutorialGuideNumber++;


            yield break;
        }

        private void SummonVisibleTimeEnd(bool isOwn)
        {
            // Places the clear effect at x -220 for own summons and +220 otherwise; EffectDel
            // removes it after 3 s.
            GameObject cutin = Instantiate(cutinSummonClear);
            cutin.transform.SetParent(cutinSummonContainer, false);
            var rect = cutin.GetComponent<RectTransform>();
            rect.localScale = Vector3.one;

            if (isOwn)
            {
                rect.anchoredPosition = new Vector2(-220f, 0f);
            }
            else
            {
                rect.anchoredPosition = new Vector2(220f, 0f);
            }

            EffectDel del = cutin.AddComponent<EffectDel>();
            del.selfcheck = true;
            del.timerForDelLim = 3f;
        }

        #endregion


        /// <summary>
        /// Every interval seconds, asks each active status view in both lists to check its
        /// animation sync, skipping null entries. It starts a fresh copy of itself before ending,
        /// so once started it repeats until this object's coroutines stop.
        /// </summary>
        public IEnumerator SynchronizeStatusAnimationCoroutine(float interval)
        {
            yield return new WaitForSeconds(interval);
            stageCharacterDataList
                .Where(data => data != null)
                .Where(data => data.characterStatus != null)
                .Where(data => data.characterStatus.gameObject.activeSelf)
                .ForEach(data => data.characterStatus.CheckStatusAnimationSynchronization());

            stageEnemyDataList
                .Where(data => data != null)
                .Where(data => data.characterStatus != null)
                .Where(data => data.characterStatus.gameObject.activeSelf)
                .ForEach(data => data.characterStatus.CheckStatusAnimationSynchronization());

            StartCoroutine(SynchronizeStatusAnimationCoroutine(interval));
            yield break;
        }

        #region skill part
        /// <summary>
        /// 表示中のエネミーを全て削除する
        /// </summary>
        public void ClearEnemyObject()
        {
            // Walks backward so removals don't shift the entries still to be visited. Each enemy's
            // slot and status UI are destroyed and the list is emptied, so the next wave's enemies
            // start again from index 0.
            for (int i = stageEnemyDataList.Count - 1; i >= 0; i--)
            {
                Destroy(stageEnemyDataList[i].characterAction.gameObject);
                Destroy(stageEnemyDataList[i].characterStatus.gameObject);
                stageEnemyDataList.Remove(stageEnemyDataList[i]);
            }
        }

        /// <summary>
        /// For own skills, the frame follows rarity: 1 to 3 use frame 1, 4 frame 2, 5 frame 3, and
        /// 6 and 7 frame 4. Any other rarity, and every non-own skill, uses frame 0, so
        /// skillNameViewFrame needs five entries.
        /// </summary>
        public void SkillNameView(bool isOwn, int rarity, string skillName)
        {
            GameObject view = Instantiate(uiResourceManager.skillNameViewPopup);
            view.transform.SetParent(uiMainView, false);
            view.transform.localPosition = Vector3.zero;
            view.transform.localScale = Vector3.one;
            view.GetComponent<SkillNamePopup>().SetName(skillName);
            var frameNumber = 0;

            if (isOwn == true)
            {
                switch (rarity)
                {
                    case 1:
                    case 2:
                    case 3:
                        frameNumber = 1;
                    break;

                    case 4:
                        frameNumber = 2;
                    break;

                    case 5:
                        frameNumber = 3;
                    break;

                    case 6:
                    case 7:
                        frameNumber = 4;
                    break;
                }
            }

            else
            {
                frameNumber = 0;
            }

            view.GetComponent<SkillNamePopup>().SetImage(uiResourceManager.skillNameViewFrame[frameNumber]);
        }

        /// <summary>
        /// アート武器、スキルカードを使います
        /// </summary>
        /// <param name="cardDataID"></param>
        /// <param name="cardMstId"></param>
        public void UseDeckCard(int cardDataID,int cardMstId)
        {
            // Starts the shared cool time and zooms the cameras on the attacker. It then shows the
            // skill name, starts the used card's removal and picks targets by wave.
            coolTimeCheck = actionDelayTimeBase;
            stageCharacterDataList[0].characterAction.coolTimer.SetTimeGauge(actionDelayTimeBase);

            Vector3 playerPos = stageCharacterDataList[0].characterAction.AttackerPos.transform.position;
            // Keeping the original z means only x and y move toward the attacker. With the field
            // of view going to 18 this zooms in, and the camera returns after 1 s.
            Vector3 zoomUpPos = new Vector3(playerPos.x, playerPos.y, cameraGroupOrignalPos.z);
            cameraGroup.DOMove(zoomUpPos, 0.3f).SetEase(Ease.OutSine).OnComplete(() =>
                {
                    cameraGroup.DOMove(cameraGroupOrignalPos, 0.2f).SetDelay(1f).SetEase(Ease.InQuad);
                    foreach (Transform child in cameraGroup.transform)
                    {
                        child.GetComponent<Camera>().DOFieldOfView(22f, 0.2f).SetDelay(1f).SetEase(Ease.InQuad).SetUpdate(true);
                    }
                });

            foreach (Transform cameraTr in cameraGroup.transform)
             {
                cameraTr.GetComponent<Camera>().DOFieldOfView(18f, 0.3f).SetEase(Ease.OutSine);
             }
                var cardMstModel = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(cardMstId);
                var cardMstRecord = cardMstModel.cardMstRecord;

                var skillModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(cardMstRecord.questSkillMstId);
                      
                    // Own skill, so SkillNameView chooses the frame from the card's rarity.
                    SkillNameView(true, cardMstRecord.rarity, skillModel.Name);
                            
                    StartCoroutine(DeckRefreshByUseSkill(cardDataID, actionDelayTimeBase));
                            
                    List<QuestCharacterActionView> targetAction = new List<QuestCharacterActionView>();
                    List<QuestCharacterStatusUiView> targetStatus = new List<QuestCharacterStatusUiView>();
            // Wave 1 always targets enemy 0. Wave 2 targets whichever of enemies 0 and 1 are still
            // active; wave 3 does the same until lastBossInit is set, then targets only enemy 2 if
            // it is active. The attack action runs even when the lists end up empty.
            switch (waveNumber)
            {
                case 1:
                    enemyTargetNum = 0;
                    targetAction.Add(stageEnemyDataList[enemyTargetNum].characterAction);
                    targetStatus.Add(stageEnemyDataList[enemyTargetNum].characterStatus);
                    stageCharacterDataList[0].characterAction.ActionPlayInTutorial(transform.GetComponent<QuestTutorialController>(), cardMstId, targetAction, targetStatus);
                break;

                case 2:
                    if (stageEnemyDataList[0].characterAction.gameObject.activeInHierarchy)
                    {
                        targetAction.Add(stageEnemyDataList[0].characterAction);
                        targetStatus.Add(stageEnemyDataList[0].characterStatus);
                    }
                    if (stageEnemyDataList[1].characterAction.gameObject.activeInHierarchy)
                    {
                        targetAction.Add(stageEnemyDataList[1].characterAction);
                        targetStatus.Add(stageEnemyDataList[1].characterStatus);
                    }
                    stageCharacterDataList[0].characterAction.ActionPlayInTutorial(transform.GetComponent<QuestTutorialController>(), cardMstId, targetAction, targetStatus);
                break;

                case 3:
                    if(lastBossInit == false)
                    {
                        if (stageEnemyDataList[0].characterAction.gameObject.activeInHierarchy)
                        {
                            targetAction.Add(stageEnemyDataList[0].characterAction);
                            targetStatus.Add(stageEnemyDataList[0].characterStatus);
                        }
                        if (stageEnemyDataList[1].characterAction.gameObject.activeInHierarchy)
                        {
                            targetAction.Add(stageEnemyDataList[1].characterAction);
                            targetStatus.Add(stageEnemyDataList[1].characterStatus);
                        }
                        stageCharacterDataList[0].characterAction.ActionPlayInTutorial(transform.GetComponent<QuestTutorialController>(), cardMstId, targetAction, targetStatus);
                    }
                    else
                    {
                        if (stageEnemyDataList[2].characterAction.gameObject.activeInHierarchy)
                        {
                            targetAction.Add(stageEnemyDataList[2].characterAction);
                            targetStatus.Add(stageEnemyDataList[2].characterStatus);
                        }
                        stageCharacterDataList[0].characterAction.ActionPlayInTutorial(transform.GetComponent<QuestTutorialController>(), cardMstId, targetAction, targetStatus);
                    }
                break;
            }
        }

        /// <summary>
        /// Lowers enemyCount once the delay ends, matching the increment in CreateEnemy.
        /// </summary>
        public IEnumerator EnemyDieCheck(float delay)
        {
            yield return new WaitForSeconds(delay);
            enemyCount--;
        }


        /// <summary>
        /// Finds the card by its slot ID and does nothing if it has already been removed. Otherwise
        /// the card's parts rise 50 units and play Use, every card gets the cool-time fill, and
        /// after 1 s the card is destroyed. The rest slide to the slot of their new index; using
        /// slot 1 of five moves cards 2 to 4 into positions 1 to 3, and they keep their CardDataId.
        /// </summary>
        public IEnumerator DeckRefreshByUseSkill(int cardDataId, float actionDelayTime)
        {
            var targetCard = skillCardList.Find(x => x.CardDataId == cardDataId);

            if (targetCard == null)
            {
                yield break;
            }


            targetCard.PartsGroup.transform.DOLocalMove(new Vector3(0, 50, 0), doPunchScaleDuration)
                .OnComplete(() =>
                {
                    targetCard.availableAnimator.SetTrigger("Use");
                });
            
            skillCardList.ForEach(x =>
            {
                    CardCoolTimeEffect(x, actionDelayTime);
            });
            
            yield return new WaitForSeconds(1f);

            //使用したカードを削除
            skillCardList.Remove(targetCard);
            Destroy(targetCard.gameObject);

            //繰り上がり
            skillCardList.For((elem, index) =>
            {
                elem.transform.DOLocalMove(deckCardPosition[index].transform.localPosition, doPunchScaleDuration)
                    .SetEase(Ease.InQuad);
            });
        }
        
        /// <summary>
        /// Sets the card's cool time and drains its white overlay from full to empty over that same
        /// time.
        /// </summary>
        private void CardCoolTimeEffect(QuestTutorialSkillCardButtonView skillCard, float actionDelayTime)
        {
            skillCard.CoolTime = actionDelayTime;
            Image whiteRect = skillCard.WhiteRect;
            whiteRect.fillAmount = 1;
            whiteRect.DOFillAmount(0, actionDelayTime);
        }
        #endregion
        #region PART 3 1 bossApppear


        /// <summary>
        /// Starts the camera zoom on the target enemy and the boss direction together, and waits
        /// only for the direction's callback before raising the step. The zoom chain carries on by
        /// itself.
        /// </summary>
        public IEnumerator PlayBossAppear(int targetID)
        {
            StartCoroutine(EnemyZoomUp(targetID));
            bool isFinishDirection = false;
            directionContainerView.PlayBossAppear(() =>
            {
                isFinishDirection = true;
            },"龍(火)");

            yield return new WaitUntil(() => isFinishDirection == true);
            tutorialGuideNumber++;
            yield break;
        }

        public void EnemyZoomUpStartFlag()
        {
            enemyAppearCheck = true;
        }

        private IEnumerator EnemyZoomUp(int targetID)
        {
            // Once the flag is set, the cameras move to the enemy's x and its center's y at the
            // original z, and the field of view narrows to 15 over 0.5 s. When the move ends, the
            // boss effect and scale-up start.
            yield return new WaitUntil(() => enemyAppearCheck == true);
            var stageEnemyData = stageEnemyDataList[targetID];
            Vector3 pos = stageEnemyData.characterAction.transform.position;
            Vector3 zoomUpPos = new Vector3(pos.x, stageEnemyData.characterAction.centerPos.position.y, cameraGroupOrignalPos.z);
            cameraGroup.DOMove(zoomUpPos, 0.5f).SetEase(Ease.OutSine).OnComplete(() =>
            {
                BossUnitAppear(stageEnemyData, 0.5f);

            });

            foreach (Transform child in cameraGroup.transform)
            {
                child.GetComponent<Camera>().DOFieldOfView(15f, 0.5f).SetEase(Ease.OutSine);
            }

        }

        /// <summary>
        /// The effect is placed at the given target, but BossView always scales enemy 2. The 0.5 s
        /// passed in becomes the scale delay, with a scale time of 1 s.
        /// </summary>
        private void BossUnitAppear(QuestStageCharacterData target,float delay)
        {
            GameObject effect = Instantiate(battleResourceManager.QuestBossInit, Vector3.zero, Quaternion.identity);
            effect.transform.SetParent(sceneEffectRoot, false);
            effect.transform.position = target.characterAction.transform.position;

            BossView(1, delay);
        }

        /// <summary>
        /// Grows enemy 2 from zero to its unitScale (1.5 for a boss) and its status UI to 1. When
        /// the unit tween finishes, ZoomEnd returns the cameras after 1 s.
        /// </summary>
        public void BossView(float animTime, float delayTime)
        {
            float unitScaleValue = stageEnemyDataList[2].characterAction.unitScale;

            stageEnemyDataList[2].characterAction.OwnSpineUnitContainer.DOScale(Vector3.one * unitScaleValue, animTime)
                .SetDelay(delayTime)
                .SetEase(Ease.InQuad)
                .OnComplete(() =>
                {
                    ZoomEnd(1f);
                });

            stageEnemyDataList[2].characterStatus.transform
                .DOScale(Vector3.one, animTime)
                .SetDelay(delayTime)
                .SetEase(Ease.InQuad);
        }

        public void ZoomEnd(float delay)
        {
            // ZoomEnd always finishes in HowlingBoss, which reads stageEnemyDataList[2] and
            // enables its collider. It is called only after the boss has appeared.
            cameraGroup.DOMove(cameraGroupOrignalPos, 0.2f).SetDelay(delay).SetEase(Ease.InQuad)
                .OnComplete(() =>
                {
                    HowlingBoss();
                });

            // The field of view goes back to 22 on the same delay. SetUpdate(true) lets this tween
            // ignore Time.timeScale.
            foreach (Transform child in cameraGroup.transform)
            {
                child.GetComponent<Camera>().
                    DOFieldOfView(22f, 0.2f).SetDelay(delay).SetEase(Ease.InQuad).SetUpdate(true);
            }
        }

        /// <summary>
        /// Marks the boss spine as summoned and starts its howl. It also enables the collider that
        /// CreateEnemy left off for bosses, which makes the boss touchable.
        /// </summary>
        private void HowlingBoss()
        {
            stageEnemyDataList[2]
                .characterAction.OwnSpineUnitContainer
                .GetComponent<EnemySpineManager>()
                .EnemySpineObject
                .GetComponent<SpineMecanimEvents>()
                .isSummon = true;

            stageEnemyDataList[2].characterAction.animator.SetBool("Howling", true);

            stageEnemyDataList[2].characterAction.GetComponent<BoxCollider>().enabled = true;
        }
        #endregion

        #region 敵チャラクター生成

        /// <summary>
        /// Counts the enemy at once, then builds it inside the factory callback. The spine's
        /// collider is copied onto a new collider on the slot and removed from the spine, so
        /// raycasts hit the slot that carries QuestCharacterActionView. Bosses get scale 1.5 and
        /// start with the collider disabled, and every enemy spine starts at zero scale.
        /// </summary>
        private IEnumerator CreateEnemy(int mapNum, int posNum, int enemyKind, int kindDetail, int attribute, bool isBoss, Action callback)
        {
            enemyCount++;
            // posNum is 1-based: stand position 3 reads positions[2] of map mapNum.
            var position = battleResourceManager.enemyCharacterPositionMap[mapNum].positions[posNum - 1].position;
            RenvaNix.Core.Common.SingletonMonoBehaviour<EnemySpineObjectFactory>.Instance.CreateEnemy(enemyKind, kindDetail, (BattleConfig.AttributeType)attribute, 0, false, true, EnemySpineShader.SkeletonSparkGear, res =>
            {
                var enemySpine = res.gameObject;
                var enemySpineManager = enemySpine.GetComponent<EnemySpineManager>();
                enemySpineManager.InitForQuestBattleEnemy(battleResourceManager.EnemyTargetMarker);

                GameObject slot = Instantiate(enemySlot, position, Quaternion.identity);
                slot.name = "Enemy" + posNum.ToString();
                var aiCharacterActionView = slot.GetComponent<QuestCharacterActionView>();                  
                slot.transform.SetParent(enemySlotContainer, false);

                var slotCollider = enemySpine.GetComponent<BoxCollider>();
                var myCollider = slot.AddComponent<BoxCollider>();
                myCollider.size = slotCollider.size;
                myCollider.center = slotCollider.center;
                Destroy(slotCollider);
                
                // A boss starts untouchable; HowlingBoss enables this collider after the
                // appearance.
                if (isBoss == true) { myCollider.enabled = false; }

                aiCharacterActionView.isEnemy = true;
                aiCharacterActionView.isBoss = isBoss;
                aiCharacterActionView.TutorialController = transform.GetComponent<QuestTutorialController>();
                if (isBoss)
                {
                    aiCharacterActionView.unitScale = 1.5f;

                }
                else
                {
                    aiCharacterActionView.unitScale = 1;
                }
                enemySpine.name = "CharacterPos";
                enemySpine.transform.SetParent(slot.transform);
                enemySpine.transform.localPosition = Vector3.zero;
                enemySpine.transform.localScale = Vector3.zero;
                aiCharacterActionView.standPositionNumber = posNum;

                enemySpine.GetComponent<EnemySpineManager>().EnemySpineObject.GetComponent<SpineMecanimEvents>().characterUseType = SpineMecanimEvents.GameType.TutorialQuest;
                aiCharacterActionView.EnemyInit(battleResourceManager, null, enemySpineManager);
                // centerPos is the target marker's transform; EnemyZoomUp reads its y.
                aiCharacterActionView.centerPos = aiCharacterActionView.enemyTargetAnimt.transform;

                GameObject statusUiParts;
                //隊長のステータスを表示する
                if (isBoss)
                {
                    statusUiParts = Instantiate(enemyStatusSpritesBoss, position, Quaternion.identity);
                    statusUiParts.transform.SetParent(statusUiRoot, false);
                    statusUiParts.transform.localPosition = new Vector3(1.5f, 0f, -0.3f);
                    statusUiParts.transform.localScale = Vector3.zero;
                }
                else
                {
                    statusUiParts = Instantiate(enemyStatusSpritesNormal, position, Quaternion.identity);
                    statusUiParts.transform.SetParent(statusUiRoot, false);
                    statusUiParts.transform.localPosition = new Vector3(0f, 0f, -0.3f);
                    statusUiParts.transform.localScale = Vector3.zero;
                }

                StartCoroutine(SetUiPosition(statusUiParts.GetComponent<RectTransform>(), aiCharacterActionView));
                statusUiParts.name = "StatusParts";

                var statusView = statusUiParts.GetComponent<QuestCharacterStatusUiView>();
                statusView.IsOwn = false;
                statusView.isTutorial = true;
                statusView.isMyCharacter = false;
                statusView.AiPlayerCheck(false);

                // Bosses get 10000 HP and normal enemies 450; the attribute from the caller is
                // passed through.
                if (isBoss)
                {
                    statusView.IsBoss = true;
                    statusView.InitTutorial("龍(火)", 10000, 10000, attribute);
                }
                else
                {
                    statusView.IsBoss = false;
                    statusView.InitTutorial("獵犬(水)", 450, 450, attribute);
                }
                aiCharacterActionView.OwnSpineUnitContainer = enemySpine.transform;
                aiCharacterActionView.statusGroupManagerQuest = statusUiParts.GetComponent<QuestCharacterStatusUiView>();
                // For enemies, userId and memberRank both hold the stand position.
                AddQuestStageEnemyDataList(aiCharacterActionView, statusView, posNum, posNum);
            },"FrontSprite");
            yield break;
        }


        #endregion
        #region stagecharacterlist

        /// <summary>
        /// キャラクターの値をリストに格納する
        /// </summary>
        /// <param name="characterAction"></param>
        /// <param name="characterStatus"></param>
        /// <param name="userId"></param>
        /// <param name="memberRank"></param>
        private void AddQuestStageCharacterDataList(QuestCharacterActionView characterAction, QuestCharacterStatusUiView characterStatus, int userId, int memberRank)
        {
            // Only appends, so the index a unit gets is the list count at that moment, and the
            // index-based steps depend on it.
            var data = new QuestStageCharacterData();
            data.userId = userId;
            data.memberRank = memberRank;
            data.characterAction = characterAction;
            data.characterStatus = characterStatus;
            stageCharacterDataList.Add(data);
        }

        /// <summary>
        /// エネミーの値をリストに格納する
        /// </summary>
        /// <param name="characterAction"></param>
        /// <param name="characterStatus"></param>
        /// <param name="userId"></param>
        /// <param name="memberRank"></param>
        private void AddQuestStageEnemyDataList(QuestCharacterActionView characterAction, QuestCharacterStatusUiView characterStatus, int userId, int memberRank)
        {
            var data = new QuestStageCharacterData();
            data.userId = userId;
            data.memberRank = memberRank;
            data.characterAction = characterAction;
            data.characterStatus = characterStatus;
            stageEnemyDataList.Add(data);
        }
        #endregion

        #region character base action
        public void ViewCharacterActionValue(QuestCharacterActionView target,int damage, int property, float typeSize,bool isMyCharacter)
        {
            // Places the value popup at the target's damage anchor in canvas space, scaled by
            // typeSize, and passes the damage as text to ActionValueFallowTarget. Property 0 skips
            // the attribute overlay fade; any other value fades it.
            Vector3 pos = frontSpriteCamera.WorldToScreenPoint(target.damagePos.transform.position);
            Vector2 anchoredPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, pos, mainCanvasCamera, out anchoredPosition);

            var buffPosition = frontSpriteCamera.WorldToScreenPoint(target.buffPos.transform.position);
            var buffLocalPosition = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, buffPosition, mainCanvasCamera, out buffLocalPosition);

            GameObject actionValue = Instantiate(isMyCharacter? uiResourceManager.ActionValueViewMyCharacterNormal : uiResourceManager.ActionValueViewNormal);
            actionValue.transform.SetParent(uiMainView, false);
            actionValue.transform.localPosition = anchoredPosition;
            actionValue.transform.localScale = Vector3.one * typeSize;

            var followTargetActionValue = actionValue.transform.GetComponent<ActionValueFallowTarget>();
            followTargetActionValue.Init(true, mainCanvasRectTransform, target.damagePos, mainCanvasCamera, GetTargetPositionAtFrontCamera, damage.ToString());

            ActionValueMove(followTargetActionValue.ActionValueText.transform, property == 0? false : true, isMyCharacter);
        }
        #endregion
    }
}
