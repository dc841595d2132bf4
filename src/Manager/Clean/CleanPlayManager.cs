/*
 * Runs the cleaning minigame scene: it spawns the player's character and waves of enemies into
 * fixed slots, reads mouse button 0 to chain-select enemies or trigger a special attack, and
 * tweens the character, cameras and effects through each attack. OnPlay starts the session, Update
 * polls input, camera shake and character movement every frame, and coroutines sequence spawning,
 * wave changes, gauge balls and the special attack. Rewards are written into the CleanDataManager
 * singleton's CleanData and CleanWaveGainData. Every UI or flow change is sent as an ExecuteEvents
 * message to BaseController.Instance's game object. Shared flags such as playCheck,
 * characterMoveCheck, liveEnemyCountCheck and the tutorial booleans decide which step may run
 * next.
 */
using static Alice.Config.AppDefine;
using UnityEngine;
using System.Collections;
using SPFX;
using System.Linq;
using RenvaNix.Manager.Sound;
using Alice.View.Character;
using Alice.Controller.Common;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using Alice.Model.Card;
using Alice.View.Common;
using Alice.Model.Character;
using Alice.Manager.Voice;
using Alice.Model.Clean;
using Alice.EventHandler.Clean;
using Aries.Common;
using Alice.Manager.GvgBattle;
using Alice.View.Clean;
using DG.Tweening;
using Alice.Data.Clean;
using Alice.Model.User;
using Alice.Config;
using Alice.Config.Clean;
using Alice.Manager.BattleCommon;
using System.Collections.Generic;
using Alice.Config.Battle;

namespace Alice.Manager.Clean
{
    /// <summary>
    /// Expects its serialized slots, cameras and prefabs to be assigned in the inspector.
    /// SetWeaponCardType must be called before OnPlay, because Init reads cardModel.WeaponType
    /// right away. SetSpRecoverSpine, if used, must come before enemies spawn.
    /// </summary>
    public class CleanPlayManager : MonoBehaviour
    {
        /// <summary>
        /// The int value of each member is used as an index into
        /// battleResourceManager.SpecialAttckEffect and selects the clip in PlaySkillSound;
        /// SetSkillEffectType picks the value from the card's weapon type.
        /// </summary>
        public enum SkillEffectType
        {
            MUSIC = 0,
            MAGIC = 1,
            SWORD = 2,
            HAMMER = 3,
            GUN = 4,
            ARROW = 5,
            SPEAR = 6,
        }

        /// <summary>
        /// Member names are turned into layer names with ToString and LayerMask.NameToLayer, so
        /// each name must match a layer defined in the project; BackSprite also routes special
        /// effects under backSpriteEffectRoot instead of sceneEffectRoot.
        /// </summary>
        public enum LayerType
        {
            BackSprite = 0,
            FrontSprite = 1,
        }

        /// <summary>
        /// Selects which CharacterVoiceManager call PlayVoice makes; within this class only WIN
        /// (from CleanEnd) and SKILL (from SkillAttack) are passed in.
        /// </summary>
        public enum CleanVoiceType
        {
            KILL = 0,
            SKILL = 1,
            SKILL_MAX = 2,
            WIN = 3,
        }

        //--------------------------------------------------------------------
        // Const

        private const float cleanStartDelay = 2.5f;

        //--------------------------------------------------------------------
        // Serialize fields
        [SerializeField]
        BattleResourceManager battleResourceManager;
        /// <summary>
        /// Receives the Start trigger once, in Init.
        /// </summary>
        [SerializeField]
        private Animator ownSpineContainer;
        /// <summary>
        /// Parent of the cameras; SkillAttack moves it to zoom on the character and the enemies,
        /// and ZoomEnd expects every direct child to carry a Camera component.
        /// </summary>
        [SerializeField]
        private Transform cameraGroup;
        [SerializeField]
        private Transform sceneEffectRoot;
        /// <summary>
        /// Parent for effects drawn on the BackSprite layer; the other effects go under
        /// sceneEffectRoot.
        /// </summary>
        [SerializeField]
        private Transform backSpriteEffectRoot;
        /// <summary>
        /// Used for every input raycast and world-to-screen conversion, and shaken together with
        /// backSpriteCamera.
        /// </summary>
        [SerializeField]
        private Camera frontSpriteCamera;
        [SerializeField]
        private Camera backSpriteCamera;
        //オウンキャラ
        [SerializeField]
        private Transform characterSlot;
        /// <summary>
        /// Prefab instantiated once in Init; the local variable of the same name there shadows this
        /// field.
        /// </summary>
        [SerializeField]
        private GameObject characterSpine;
        [SerializeField]
        private GameObject characterAppearEffect;
        [SerializeField]
        private BattleBackgroundSpriteView backgroundGroup;
        //敵用
        [SerializeField]
        private Transform enemySlotContainer;
        /// <summary>
        /// Fixed spawn points; each slot holds at most one enemy as its first child and carries the
        /// BattleEnemyInfo and SphereCollider that the raycasts hit.
        /// </summary>
        [SerializeField]
        private Transform[] enemySlot;
        [SerializeField]
        private GameObject enemySpine;
        //金ごっそり用
        [SerializeField]
        private GameObject enemyAppearEffect;
        //ラインコネクト用
        [SerializeField]
        private Sprite[] connectNumber;
        //ゲージ
        [SerializeField]
        private GameObject gaugeBallPrefab;
        /// <summary>
        /// Anchor transforms for the special gauge; CreateGaugeBall gives each one ball as its
        /// first child, and GaugeBallFill lights the first n of them.
        /// </summary>
        [SerializeField]
        private Transform[] gaugeBall;
        /// <summary>
        /// Spot the character runs to at the start of SkillAttack.
        /// </summary>
        [SerializeField]
        private Transform skillUsePos;
        /// <summary>
        /// Prefab shown by TakeSnapshot with the captured texture on its page material.
        /// </summary>
        [SerializeField]
        private GameObject screenShot;

        //--------------------------------------------------------------------
        // Property - キャラ
        private const float characterSpineSize = 0.8f;
        /// <summary>
        /// Scale for normal enemy prefabs; enemySpineRareSize below also serves as the tween
        /// duration of the wave-change slide in WaveMoveStart.
        /// </summary>
        private const float enemySpineNormalSize = 0.45f;
        private const float enemySpineRareSize = 0.6f;

        /// <summary>
        /// The spawned character's Animator, set in Init; every Run and attack animation goes
        /// through it, so it must exist before Update, SkillAttack or the wave coroutines run.
        /// </summary>
        private Animator animator;

        //チュートリアル
        private bool tutorial1Play = true;
        /// <summary>
        /// All three tutorial flags start true and are cleared together in OnPlay unless this is
        /// the first tutorial run; each is then cleared when its step is shown (1 in
        /// MenuClickPossible, 2 in WaveMoveStart, 3 in WaveMoveEnd). Character comments are only
        /// sent once all three are false.
        /// </summary>
        private bool tutorial2Play = true;
        private bool tutorial3Play = true;
        /// <summary>
        /// True only while the third tutorial waits for the special-attack tap; Update then polls
        /// UpdateSkillAttack even while playCheck is false, and UpdateSkillAttack clears it.
        /// </summary>
        private bool tutorial3Control = false;
        //
        private bool playCheck = false;
        /// <summary>
        /// Queue of selected enemy objects (the spine child, not the slot) in tap order; Update
        /// moves the character to index 0 and CharacterMoveEnd removes that entry after the hit.
        /// </summary>
        private List<GameObject> targetEnemy = new List<GameObject>();
        /// <summary>
        /// Length of the current same-colour chain, starting at 1; reset on button release, on a
        /// colour change and whenever the queue empties.
        /// </summary>
        private int connectCount = 1;
        /// <summary>
        /// Cycles 1 to 3 to pick the Attack01 to Attack03 states.
        /// </summary>
        private int attckType = 1;
        /// <summary>
        /// Enemies of the wave not yet selected; set to the spawn total in EnemyInstantiate and
        /// decremented per selection. The special attack needs it above zero.
        /// </summary>
        private int enemyCountCheck = 0;
        /// <summary>
        /// True while the character is moving to a target or the wave is changing; it blocks
        /// starting a new move and the special-attack tap.
        /// </summary>
        private bool characterMoveCheck = false;
        /// <summary>
        /// Set by MenuClickPossible once a wave has finished spawning and cleared when the wave is
        /// empty; input and the empty-wave check only run while it is true.
        /// </summary>
        private bool liveEnemyCountCheck = false;

        /// <summary>
        /// Canvas-local points sent to the UI to mark tutorial targets.
        /// </summary>
        private List<Vector2> tutorialTargetPos = new List<Vector2>();
        /// <summary>
        /// Slot indices still free during spawning; SetEnemy removes each index it uses.
        /// </summary>
        private List<int> viewPosionRandom = new List<int>();

        /// <summary>
        /// Character slot scale captured in OnPlay; facing is flipped by multiplying its x.
        /// </summary>
        private Vector3 baseScale;

        /// <summary>
        /// Special gauge points, passed in by OnPlay and reported at wave end; clamped to
        /// specialAttackMaxValue by SpecialAttackReady and zeroed when the special fires.
        /// </summary>
        private int currentSpecialPoint = 0;
        /// <summary>
        /// Changed only through CanUseSpecialAttack, which keeps it in step with the aura object
        /// and the character's BoxCollider.
        /// </summary>
        private bool canSpecialSkill = false;

        /// <summary>
        /// Saved by SkillAttack before zooming and used by ZoomEnd to return the camera group.
        /// </summary>
        private Vector3 cameraGroupOrignalPos;
        /// <summary>
        /// Found asynchronously by GetUiCanvas; the tutorial steps need it, together with
        /// mainCanvasCamera, to convert screen points to canvas points.
        /// </summary>
        private RectTransform mainCanvasRectTransform;
        private Camera mainCanvasCamera;
        /// <summary>
        /// Remaining shake amount; Update drains it at decreaseFactor per second.
        /// </summary>
        private float shake = 0f;
        private Vector3 originalPosCameraFront;
        private Vector3 originalPosCameraBackground;

        /// <summary>
        /// Resolved at the end of Init.
        /// </summary>
        private ICleanSoundConfig cleanSoundConfig;
        private CardModel cardModel;
        /// <summary>
        /// A SkillEffectType value stored as an int and used directly as the effect array index.
        /// </summary>
        private int skillEffectType;

        //敵の属性値
        private const int attributeOne = 1;
        /// <summary>
        /// attributeOne and attributeTwo bound the random colour type given to enemies; with the
        /// exclusive int upper bound raised by one, each enemy gets 1 or 2.
        /// </summary>
        private const int attributeTwo = 2;
        /// <summary>
        /// Radius of the random camera offset while shaking.
        /// </summary>
        private const float shakeAmount = .5f;
        /// <summary>
        /// Rate at which the shake value drops per second; a 0.1 shake lasts 0.05 seconds.
        /// </summary>
        private const float decreaseFactor = 2;

        private int targetVoicePlayCount = 3;
        /// <summary>
        /// Wave number recorded at the end of a wave; WaveMoveEnd waits until the stored wave
        /// number moves past it.
        /// </summary>
        private int currentWave = 0;

        //----------------------------------------------------------------------
        // Unity method

        void Awake()
        {
            // Hands this instance to every ICleanPlayEventHandler on BaseController.Instance's
            // game object through OnSendInstance.
            currentWave = 0;
            ExecuteEvents.Execute<ICleanPlayEventHandler>(BaseController.Instance.gameObject, null,
                delegate (ICleanPlayEventHandler controller, BaseEventData edata)
                {
                    controller.OnSendInstance(this);
                });
        }

        /// <summary>
        /// プレイシーン開始
        /// </summary>
        /// <param name="currentSpecialPoint">必殺技ポイント</param>
        public void OnPlay(int currentSpecialPoint, bool isTutorial = false)
        {
            // Stored before Init because CleanBattleStart, called from Init, starts
            // CreateGaugeBall, which lights the gauge from this value.
            this.currentSpecialPoint = currentSpecialPoint;

            // The tutorial runs only when isTutorial is true and the key is absent; the key is
            // written at once, so any later call skips the tutorial. Every other case clears all
            // three tutorial flags.
            var key = "OsoujiTutorial";
            if (!PlayerPrefs.HasKey(key) && isTutorial == true)
            {
                PlayerPrefs.SetInt(key, 1);
            }
            else
            {
                tutorial1Play = false;
                tutorial2Play = false;
                tutorial3Play = false;
            }

            // Read before the UI is initialised so OnStartInit gets the limit, the elapsed time
            // and cleanStartDelay.
            float playTimeLimit = AriesSingleton<CleanDataManager>.Instance.CleanGeneral.timeLimit;
            float playTimeElapsed = AriesSingleton<CleanDataManager>.Instance.CleanData.elapsedTime;

            // Captured before Init because CleanBattleStart resets the slot scale from baseScale.
            baseScale = characterSlot.transform.localScale;

            // Rest positions that the shake in Update offsets from and snaps back to.
            originalPosCameraFront = frontSpriteCamera.transform.localPosition;
            originalPosCameraBackground = backSpriteCamera.transform.localPosition;

            // Runs alongside the rest of the setup; the canvas references stay null until the UI
            // scene has loaded.
            StartCoroutine(GetUiCanvas());

            Init();

            ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                delegate (ICleanUiEventHandler controller, BaseEventData edata)
                {
                    controller.OnStartInit(AriesSingleton<UserModelRepository>.Instance.GetOwn(), playTimeLimit, playTimeElapsed, cleanStartDelay);
                });

            // The Start comment is skipped during the tutorial.
            if (!tutorial1Play && !tutorial2Play && !tutorial3Play)
            {
                ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                    delegate (ICleanUiEventHandler controller, BaseEventData edata)
                    {
                        controller.OnCharacterCommentInit(CleaningStoryType.Start);
                    });
            }
        }

        private IEnumerator GetUiCanvas()
        {
            // Polls every frame until the scene named by SceneType.CleanUi is loaded, then takes
            // the MainCanvas child of the root object named SceneCanvasRoot and that canvas's
            // world camera. If no root object has that name, both fields stay null.
            var uiSceneName = SceneType.CleanUi.ToString();

            yield return new WaitUntil(() => SceneManager.GetSceneByName(uiSceneName).isLoaded == true);

            var scene = SceneManager.GetSceneByName(uiSceneName);
            if (scene.isLoaded)
            {
                var uiGameOgjects = SceneManager.GetSceneByName(uiSceneName).GetRootGameObjects();
                if (uiGameOgjects.Length > 0)
                {
                    for (int i = 0; i < uiGameOgjects.Length; i++)
                    {
                        if (uiGameOgjects[i].name == "SceneCanvasRoot")
                        {
                            mainCanvasRectTransform = uiGameOgjects[i].transform.Find("MainCanvas").GetComponent<RectTransform>();
                            mainCanvasCamera = mainCanvasRectTransform.gameObject.GetComponent<Canvas>().worldCamera;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must be called before OnPlay; Init reads the weapon type and passes the card to
        /// SpineAvatar.Initialize.
        /// </summary>
        public void SetWeaponCardType(CardModel cardModel)
        {
            this.cardModel = cardModel;
        }

        /// <summary>
        /// ゲーム準備
        /// </summary>
        private void Init()
        {
            // Builds the player's character from the user's GvgCharacterMstId and the stored card,
            // sets up its sorting and animator, then starts the intro effect and the first gauge
            // setup; it ends by resolving the sound config.
            viewPosionRandom.Clear();
            targetEnemy.Clear();

            // オウンキャラモデル
            var userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
            // The action view gets the user id before the spine is spawned under its
            // OwnSpineUnitContainer.
            characterSlot.transform.GetComponent<CleanCharacterActionView>().UserId = userModel.UserId;
            // オウンキャラを生成
            GameObject characterSpine = Instantiate(this.characterSpine, characterSlot.position, Quaternion.identity);
            characterSpine.name = "SpineCharacter";
            characterSpine.transform.SetParent(characterSlot.GetComponent<CleanCharacterActionView>().OwnSpineUnitContainer);
            characterSpine.transform.localScale = Vector3.one * characterSpineSize;
            // Sorting layer UpperFrontSprite with order 8, the same order SetEnemy gives to enemy
            // meshes.
            characterSpine.transform.GetComponent<MeshRenderer>().sortingLayerName = "UpperFrontSprite";
            characterSpine.transform.GetComponent<MeshRenderer>().sortingOrder = 8;

            //オウンキャラ描画
            CharacterModel ownCharacterModel = AriesSingleton<CharacterModelRepository>.Instance.MakeByCharacterMstId(userModel.GvgCharacterMstId);
            characterSpine.transform.GetComponent<SpineAvatar>().Initialize(ownCharacterModel, cardModel);

            // Sets skillEffectType, which the special attack later uses for its effects and sound.
            SetSkillEffectType(cardModel.WeaponType);

            //攻撃タイプ設定
            characterSpine.transform.GetComponent<SpineMecanimEvents>().characterUseType = SpineMecanimEvents.GameType.Clean;

            //アニメーターを取得
            characterSlot.transform.GetComponent<CleanCharacterActionView>().Init(battleResourceManager);
            animator = characterSpine.GetComponent<Animator>();
            // NoBackStep is set once here and stays on for the whole session.
            animator.SetBool("NoBackStep", true);

            ownSpineContainer.SetTrigger("Start");

            PlayCleanStartEffect();

            CleanBattleStart();

            // Resolved last; the sounds that use it only play later, after tween delays or input.
            cleanSoundConfig = DefaultContainer.Resolve<ICleanSoundConfig>();
        }

        private void PlayCleanStartEffect()
        {
            // The intro effect is spawned under sceneEffectRoot, turned 180 degrees around Y,
            // placed at the character and put on the FrontSprite layer; an EffectDel is added with
            // selfcheck on and a limit of 3.
            GameObject effect = Instantiate(characterAppearEffect, Vector3.zero, Quaternion.identity);
            effect.transform.SetParent(sceneEffectRoot);
            effect.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            effect.transform.position = characterSlot.transform.position;
            effect.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());

            EffectDel effectDel = effect.AddComponent<EffectDel>();
            effectDel.selfcheck = true;
            effectDel.timerForDelLim = 3;
        }

        /// <summary>
        /// Sets rather than adds, so a new call replaces any shake still running.
        /// </summary>
        public void ScreenCameraShakeWithTime(float term)
        {
            shake = term;
        }

        /// <summary>
        /// Turns on or off the per-frame input, wave-clear check and movement in Update.
        /// </summary>
        public void BattlePlayable(bool enable)
        {
            playCheck = enable;
        }

        /// <summary>
        /// Only plays the WIN voice, which PlayVoice skips if the UI reports an active comment.
        /// </summary>
        public void CleanEnd()
        {
            PlayVoice(CleanVoiceType.WIN);
        }

        void ZoomEnd(float length, float delay)
        {
            // Tweens the group back to the position saved by SkillAttack and resets each child
            // camera's field of view to 22, both after the given delay; every direct child of
            // cameraGroup must have a Camera, or GetComponent returns null.
            cameraGroup.DOMove(cameraGroupOrignalPos, length).SetEase(Ease.InQuad).SetDelay(delay);

            foreach (var value in cameraGroup.transform)
            {
                ((Transform)value).GetComponent<Camera>().DOFieldOfView(22f, length).SetDelay(delay).SetEase(Ease.InQuad);
            }
        }

        void Update()
        {
            // カメラのシェイクを適応する
            if (shake > 0)
            {
                // Each frame of shaking, both cameras get their own random offset within
                // shakeAmount of their rest position; once shake drops below zero they snap back.
                frontSpriteCamera.transform.localPosition = originalPosCameraFront + Random.insideUnitSphere * shakeAmount;
                backSpriteCamera.transform.localPosition = originalPosCameraBackground + Random.insideUnitSphere * shakeAmount;

                shake -= Time.deltaTime * decreaseFactor;

                if (shake < 0f)
                {
                    shake = 0f;
                    frontSpriteCamera.transform.localPosition = originalPosCameraFront;
                    backSpriteCamera.transform.localPosition = originalPosCameraBackground;
                }
            }

            // ゲームプレイ中
            if (playCheck)
            {
                // Input is only read while the wave is live; skill input is checked before normal
                // input in the same frame.
                if (liveEnemyCountCheck)
                {
                    UpdateSkillAttack();
                    UpdateNormalAttack();

                    // 敵が居ない = 全滅
                    var enemyCount = 0;
                    // A wave is empty when no slot has a child left; enemies are removed by
                    // DestroyEnemyObject, so the count drops only after its delay.
                    for (int i = 0; i < enemySlot.Count(); i++)
                    {
                        enemyCount += (enemySlot[i].transform.childCount);
                    }

                    if (enemyCount < 1)
                    {
                        // 次のウェーブへ
                        liveEnemyCountCheck = false;

                        Debug.LogWarning("Wave Clear, Go to next Wave");
                        // characterMoveCheck stays true through the wave change, so no new move
                        // starts until WaveMoveEndCharacterStop clears it.
                        characterMoveCheck = true;
                        StartCoroutine(WaveMoveStart(0.3f));
                    }
                }

                // キャラクターの移動
                if (!characterMoveCheck && targetEnemy.Count() > 0)
                {
                    // Only one move runs at a time: characterMoveCheck is set here and cleared in
                    // CharacterMoveEnd. The character and its gauge are mirrored to the sign and
                    // size of the target slot's x scale.
                    characterMoveCheck = true;
                    characterSlot.transform.localScale = (new Vector3(targetEnemy[0].transform.parent.localScale.x * baseScale.x, baseScale.y, baseScale.z));
                    characterSlot.GetComponent<CleanCharacterActionView>().SpecialGauge.transform.localScale = (new Vector3(targetEnemy[0].transform.parent.localScale.x, 1, 1));

                    var distance = Vector3.Distance(targetEnemy[0].GetComponent<EnemyView>().MotionPos.transform.position, characterSlot.transform.position);
                    // Travel time is 0.1 per world unit, with a floor of 0.05; for a distance of 6
                    // it is 0.6, so the attack animation starts at 0.24 and the move tween lasts
                    // 0.3. At the floor the character does not switch to Run.
                    var moveTime = distance * 0.1f;
                    if (moveTime <= 0.05f)
                    {
                        moveTime = 0.05f;
                    }
                    else
                    {
                        animator.SetBool("Run", true);
                    }
                        
                    StartCoroutine(AttackMotionPlay(moveTime * 0.4f));

                    characterSlot.transform.DOMove(targetEnemy[0].GetComponent<EnemyView>().MotionPos.transform.position, moveTime * 0.5f)
                        .SetEase(Ease.OutSine).OnComplete(() =>
                    {   
                        CharacterMoveEnd();
                    });
                }
                
                // An emptied queue makes the next chain start at 1.
                if (targetEnemy.Count() == 0)
                {
                    connectCount = 1;
                }
            }
            else
            {
                // While play is paused, only the third tutorial's special-attack tap is accepted.
                if (tutorial3Control)
                {
                    UpdateSkillAttack();
                }
            }
        }

        /// <summary>
        /// 必殺技攻撃時の更新処理
        /// </summary>
        private bool UpdateSkillAttack()
        {
            // Acts only on the frame the button goes down, and returns true only when the special
            // attack was started.
            if (!Input.GetMouseButtonDown(0))
            {
                return false;
            }

            // Also refused once every enemy of the wave has been selected, because enemyCountCheck
            // is then zero.
            if (!canSpecialSkill || enemyCountCheck <= 0)
            {
                return false;
            }

            // エネミーレイヤー
            int layer = 1 << 12;

            // Mask with only layer 12 set, the same layer the normal-attack raycast uses; the
            // character's collider must be on that layer to be hit here.
            Ray ray = new Ray();
            RaycastHit hit = new RaycastHit();
            ray = frontSpriteCamera.ScreenPointToRay(Input.mousePosition);

            // 必殺技の入力
            if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, layer))
            {
                // The hit must be the object named CharacterSlot, and the character must not be
                // moving.
                var hitCollName = hit.collider.gameObject.name;

                // 入力対象設定
                if (hitCollName == "CharacterSlot" && characterMoveCheck == false)
                {
                    //コネクト数をクリア
                    currentSpecialPoint = 0;

                    // Clearing the points and disabling the special before the attack runs means a
                    // second tap cannot start it again.
                    CanUseSpecialAttack(false);

                    // Slot colliders are turned off so no enemy can be chain-selected during the
                    // special.
                    for (int i = 0; i < enemySlot.Count(); i++)
                    {
                        enemySlot[i].transform.GetComponent<SphereCollider>().enabled = false;
                    }

                    // Pauses the UI; SkillAttack unpauses it when it finishes.
                    ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                        delegate (ICleanUiEventHandler controller, BaseEventData edata)
                        {
                            controller.OnPauseSetting(true);
                        });

                    if (tutorial3Control)
                    {
                        tutorial3Control = false;
                        ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                            delegate (ICleanUiEventHandler controller, BaseEventData edata)
                            {
                                controller.OnTutorial03End();
                            });
                    }

                    StartCoroutine(this.SkillAttack(2f));

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 通常攻撃時の更新処理
        /// </summary>
        private bool UpdateNormalAttack()
        {
            // Releasing the button ends the chain, so the next selection starts from 1.
            if (Input.GetMouseButtonUp(0))
            {
                connectCount = 1;
            }

            // While the button is held, every frame raycasts under the pointer, so dragging across
            // enemies selects them in order.
            if (!Input.GetMouseButton(0))
            {
                return false;
            }

            // エネミーレイヤー
            int layer = 1 << 12;

            Ray ray = new Ray();
            RaycastHit hit = new RaycastHit();
            ray = frontSpriteCamera.ScreenPointToRay(Input.mousePosition);

            // 入力対象設定
            if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, layer))
            {
                // Only a slot tagged Enemy that still holds its enemy child counts. Its
                // SphereCollider is then disabled, so the same enemy cannot be added twice.
                if (hit.collider.gameObject.transform.childCount > 0 && (hit.collider.transform.tag == "Enemy"))
                {
                    // 敵格納
                    GameObject enemyObj = hit.collider.gameObject.transform.GetChild(0).gameObject;

                    enemyObj.GetComponent<EnemyView>().Selected.SetActive(true);
                    enemyObj.transform.parent.GetComponent<SphereCollider>().enabled = false;

                    // With an earlier selection, the new enemy's ColorTypeNum is compared with
                    // that of the last one in the queue.
                    if (targetEnemy.Count() > 0)
                    {
                        float typeScale;
                        Transform connNum;

                        var targetCount = targetEnemy.Count() - 1;

                        //属性が一緒の場合はライン表示とコネクト加算
                        if (targetEnemy[targetCount].transform.parent.GetComponent<BattleEnemyInfo>().ColorTypeNum == hit.collider.transform.GetComponent<BattleEnemyInfo>().ColorTypeNum)
                        {
                            // Same colour: a line is drawn from the previous enemy's marker to the
                            // new one and the chain grows; three same-colour selections in a row
                            // give connectCount 3 and two lines.
                            LineRenderer lineRenderer = targetEnemy[targetCount].GetComponent<EnemyView>().Line;
                            lineRenderer.enabled = true;
                            lineRenderer.SetPosition(0, targetEnemy[targetCount].GetComponent<EnemyView>().Selected.transform.position);
                            lineRenderer.SetPosition(1, enemyObj.GetComponent<EnemyView>().Selected.transform.position);
                            
                            connectCount++;

                            PlayTargetSound();
                        }
                        else
                        {
                            // Different colour: a chain of two or more plays the expire sound,
                            // otherwise the plain target sound, and the chain restarts at 1.
                            if (connectCount > 1)
                            {
                                SoundManager.Instance.Play(cleanSoundConfig.SeExpireCombo, false);
                            }
                            else
                            {
                                SoundManager.Instance.Play(cleanSoundConfig.SeTarget01, false);
                            }

                            connectCount = 1;
                        }

                        if (connectCount > 1)
                        {
                            // When a chain first reaches 2, the previous enemy also gets its
                            // number sprite, connectNumber[1]; the new enemy always gets
                            // connectNumber[connectCount], so the array must hold an entry at that
                            // index.
                            if (connectCount == 2)
                            {
                                typeScale = targetEnemy[targetCount].transform.parent.transform.localScale.x;
                                connNum = targetEnemy[targetCount].GetComponent<EnemyView>().EnemyConnectNumber.transform;
                                connNum.GetComponent<SpriteRenderer>().sprite = connectNumber[connectCount - 1];
                                // The number sprite is scaled by 5 and mirrored by the slot's x
                                // scale, so it follows the slot's facing.
                                connNum.localScale = new Vector3(typeScale, 1, 1) * 5;
                                connNum.gameObject.SetActive(true);
                            }

                            // ConnectCount is stored only on chain members after the first, and
                            // CharacterMoveEnd adds 4 special points when it is above zero.
                            typeScale = enemyObj.transform.parent.transform.localScale.x;
                            connNum = enemyObj.GetComponent<EnemyView>().EnemyConnectNumber.transform;
                            connNum.GetComponent<SpriteRenderer>().sprite = connectNumber[connectCount];
                            connNum.localScale = new Vector3(typeScale, 1, 1) * 5;
                            connNum.gameObject.SetActive(true);
                           
                            //コネクト数をカウント
                            enemyObj.transform.parent.GetComponent<BattleEnemyInfo>().ConnectCount = connectCount;
                        }
                    }
                    else
                    {
                        // First selection of a chain.
                        SoundManager.Instance.Play(cleanSoundConfig.SeTarget01, false);
                    }

                    // 選択敵管理
                    targetEnemy.Add(enemyObj);
                    targetVoicePlayCount++;

                    // 敵カウント
                    enemyCountCheck--;
                }

                // When the last enemy of the wave has been selected, the WaveEnd comment is shown
                // outside the tutorial.
                if (enemyCountCheck == 0)
                {
                    if (!tutorial1Play && !tutorial2Play && !tutorial3Play)
                    {
                        ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                            delegate (ICleanUiEventHandler controller, BaseEventData edata)
                            {
                                controller.OnCharacterCommentInit(CleaningStoryType.WaveEnd);
                            });
                    }
                }

                // True means the ray hit something on layer 12, whether or not a new enemy was
                // added.
                return true;
            }

            return false;
        }

        private IEnumerator AttackMotionPlay(float waitTime)
        {
            // Waits out part of the run, then stops Run and restarts the next attack state from
            // time 0 with layer -1: Attack01, Attack02, Attack03, then Attack01 again.
            yield return new WaitForSeconds(waitTime);

            animator.SetBool("Run", false);
            if (attckType > 3)
            {
                attckType = 1;
            }
            animator.Play("Attack0" + attckType.ToString(), -1, 0f);
            attckType++;
        }

        private IEnumerator SkillAttack(float waitTime)
        {
            // Plays the special attack as a timed sequence: run to skillUsePos while the enemies
            // shift, zoom on the character, play the skill effects, pan toward the enemies, defeat
            // every occupied slot one by one with rewards, then destroy them, rebuild the gauge
            // balls and restore camera and UI. With waitTime 2 the kills start about 2.2 seconds
            // in (0.5 + 0.2 + 1.5).
            var specialAttackData = AriesSingleton<CleanDataManager>.Instance.CleanGeneral;
            var playData = AriesSingleton<CleanDataManager>.Instance.CleanData;
            var nextWave = AriesSingleton<CleanDataManager>.Instance.CleanWaveGainData;

            
            // Random.Range(0, 100) on ints yields 0 to 99, so the SKILL voice below has a 10
            // percent chance.
            float bonusRate = specialAttackData.specialAttackBonusRate;

            //PlayVoiceもここで呼ぶ
            if (UnityEngine.Random.Range(0, 100) < 10)
            {
                // 必殺技ゲージのセリフ、必殺技発動時のみとする
                PlayVoice(CleanVoiceType.SKILL);
            }

            //ビームとエネルギー体を表示
            SpecialSkillEffectView(skillEffectType, characterSlot.transform.position + new Vector3(0, 0, 1), LayerType.BackSprite, 1, 0.5f);
            // While running, the character is turned around by using -baseScale.y as its x scale,
            // and its gauge is mirrored with it; both are restored after 0.5 seconds.
            characterSlot.transform.localScale = new Vector3(-baseScale.y, baseScale.y, baseScale.z);
            characterSlot.GetComponent<CleanCharacterActionView>().SpecialGauge.transform.localScale = new Vector3(-1, 1, 1);

            //走らせる
            animator.SetBool("Run", true);
            characterSlot.transform.DOMove(skillUsePos.position, 0.5f).SetEase(Ease.OutSine);
            // The enemy container slides to (4, 0, 0) at the same time and returns to zero near
            // the end of the sequence.
            enemySlotContainer.transform.DOMove(new Vector3(4, 0, 0), 0.5f).SetEase(Ease.OutSine);

            PlaySkillSound();

            yield return new WaitForSeconds(0.5f);

            //ポジションを戻す
            characterSlot.transform.localScale = new Vector3(baseScale.y, baseScale.y, baseScale.z);
            characterSlot.GetComponent<CleanCharacterActionView>().SpecialGauge.transform.localScale = new Vector3(1, 1, 1);
            animator.SetBool("Run", false);

            // Saved here for ZoomEnd at the end of this sequence.
            cameraGroupOrignalPos = cameraGroup.position;
            var characterPos = characterSlot.transform.GetComponent<CleanCharacterActionView>().CenterPos.transform.position;
            var moveToCharacterPos = new Vector3(characterPos.x, characterPos.y, cameraGroupOrignalPos.z);

            //必殺技開始
            cameraGroup.DOMove(moveToCharacterPos, 0.2f).SetEase(Ease.OutSine);
            frontSpriteCamera.DOFieldOfView(18, 0.2f).SetEase(Ease.OutSine);

            //攻撃アニメーションを再生
            animator.Play("SkillAttack1", -1, 0f);

            yield return new WaitForSeconds(0.2f);

            SpecialSkillEffectView(skillEffectType, characterSlot.transform.position, LayerType.BackSprite, 2, 3);
            SpecialSkillEffectView(skillEffectType, characterSlot.transform.position + new Vector3(0, 0, -0.1f), LayerType.FrontSprite, 3, 2);

            var enemyContainerPos = enemySlotContainer.transform.position;
            var moveToEnemyPos = new Vector3(enemyContainerPos.x, enemyContainerPos.y, cameraGroupOrignalPos.z);
            // Lerp with characterSpineSize (0.8) as t puts the camera 80 percent of the way from
            // the character toward the enemy container, after a 0.5 second delay.
            cameraGroup.DOMove(Vector3.Lerp(characterPos, moveToEnemyPos, characterSpineSize), 1.0f).SetDelay(0.5f).SetEase(Ease.OutSine);
            frontSpriteCamera.DOFieldOfView(30, 1.0f).SetDelay(0.5f).SetEase(Ease.OutSine);

            // Waits waitTime minus 0.5, so the 0.5 second pan delay is counted inside waitTime.
            yield return new WaitForSeconds(waitTime - 0.5f);

            frontSpriteCamera.DOFieldOfView(22, 1.0f).SetEase(Ease.OutSine);

            int count = 0;
            // Occupied slots are handled in index order with 0.1 seconds between kills; empty
            // slots are skipped with no delay.
            while (count < enemySlot.Count())
            {
                if (enemySlot[count].childCount > 0)
                {
                    BattleEnemyInfo enemyInfo = enemySlot[count].transform.GetComponent<BattleEnemyInfo>();

                    // The slot's stamina reward is multiplied by specialAttackBonusRate and
                    // rounded up before the cap: 3 * 1.5 = 4.5 becomes 5, and with currentAp 98
                    // and maxAp 50 only 2 is granted.
                    int getStaminaPoint = GetStaminaPoint(playData.currentAp, playData.maxAp, (int)Mathf.Ceil((enemyInfo.GetStamina * bonusRate)));
                    int getExpPoint = enemyInfo.GetExp;
                    float typeScale = enemyInfo.TypeSize;
                    enemyInfo.ResetPoint();
                    // Each kill restarts a short 0.1 camera shake.
                    ScreenCameraShakeWithTime(0.1f);

                    enemySlot[count].transform.GetChild(0).GetComponent<EnemyView>().EnemySpineAnimator.SetBool("Dead", true);
                    // MAGIC and ARROW show a back and a front hit effect; the other types show a
                    // single front effect. The trigger numbers 4 and 5 go to
                    // SPFXInstance.KickTrigger.
                    switch ((SkillEffectType)skillEffectType)
                    {
                        case SkillEffectType.MAGIC:
                        case SkillEffectType.ARROW:
                            SpecialSkillEffectView(skillEffectType, enemySlot[count].transform.position, LayerType.BackSprite, 4, 1);
                            SpecialSkillEffectView(skillEffectType, enemySlot[count].transform.position, LayerType.FrontSprite, 5, 2);
                            break;

                        case SkillEffectType.MUSIC:
                        case SkillEffectType.SWORD:
                        case SkillEffectType.HAMMER:
                        case SkillEffectType.GUN:
                        case SkillEffectType.SPEAR:
                            SpecialSkillEffectView(skillEffectType, enemySlot[count].transform.position, LayerType.FrontSprite, 4, 2);
                            break;
                    }

                    yield return new WaitForSeconds(0.1f);

                    //スタミナ獲得
                    if (getStaminaPoint > 0)
                    {
                        // Stamina is added to the run totals and the wave gains only when
                        // positive.
                        playData.currentAp += getStaminaPoint;
                        playData.totalGainAp += getStaminaPoint;
                        nextWave.gainAp += getStaminaPoint;
                    }
                    else
                    {
                        getStaminaPoint = 0;
                    }

                    //経験値獲得
                    if (playData.levelUpExp > 0)
                    {
                        // Experience is only granted while a level-up target exists, and
                        // CheckRankUp runs after each addition; a non-positive levelUpExp stops
                        // further gains.
                        playData.currentExp += getExpPoint;
                        playData.totalGainExp += getExpPoint;
                        nextWave.gainExp += getExpPoint;
                        CheckRankUp();
                    }
                    else
                    {
                        getExpPoint = 0;
                    }

                    //合計キル数
                    playData.totalEnemyKillCount++;
                    nextWave.gainEnemyDown++;

                    // ExecuteEvents runs the handler before returning, so the lambda reads this
                    // slot's count and enemy before count advances and before the enemy is
                    // destroyed.
                    ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                        delegate (ICleanUiEventHandler controller, BaseEventData edata)
                        {
                            controller.OnUiUpdate(getStaminaPoint, getExpPoint, frontSpriteCamera.WorldToScreenPoint(enemySlot[count].transform.GetChild(0).GetComponent<EnemyView>().Selected.transform.position), typeScale);
                        });
                }

                count++;
            }

            // All defeated enemies are destroyed together after 1 second, and new gauge balls are
            // built because the old ones were cleared when the gauge filled.
            StartCoroutine(DestroyEnemyObject(1, null, true));
            StartCoroutine(CreateGaugeBall());

            yield return new WaitForSeconds(1);

            //カメラが戻る
            enemySlotContainer.transform.DOMove(Vector3.zero, 0.1f).SetEase(Ease.OutSine);
            ZoomEnd(0.5f, 0.3f);

            ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                        delegate (ICleanUiEventHandler controller, BaseEventData edata)
                        {
                            controller.OnPauseSetting(false);
                        });

            if (!tutorial1Play && !tutorial2Play && !tutorial3Play)
            {
                ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                        delegate (ICleanUiEventHandler controller, BaseEventData edata)
                        {
                            controller.OnCharacterCommentInit(CleaningStoryType.SkillEnd);
                        });
            }
        }

        /// <summary>
        /// 必殺技を生成するエフェクト
        /// </summary>
        /// <param name="effectNum">エフェクト</param>
        /// <param name="pos">発生位置</param>
        /// <param name="viewLayer">描画ポジション</param>
        /// <param name="triggerNum">アニメーション番号</param>
        /// <param name="size">大きさ</param>
        private void SpecialSkillEffectView(int effectNum, Vector3 pos, LayerType viewLayer, int triggerNum, float size)
        {
            // effectNum indexes battleResourceManager.SpecialAttckEffect, so it must be a valid
            // SkillEffectType value. The effect is parented by layer, scaled uniformly by size,
            // tilted 10 degrees on X and turned 180 on Y, then placed at pos in world space after
            // parenting.
            GameObject specialEffect = Instantiate(battleResourceManager.SpecialAttckEffect[effectNum], Vector3.zero, Quaternion.identity);
            if (viewLayer == LayerType.BackSprite)
            {
                specialEffect.transform.SetParent(backSpriteEffectRoot);
            }
            else
            {
                specialEffect.transform.SetParent(sceneEffectRoot);
            }
            specialEffect.transform.localScale = Vector3.one * size;
            specialEffect.transform.localRotation = Quaternion.Euler(10f, 180f, 0f);
            specialEffect.transform.position = pos;
            // triggerNum selects which animation the SPFX instance starts.
            specialEffect.transform.GetComponent<SPFXInstance>().KickTrigger(triggerNum);

            specialEffect.layer = LayerMask.NameToLayer(viewLayer.ToString());

            // EffectDel gets selfcheck on and a limit of 4, one more than the intro effect.
            EffectDel effectDel = specialEffect.AddComponent<EffectDel>();
            effectDel.selfcheck = true;
            effectDel.timerForDelLim = 4;
        }

        /// <summary>
        /// ランクアップ処理
        /// </summary>
        private void CheckRankUp()
        {
            // Handles at most one level per call: the overflow is kept, the target becomes the
            // next level's LevelupExp, and stamina is raised. For example currentExp 130 with
            // levelUpExp 100 leaves 30 toward the new target. A non-positive next target zeroes
            // experience, and the callers then stop adding any.
            var data = AriesSingleton<CleanDataManager>.Instance.CleanData;

            //次の経験値ポイント判定
            if (data.currentExp >= data.levelUpExp)
            {
                //経験値ポイント超えた分引く
                data.currentExp = data.currentExp - data.levelUpExp;

                //ランクから次のレベルの情報を取得
                UserModel userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
                // The next level is looked up as the user's current Level + 1, and GetByLevel must
                // return a model for that level.
                UserLevelupMstModel levelUpData = AriesSingleton<UserLevelupMstModelRepository>.Instance.GetByLevel(userModel.Level + 1);
                data.levelUpExp = levelUpData.LevelupExp;

                if (data.levelUpExp <= 0)
                {
                    data.currentExp = 0;
                }

                // The new maxAp is added on top of currentAp and capped at twice maxAp; currentAp
                // 70 with a new maxAp of 60 gives 130, capped to 120.
                data.maxAp = levelUpData.MaxStamina;
                //最大値回復
                data.currentAp += data.maxAp;

                if (data.currentAp >= data.maxAp * 2)
                {
                    Debug.LogWarning("Full Stamina!");
                    data.currentAp = data.maxAp * 2;
                }

                ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                    delegate (ICleanUiEventHandler controller, BaseEventData edata)
                    {
                        // The UI gets the new target and the level number.
                        controller.OnRankUp(data.levelUpExp, userModel.Level + 1);
                    });
            }
        }

        public void CleanBattleStart()
        {
            // Resets the selection queue, returns the character to its base scale and local
            // origin, and rebuilds the gauge balls.
            viewPosionRandom.Clear();
            targetEnemy.Clear();

            characterSlot.transform.localScale = new Vector3(baseScale.x, baseScale.y, baseScale.z);
            characterSlot.GetComponent<CleanCharacterActionView>().SpecialGauge.transform.localScale = Vector3.one;
            characterSlot.localPosition = Vector3.zero;

            StartCoroutine(CreateGaugeBall());
        }

        /// <summary>
        /// Spawns the first wave with 0.02 seconds between spawns; later waves are spawned by
        /// WaveMoveEnd.
        /// </summary>
        public void CreateFirstEnemy(float waitTime)
        {
            StartCoroutine(EnemyInstantiate(waitTime, 0.02f));
        }

        /// <summary>
        /// ウェーブ終了
        /// </summary>
        public void StaminaBattleWaveEnd()
        {
            // Records the finished wave number in currentWave and reports its gains and the
            // current special points through OnCleanWaveEnd. WaveMoveEnd waits for
            // CleanWaveData.waveNum to rise above currentWave before spawning again.
            var waveData = AriesSingleton<CleanDataManager>.Instance.CleanWaveData;
            var getWaveData = AriesSingleton<CleanDataManager>.Instance.CleanWaveGainData;

            currentWave = waveData.waveNum;

            ExecuteEvents.Execute<ICleanEventHandler>(BaseController.Instance.gameObject, null,
                delegate(ICleanEventHandler controller, BaseEventData data)
                {
                    controller.OnCleanWaveEnd(waveData.waveNum, getWaveData.gainAp, getWaveData.gainExp, getWaveData.gainEnemyDown, currentSpecialPoint);
                });
        }

        private IEnumerator WaveMoveStart(float waitTime)
        {
            // Pauses the UI and, on the first tutorial run, shows tutorial step 2; after waitTime
            // it ends the wave and slides background and character back to the start over 0.6
            // seconds. WaveMoveEnd runs when the character tween completes.
            ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                delegate (ICleanUiEventHandler controller, BaseEventData edata)
                {
                    controller.OnPauseSetting(true);
                });

            if (tutorial2Play)
            {
                tutorial2Play = false;

                ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                    delegate (ICleanUiEventHandler controller, BaseEventData edata)
                    {
                        controller.OnTutorialPlay(2, null);
                    });
            }

            yield return new WaitForSeconds(waitTime);

            StaminaBattleWaveEnd();
            // Cleared so the special-attack tap is refused until the next wave spawns.
            enemyCountCheck = 0;

            backgroundGroup.SlideBackground(enemySpineRareSize);
            characterSlot.transform.DOLocalMove(Vector3.zero, enemySpineRareSize).SetEase(Ease.InQuad).OnComplete(() =>
            {
                StartCoroutine(WaveMoveEnd());
            });

            characterSlot.transform.localScale = new Vector3(baseScale.x, baseScale.y, baseScale.z);
            characterSlot.GetComponent<CleanCharacterActionView>().SpecialGauge.transform.localScale = Vector3.one;
            animator.SetBool("Run", true);

            // Run stops after 0.4 seconds, before the 0.6 second slide finishes, and
            // characterMoveCheck is cleared at the same moment.
            StartCoroutine(WaveMoveEndCharacterStop(0.4f));
        }

        private IEnumerator WaveMoveEndCharacterStop(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);

            characterMoveCheck = false;
            animator.SetBool("Run", false);
        }

        /// <summary>
        /// ウェーブ切り替え処理
        /// </summary>
        /// <returns></returns>
        private IEnumerator WaveMoveEnd()
        {
            // Waits until CleanWaveData.waveNum is greater than currentWave; until then the UI
            // stays paused and no enemies spawn.
            yield return new WaitUntil(() => currentWave < AriesSingleton<CleanDataManager>.Instance.CleanWaveData.waveNum);

            ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                    delegate (ICleanUiEventHandler controller, BaseEventData edata)
                    {
                        controller.OnPauseSetting(false);
                    });

            // チュートリアルだったら何も動かないように動作停止指示
            if (tutorial3Play && canSpecialSkill)
            {
                // Step 3 runs only on the first tutorial run and only once the special is
                // available: the UI gets the character's centre in canvas coordinates and is
                // paused again, and tutorial3Control lets Update accept the tap.
                tutorial3Play = false;

                //スペシャルゲージが0じゃなかったときにコネクトでたまった必殺ポイント分表示
                var hitCollider = characterSlot.transform.GetComponent<BoxCollider>();
                // If the character collider is off, the gauge is set to full, the balls are
                // cleared and the special is enabled.
                if (hitCollider.enabled == false)
                {
                    currentSpecialPoint = AriesSingleton<CleanDataManager>.Instance.CleanGeneral.specialAttackMaxValue;
                    ClearGaugeBall();
                    CanUseSpecialAttack(true);
                }

                tutorialTargetPos.Clear();
                Vector3 targetPosition = frontSpriteCamera.WorldToScreenPoint(characterSlot.GetComponent<CleanCharacterActionView>().CenterPos.transform.position);
                Vector2 localPosition = new Vector2();
                RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, targetPosition, mainCanvasCamera, out localPosition);
                tutorialTargetPos.Add(localPosition);

                ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                delegate (ICleanUiEventHandler controller, BaseEventData edata)
                {
                    controller.OnTutorialPlay(3, tutorialTargetPos);
                });

                ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                delegate (ICleanUiEventHandler controller, BaseEventData edata)
                {
                    controller.OnPauseSetting(true);
                });

                tutorial3Control = true;
            }

            // Enemies spawn whether or not tutorial step 3 ran.
            StartCoroutine(EnemyInstantiate(0.01f, 0.02f));
        }

        /// <summary>
        /// ウェーブ切り替え用　キャラポジション
        /// </summary>
        private void CharacterMoveEnd()
        {
            // Called when the move tween to targetEnemy[0] completes: that enemy's rewards are
            // applied, the UI is told, and the enemy is removed from the queue and destroyed after
            // 0.5 seconds, which lets Update start the move to the next one.
            var specialAttackData = AriesSingleton<CleanDataManager>.Instance.CleanGeneral;
            var playData = AriesSingleton<CleanDataManager>.Instance.CleanData;
            var nextWave = AriesSingleton<CleanDataManager>.Instance.CleanWaveGainData;

            int specialAttackMaxValue = specialAttackData.specialAttackMaxValue;

            characterMoveCheck = false;
            var enemyInfo = targetEnemy[0].transform.parent.GetComponent<BattleEnemyInfo>();
            int getStaminaPoint = GetStaminaPoint(playData.currentAp, playData.maxAp, enemyInfo.GetStamina);
            // Experience is zero when LoadedConfig reports max level.
            var getExpPoint = !LoadedConfig.isMAXLevel() ? enemyInfo.GetExp : 0;
            //特殊ポイント計算
            var getSPecialAttackPoint = enemyInfo.SpecialPoint;
            var isConnect = enemyInfo.ConnectCount;
            float typeScale = enemyInfo.TypeSize;
            enemyInfo.ResetPoint();

            // A chained enemy earns 4 extra special points; with specialAttackAdditionValue 5 a
            // chained kill gives 9.
            if (isConnect > 0)
            {
                getSPecialAttackPoint += 4;
            }

            // Points are added only below the max; SpecialAttackReady clamps and enables the
            // special at the max, otherwise one ball is lit per 20 points, so 45 points lights
            // two.
            if (currentSpecialPoint < specialAttackMaxValue)
            {
                currentSpecialPoint += getSPecialAttackPoint;

                SpecialAttackReady();
                GaugeBallFill((int)Mathf.Floor(currentSpecialPoint / 20f));
            }

            //スタミナ獲得
            if (getStaminaPoint > 0)
            {
                playData.currentAp += getStaminaPoint;
                playData.totalGainAp += getStaminaPoint;
                nextWave.gainAp += getStaminaPoint;
            }
            else
            {
                getStaminaPoint = 0;
            }

            //経験値獲得
            if (playData.levelUpExp > 0)
            {
                playData.currentExp += getExpPoint;
                playData.totalGainExp += getExpPoint;
                nextWave.gainExp += getExpPoint;
                CheckRankUp();
            }
            else
            {
                getExpPoint = 0;
            }

            playData.totalEnemyKillCount++;
            nextWave.gainEnemyDown++;

            ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                delegate (ICleanUiEventHandler controller, BaseEventData edata)
                {
                    controller.OnUiUpdate(getStaminaPoint, getExpPoint, frontSpriteCamera.WorldToScreenPoint(targetEnemy[0].GetComponent<EnemyView>().Selected.transform.position), typeScale);
                });

            //撃破された敵を削除

            GameObject destroy_targetEnemy = targetEnemy[0];
            targetEnemy.RemoveAt(0);
            StartCoroutine(DestroyEnemyObject(0.5f, destroy_targetEnemy, false));

            // The selection marker is hidden, and the Dead animation plus DamageEffect[0] play
            // while the object waits for destruction.
            destroy_targetEnemy.GetComponent<EnemyView>().Selected.SetActive(false);
            destroy_targetEnemy.GetComponent<EnemyView>().EnemySpineAnimator.SetBool("Dead", true);
            EffectView(battleResourceManager.DamageEffect[0], destroy_targetEnemy.transform.position, 1, true);
        }

        private int GetStaminaPoint(int currentAp, int maxAp, int getStaminaPoint)
        {
            // Caps current stamina at twice maxAp: at or above the cap nothing is granted,
            // otherwise the gain is trimmed to fit. For maxAp 50, currentAp 90 and a gain of 20 it
            // returns 10. A negative gain is returned unchanged, and the callers then treat it as
            // zero.
            var maxValue = maxAp * 2;
            if (currentAp >= maxValue)
            {
                //最大値の状態でスタミナ回復しない
                return 0;
            }
            else
            {
                if (currentAp + getStaminaPoint > maxValue)
                {
                    Debug.LogWarning("Full Stamina!");
                    return maxValue - currentAp;
                }
                else
                {
                    return getStaminaPoint;
                }
            }
        }

        private IEnumerator DestroyEnemyObject(float waitTime, GameObject enemy, bool skillCheck)
        {
            yield return new WaitForSeconds(waitTime);

            // With skillCheck, every occupied slot's enemy gets a death effect at its marker and
            // is destroyed, followed by a single destroy sound; otherwise only the given enemy is
            // handled, and enemy must not be null.
            if (skillCheck)
            {
                for (int i = 0; i < enemySlot.Count(); i++)
                {
                    if (enemySlot[i].childCount > 0)
                    {
                        var enemySelected = enemySlot[i].transform.GetChild(0).GetComponent<EnemyView>().Selected;
                        EffectView(battleResourceManager.EnemyDeath[0], enemySelected.transform.position, 0.7f, true);
                        Destroy(enemySlot[i].transform.GetChild(0).gameObject);
                    }
                }

                SoundManager.Instance.Play(cleanSoundConfig.SeDestroyEnemy, false);
            }
            else
            {
                var enemySelected = enemy.GetComponent<EnemyView>().Selected;
                EffectView(battleResourceManager.EnemyDeath[0], enemySelected.transform.position, 0.7f, true);
                Destroy(enemy);
            }
        }

        private void CanUseSpecialAttack(bool active)
        {
            // Keeps the flag, the aura object and the character's BoxCollider in step; the
            // collider is what the special-attack raycast hits.
            canSpecialSkill = active;
            characterSlot.GetComponent<CleanCharacterActionView>().EffAura.SetActive(active);

            var hitCollider = characterSlot.transform.GetComponent<BoxCollider>();
            hitCollider.enabled = active;
        }

        private IEnumerator CreateGaugeBall()
        {
            // Spawns one ball per anchor at the character centre at 0.1 scale, then tweens each to
            // its anchor over 0.5 seconds after a delay of 1 + 0.1 * index; with five anchors the
            // last lands at 1.9 seconds. Each tween's completion callback bumps count.
            int count = 0;

            for (int i = 0; i < gaugeBall.Count(); i++)
            {
                var ball = Instantiate(gaugeBallPrefab, gaugeBall[i].position, Quaternion.identity);
                ball.name = "GaugeBall";
                ball.transform.SetParent(gaugeBall[i].transform);
                ball.transform.localScale = (Vector3.one * 0.1f);
                ball.transform.position = characterSlot.GetComponent<CleanCharacterActionView>().CenterPos.transform.position;

                ball.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetDelay(i * 0.1f + 1);
                ball.transform.DOLocalMove(Vector3.zero, 0.5f).SetDelay(i * 0.1f + 1).OnComplete(() =>
                {
                    count++;
                });
            }

            // Once every ball has landed, a full gauge enables the special; otherwise balls
            // matching the current points are lit.
            yield return new WaitUntil(() => count >= gaugeBall.Count());

            SpecialAttackReady();
            if (!canSpecialSkill)
            {
                GaugeBallFill((int)Mathf.Floor(currentSpecialPoint / 20f));
            } 
        }

        private void GaugeBallFill(int count)
        {
            // Lights the first count anchors and unlights the rest, so zero unlights all; each
            // anchor must hold a ball as its first child with a GvgBattleRecoverySPGaugeBallView.
            for (int i = 0; i < gaugeBall.Count(); i++)
            {
                if (i < count)
                {
                    gaugeBall[i].GetChild(0).GetComponent<GvgBattleRecoverySPGaugeBallView>().GaugeFill.SetActive(true);
                }
                else
                {
                    gaugeBall[i].GetChild(0).GetComponent<GvgBattleRecoverySPGaugeBallView>().GaugeFill.SetActive(false);
                }
            }
        }

        private void ClearGaugeBall()
        {
            // Destroys every ball under every anchor; Unity destroys objects at the end of the
            // frame, so the child list does not change during the loop.
            for (int i = 0; i < gaugeBall.Count(); i++)
            {

                foreach (var value in gaugeBall[i].transform)
                {
                    Destroy(((Transform)value).gameObject);
                }
            }
        }

        private void SpecialAttackReady()
        {
            // At or above specialAttackMaxValue the points are clamped, the full-gauge sound
            // plays, each ball shrinks into its anchor and the special is enabled. Below the max
            // nothing changes.
            var specialAttackData = AriesSingleton<CleanDataManager>.Instance.CleanGeneral;
            int specialAttackMaxValue = specialAttackData.specialAttackMaxValue;

            //点火
            //必殺技ポイントが既定値超えたら
            if (currentSpecialPoint >= specialAttackMaxValue)
            {
                currentSpecialPoint = specialAttackMaxValue;

                // スペシャル時にならすSE
                SoundManager.Instance.Play(cleanSoundConfig.SeGuageMax, false);
                Debug.Log("Skill ready OK!");

                for (int i = 0; i < gaugeBall.Count(); i++)
                {
                    foreach (var value in gaugeBall[i].transform)
                    {
                        ((Transform)value).transform.DOLocalMove(Vector3.zero, 0.5f);
                        ((Transform)value).transform.DOScale(Vector3.zero, 0.5f).OnComplete(() =>
                        {
                            // Each ball's completion clears all anchors, so the clear runs once
                            // per ball.
                            ClearGaugeBall();
                        });
                    }
                }

                CanUseSpecialAttack(true);
            }
        }

        private void EffectView(GameObject effectType, Vector3 pos, float size, bool withChild)
        {
            // Effects go under this component's transform; withChild also sets each direct child's
            // local scale to size.
            var effect = Instantiate(effectType, pos, Quaternion.identity);
            effect.transform.SetParent(this.transform);
            effect.transform.localScale = (Vector3.one * size);

            if (withChild)
            {
                foreach (var value in effect.transform)
                {
                    ((Transform)value).transform.localScale = (Vector3.one * size);
                }
            }
        }

        private IEnumerator EnemyInstantiate(float waitTime, float delay)
        {
            // enemyCountCheck is set before the wait, so the selection count is ready when
            // spawning begins. Normal enemies spawn first, then rare ones, each delay apart, and
            // MenuClickPossible finally enables input.
            var cleanDataManager = AriesSingleton<CleanDataManager>.Instance;
            var normalEnemyCount = cleanDataManager.CleanWaveData.normalEnemyCount;
            var rareEnemyCount = cleanDataManager.CleanWaveData.rareEnemyCount;

            enemyCountCheck = normalEnemyCount + rareEnemyCount;

            yield return new WaitForSeconds(waitTime);

            viewPosionRandom.Clear();

            //敵配置エリアを代入
            for (int i = 0; i < enemySlot.Count(); i++)
            {
                // Every slot index is listed; SetEnemy takes one at random and removes it, so
                // normalEnemyCount + rareEnemyCount must not exceed the length of enemySlot.
                viewPosionRandom.Add(i);
            }

            //ランダムで属性とエリアを割り当てて生成
            if (normalEnemyCount > 0)
            {
                for (int i = 0; i < normalEnemyCount; i++)
                {
                    this.SetEnemy(false);
                    yield return new WaitForSeconds(delay);
                }
            }

            if (rareEnemyCount > 0)
            {
                for (int i = 0; i < rareEnemyCount; i++)
                {
                    this.SetEnemy(true);
                    yield return new WaitForSeconds(delay);
                }
            }

            StartCoroutine(MenuClickPossible(0.01f, true));
        }

        private void SetEnemy(bool isRare)
        {
            var cleanDataManager = AriesSingleton<CleanDataManager>.Instance;
            // Picks a random free slot and a colour of 1 or 2. Rare enemies get TypeSize 1.5, the
            // rare rewards, scale 0.6 and a special sound; normal ones get TypeSize 1, the normal
            // rewards and scale 0.45. Every enemy gets specialAttackAdditionValue special points.
            var viewPos_No = Random.Range(0, viewPosionRandom.Count());
            var viewPos = viewPosionRandom[viewPos_No];
            var randomAttribute = Random.Range(attributeOne, attributeTwo + 1);
            var enemyInfo = enemySlot[viewPos].transform.GetComponent<BattleEnemyInfo>();
            enemyInfo.ResetPoint();
            enemyInfo.TypeSize = 1;

            if (isRare)
            {
                enemyInfo.TypeSize *= 1.5f;
                enemyInfo.GetStamina = cleanDataManager.CleanGeneral.rareEnemyApRecoveryValue;
                enemyInfo.GetExp = cleanDataManager.CleanGeneral.rareEnemyExpValue;
            }
            else
            {
                enemyInfo.GetStamina = cleanDataManager.CleanGeneral.normalEnemyApRecoveryValue;
                enemyInfo.GetExp = cleanDataManager.CleanGeneral.normalEnemyExpValue;
            }
            enemyInfo.SpecialPoint = cleanDataManager.CleanGeneral.specialAttackAdditionValue;
            enemyInfo.ColorTypeNum = randomAttribute;

            //射線ヒット許容
            enemySlot[viewPos].transform.GetComponent<SphereCollider>().enabled = true;

            // The slot collider enabled above makes this enemy selectable; UpdateNormalAttack
            // disables it again on selection.
            GameObject enemy = Instantiate(enemySpine, enemySlot[viewPos].position, Quaternion.identity);
            enemy.name = "Enemy" + viewPos;
            enemy.transform.SetParent(enemySlot[viewPos].transform);
            if (isRare)
            {
                enemy.transform.localScale = Vector3.one * enemySpineRareSize;

                //レアの場合は特別なSE再生
                SoundManager.Instance.Play(cleanSoundConfig.SeRareMonster, false);
            }
            else
            {
                enemy.transform.localScale = Vector3.one * enemySpineNormalSize;
            }

            EnemyView enemyView = enemy.GetComponent<EnemyView>();

            //エネミースパイン
            enemyView.EnemySpineEnemy.SetColorTypeForClean((BattleConfig.AttributeType)randomAttribute, isRare);
            enemyView.EnemyMeshRenderer.sortingOrder = 8;
   
            // Random.Range on ints excludes 4, so idleType is 1, 2 or 3.
            enemyView.EnemySpineAnimator.SetInteger("idleType", Random.Range(1,4));

            //URPだとシェーダーが違う場合があるのでマテリアルシェーダーを取得
            enemyView.Line.material.shader = Shader.Find(enemyView.Line.material.shader.name);
      
            // Removing the used index keeps each slot to one enemy per wave.
            viewPosionRandom.RemoveAt(viewPos_No);
        }

        public void EnemyAppearEffect(Vector3 createPos)
        {
            // Spawns enemyAppearEffect at half scale on the FrontSprite layer at createPos, with
            // an EffectDel limit of 1.
            GameObject effect = Instantiate(enemyAppearEffect, Vector3.zero, Quaternion.identity);
            effect.transform.SetParent(sceneEffectRoot);
            effect.transform.localScale = (Vector3.one * 0.5f);
            effect.transform.position = createPos;
            effect.layer = LayerMask.NameToLayer("FrontSprite");

            EffectDel effectDel = effect.AddComponent<EffectDel>();
            effectDel.selfcheck = true;
            effectDel.timerForDelLim = 1;
        }

        /// <summary>
        /// タッチ操作可能にする
        /// </summary>
        /// <param name="waitTime"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        private IEnumerator MenuClickPossible(float waitTime, bool val)
        {
            // On the first tutorial run, sends the canvas positions of up to three occupied slots,
            // in slot order, to OnTutorial01Prepare; then sets liveEnemyCountCheck, which enables
            // input and the wave-clear check.
            yield return new WaitForSeconds(waitTime);

            if (tutorial1Play)
            {
                tutorial1Play = false;
                var displayEnemyCount = 3;

                tutorialTargetPos.Clear();
                for (int i = 0; i < enemySlot.Count(); i++)
                {
                    if (displayEnemyCount > 0 && enemySlot[i].childCount > 0)
                    {
                        displayEnemyCount--;

                        Vector3 targetPosition = frontSpriteCamera.WorldToScreenPoint(enemySlot[i].transform.GetChild(0).GetComponent<EnemyView>().Selected.transform.position);
                        Vector2 localPosition = new Vector2();
                        RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, targetPosition, mainCanvasCamera, out localPosition);
                        tutorialTargetPos.Add(localPosition);
                    }
                }

                ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                    delegate (ICleanUiEventHandler controller, BaseEventData edata)
                    {
                        controller.OnTutorial01Prepare(tutorialTargetPos);
                    });
            }

            liveEnemyCountCheck = val;
        }

        private IEnumerator TakeSnapshot(int width, int height)
        {
            // Waiting for the end of the frame lets ReadPixels copy the finished frame, from the
            // lower-left corner at width by height, into a mipmapped RGB24 texture that becomes
            // the main texture of the screenShot page material. The character and all slots are
            // then hidden.
            yield return new WaitForEndOfFrame();
            //スクリーンショットをテクスチャとして保存
            var texture = new Texture2D(width, height, TextureFormat.RGB24, true);
            texture.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
            texture.Apply();
            //画面表示用オブジェクト生成
            var screen = Instantiate(screenShot, Vector3.zero, Quaternion.identity);
            screen.transform.SetParent(sceneEffectRoot);
            screen.transform.localPosition = Vector3.zero;
            screen.GetComponent<CleanBookPageView>().RealPageContent.sharedMaterial.mainTexture = texture;

            characterSlot.gameObject.SetActive(false);

            for (int i = 0; i < enemySlot.Count(); i++)
            {
                enemySlot[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// ターゲットSEを鳴らす
        /// </summary>
        private void PlayTargetSound()
        {
            // Plays a different clip per chain length: 2 to 7 have their own clip, and any other
            // value, such as 8 or more, plays SeTarget08.
            switch (connectCount)
            {
                case 2:
                    SoundManager.Instance.Play(cleanSoundConfig.SeTarget02, false);
                    break;

                case 3:
                    SoundManager.Instance.Play(cleanSoundConfig.SeTarget03, false);
                    break;

                case 4:
                    SoundManager.Instance.Play(cleanSoundConfig.SeTarget04, false);
                    break;

                case 5:
                    SoundManager.Instance.Play(cleanSoundConfig.SeTarget05, false);
                    break;

                case 6:
                    SoundManager.Instance.Play(cleanSoundConfig.SeTarget06, false);
                    break;

                case 7:
                    SoundManager.Instance.Play(cleanSoundConfig.SeTarget07, false);
                    break;

                default:
                    SoundManager.Instance.Play(cleanSoundConfig.SeTarget08, false);
                    break;
            }
        }

        /// <summary>
        /// 種類別に音を鳴らす
        /// </summary>
        private void PlaySkillSound()
        {
            // One special sound per effect type; GUN uses SeSpecial07, while ARROW and SPEAR use
            // 05 and 06.
            switch ((SkillEffectType)skillEffectType)
            {
                case SkillEffectType.MUSIC:
                    SoundManager.Instance.Play(cleanSoundConfig.SeSpecial01, false);
                    break;

                case SkillEffectType.MAGIC:
                    SoundManager.Instance.Play(cleanSoundConfig.SeSpecial02, false);
                    break;

                case SkillEffectType.SWORD:
                    SoundManager.Instance.Play(cleanSoundConfig.SeSpecial03, false);
                    break;

                case SkillEffectType.HAMMER:
                    SoundManager.Instance.Play(cleanSoundConfig.SeSpecial04, false);
                    break;

                case SkillEffectType.GUN:
                    SoundManager.Instance.Play(cleanSoundConfig.SeSpecial07, false);
                    break;

                case SkillEffectType.ARROW:
                    SoundManager.Instance.Play(cleanSoundConfig.SeSpecial05, false);
                    break;

                case SkillEffectType.SPEAR:
                    SoundManager.Instance.Play(cleanSoundConfig.SeSpecial06, false);
                    break;
            }
        }

        private void PlayVoice(CleanVoiceType type)
        {
            // Asks the UI through a ref flag whether a character comment is active and skips the
            // voice if so; otherwise it stops all voices and plays the line for the character's
            // unique id.
            var isComment = false;

            ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null,
                delegate(ICleanUiEventHandler controller, BaseEventData edata)
                {
                    controller.OnGetIsComment(ref isComment);
                });

            if (isComment)
            {
                return;
            }

            SoundManager.Instance.StopVoiceAll();

            var userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
            // The voice id comes from the master data of the user's GvgCharacterMstId, the same
            // character spawned in Init.
            var gvgCharacterUniqueId = AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId(userModel.GvgCharacterMstId).CharacterUniqueId;

            switch (type)
            {
                case CleanVoiceType.KILL:
                    CharacterVoiceManager.PlayKillRandom(gvgCharacterUniqueId);
                    break;

                case CleanVoiceType.SKILL:
                    CharacterVoiceManager.PlaySpecialRandom(gvgCharacterUniqueId);
                    break;

                case CleanVoiceType.SKILL_MAX:
                    CharacterVoiceManager.PlaySpecialMax(gvgCharacterUniqueId);
                    break;

                case CleanVoiceType.WIN:
                    CharacterVoiceManager.PlayWinRandomClean(gvgCharacterUniqueId);
                    break;
            }
        }

        private void SetSkillEffectType(WeaponType weaponType)
        {
            // Groups weapon types into the seven effect types; an unlisted type logs an error and
            // falls back to MUSIC, so the effect index stays within the enum's range.
            switch (weaponType)
            {
                case WeaponType.WHI:
                case WeaponType.HAR:
                case WeaponType.VIO:
                    skillEffectType = (int)SkillEffectType.MUSIC;
                    break;

                case WeaponType.BOK:
                case WeaponType.MUG:
                case WeaponType.CAN:
                    skillEffectType = (int)SkillEffectType.MAGIC;
                    break;

                case WeaponType.SWD:
                case WeaponType.KAT:
                case WeaponType.DAG:
                case WeaponType.LAR:
                    skillEffectType = (int)SkillEffectType.SWORD;
                    break;

                case WeaponType.HAM:
                case WeaponType.CLU:
                case WeaponType.AXE:
                    skillEffectType = (int)SkillEffectType.HAMMER;
                    break;

                case WeaponType.GUN:
                case WeaponType.RIF:
                    skillEffectType = (int)SkillEffectType.GUN;
                    break;

                case WeaponType.BOG:
                case WeaponType.BOW:
                    skillEffectType = (int)SkillEffectType.ARROW;
                    break;

                case WeaponType.SPE:
                case WeaponType.HAL:
                case WeaponType.SIC:
                    skillEffectType = (int)SkillEffectType.SPEAR;
                    break;

                default:
                    Debug.LogError("WeaponType NotFound");
                    skillEffectType = (int)SkillEffectType.MUSIC;
                    break;
            }
        }

        public void SetSpRecoverSpine(GameObject spine)
        {
            // Replaces the enemy prefab for every later SetEnemy call; enemies already spawned
            // keep theirs.
            enemySpine = spine;
        }
    }
}
