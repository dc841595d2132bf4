/*
 * Plays one quest combatant, ally or enemy, as a Spine skeleton driven by an Animator. Setup wires
 * scene anchors, sound sheets and bone followers, and SetOwnerInfomation binds the battle member.
 * A server action enters through ActionCheck, which picks the motion, keeps the action results in
 * InfluenceData along with the stage roster, locks the receivers' HP bars and moves the unit
 * toward its target. Spine animation keys then reach SpineEventKeyCheck, whose hit handlers read
 * that stored data to show effects, numbers and reactions, then unlock the HP bars. A tutorial
 * path swaps server data for scripted damage, and coroutines run death, dashing and boss howling.
 */
namespace Alice.View.Character
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Alice.AssetBundle.Effect;
    using Alice.AssetBundle.Enemy;
    using Alice.Config.Battle;
    using Alice.Config.Common;
    using Alice.Controller.Common;
    using Alice.Data.QuestBattle;
    using Alice.EventHandler.QuestBattle;
    using Alice.Manager.GvgBattle;
    using Alice.Manager.QuestBattle;
    using Alice.Manager.Se;
    using Alice.Manager.Voice;
    using Alice.Model.Card;
    using Alice.Model.Mst;
    using Alice.Model.QuestBattle;
    using Alice.View.Common;
    using Alice.Model.Character;
    using Alice.Model.Skill;
    using DG.Tweening;
    using UniRx;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using RenvaNix.Core.Common;
    using RenvaNix.Core.Extension;
    using RenvaNix.Manager.Sound;

    /// <summary>
    /// クエストのキャラクターのビュー
    /// </summary>
    public class QuestCharacterActionView : CharacterActionViewBase, IAnimatorStateEnterHandler, IAnimatorStateExitHandler
    {
        /// <summary>
        /// The own member model.
        /// </summary>
        private QuestBattleMemberModel ownMemberModel;

        /// <summary>
        /// The spine enemy.
        /// </summary>
        [NonSerialized]
        public SpineEnemy spineEnemy;

        /// <summary>
        /// The status group manager quest.
        /// </summary>
        [NonSerialized]
        public QuestCharacterStatusUiView statusGroupManagerQuest;

        /// <summary>
        /// The member record.
        /// </summary>
        public QuestBattleMemberRecord myMemberRecord;

        /// <summary>
        /// The influence data.
        /// </summary>
        private QuestBattleUserActInfluenceData[] InfluenceData;

        /// <summary>
        /// wait text image.
        /// </summary>
        [SerializeField]
        private SpriteRenderer waitTextImg;

        /// <summary>
        /// The aura container.
        /// </summary>
        [NonSerialized]
        public GameObject auraContainer;

        /// <summary>
        /// The total EnemySpineManager.
        /// </summary>
        public Alice.Manager.Common.EnemySpineManager enemySpineManager
            ;

        /// <summary>
        /// The stage chara data list.
        /// </summary>
        private List<QuestStageCharacterData> stageCharacterDataList = new List<QuestStageCharacterData>();

        /// <summary>
        /// チュートリアル管理クラス
        /// </summary>
        private Alice.Manager.QuestBattle.QuestTutorialController tutorialController;

        /// <summary>
        /// モーション攻撃タイプ（チュートリアル使う）
        /// </summary>
        protected Alice.Config.Battle.BattleConfig.AttackType attackTypeCheck;

        /// <summary>
        /// チュートリアル場合、SpineMecanimEventからキー引っ掛からない場合の絶対パス
        /// </summary>
        private bool SpineKeyPass = false;

        /// <summary>
        /// チュートリアルのアクション対象。
        /// </summary>
        private List<QuestCharacterActionView> tutorialTarget = new List<QuestCharacterActionView>();

        /// <summary>
        /// チュートリアルのアクション対象ステイタス。
        /// </summary>
        private List<QuestCharacterStatusUiView> tutorialTargetStatus = new List<QuestCharacterStatusUiView>();

        /// <summary>
        /// チュートリアルのスキルのアクション対象。
        /// </summary>
        private List<QuestCharacterActionView> tutorialSkillTarget = new List<QuestCharacterActionView>();

        /// <summary>
        /// チュートリアルのスキルのアクション対象ステイタス。
        /// </summary>
        private List<QuestCharacterStatusUiView> tutorialSkillTargetStatus = new List<QuestCharacterStatusUiView>();

        /// <summary>
        /// 最後の攻撃をカウント
        /// </summary>
        private int lastAttackCount = 1;

        /// <summary>
        /// The enemy mst ID for character.[HACK]
        /// Use it at Story battle only
        /// </summary>
        /// <value>The quest enemy mst identifier.</value>
        public int QuestEnemyMstId { get { return this.ownMemberModel.QuestEnemyMstId; } }

        /// <summary>
        /// Init the enemy.
        /// </summary>
        /// <param name="battleResourceManager">Battle resource manager.</param>
        /// <param name="effectManager">Effect manager.</param>
        /// <param name="spineManager">対象キャラのSpineEnemyManager.</param>
        public void EnemyInit(Alice.Manager.BattleCommon.BattleResourceManager battleResourceManager, EffectManager effectManager, Alice.Manager.Common.EnemySpineManager spineManager)
        {
            // Every anchor is taken from the enemy's spine manager before Init runs, so Init's
            // fallbacks to this GameObject are not needed for them. The manager is also kept in
            // enemySpineManager, which ChangeEnemyTexture later uses to swap the texture.
            this.characterPos = spineManager.gameObject;
            this.spineCharacterShadow = spineManager.ShadowObject;
            this.ownTargetAnimt = spineManager.ownTargetMarker.GetComponent<Animator>();
            this.enemyTargetAnimt = spineManager.enemyTargetMarker.GetComponent<Animator>();
            this.damagePos = spineManager.DamagePosition.gameObject;
            this.spineCharacterShadow = spineManager.ShadowObject;
            this.skeletonAnim = spineManager.SkeletonAnimator;
            this.auraContainer = spineManager.AuraContainer;
            this.enemySpineManager = spineManager;

            // Passing false selects the immediate enemy bone-follower setup instead of the
            // coroutine that waits for a SpineAvatar.
            this.Init(battleResourceManager, effectManager, spineManager.EnemySpineObject, false);
        }

        /// <summary>
        /// Init the Player.
        /// </summary>
        /// <param name="battleResourceManager">Battle resource manager.</param>
        /// <param name="effectManager">Effect manager.</param>
        /// <param name="spineCharacter">キャラクター</param>
        /// <param name="isCharcter">If set to <c>true</c> is charcter.</param>
        public void Init(Alice.Manager.BattleCommon.BattleResourceManager battleResourceManager, EffectManager effectManager, GameObject spineCharacter, bool isCharcter = true)
        {
            // Init reads isOwn, isBoss, characterMstId and unitScale, so these must already hold
            // their values when it runs. SetOwnerInfomation is where isOwn and characterMstId are
            // set.
            this.battleResourceManager = battleResourceManager;
            this.effectManager = effectManager;
            this.spineCharacter = spineCharacter;

            // Each anchor left unset by EnemyInit or the scene falls back to this GameObject.
            // Later position reads and effect parenting therefore find an object.
            if (this.characterPos == null)
            {
                this.characterPos = this.gameObject;
            }
            if (this.spineCharacterShadow == null)
            {
                this.spineCharacterShadow = gameObject;
            }

            // Missing target-marker animators are created on this GameObject rather than left
            // null.
            if (this.ownTargetAnimt == null)
            {
                this.ownTargetAnimt = this.gameObject.AddComponent<Animator>();
            }
            if (this.enemyTargetAnimt == null)
            {
                this.enemyTargetAnimt = this.gameObject.AddComponent<Animator>();
            }

            if (this.damagePos == null)
            {
                this.damagePos = this.gameObject;
            }

            if (this.spineCharacterShadow == null)
            {
                spineCharacterShadow = this.gameObject;
            }

            if(this.auraContainer == null)
            {
                auraContainer = this.gameObject;
            }

            // The Animator, mesh, avatar, skeleton animation and mecanim-event components all come
            // from the spine object passed in, not from this GameObject. The bone-follower setup
            // below fetches the animator and skeleton animator again.
            this.animator = spineCharacter.GetComponent<Animator>();
            
            this.spineMesh = spineCharacter.GetComponent<MeshRenderer>();

            this.spineAvatar = spineCharacter.GetComponent<SpineAvatar>();
            
            this.skeletonAnimation = spineCharacter.GetComponent<Spine.Unity.SkeletonAnimation>();
            
            this.spineMecanimEvents = spineCharacter.GetComponent<SpineMecanimEvents>();

            // isCharcter picks the bone-follower path. Allies wait in a coroutine until their
            // SpineAvatar finishes setup; enemies attach their followers at once.
            if (isCharcter)
            {
                //キャラのキャラクター
                StartCoroutine(CreateCharacterBoneFollowObj());
            }
            else
            {
                //敵の瞬の位置取得方法違う
                CreateEnemyBoneFollowObj();
            }
            
            // The particle emission module is a proxy struct, so disabling the stored copy turns
            // off the dust on the real particle system. DashStart and DashEnd toggle this same
            // stored copy later.
            this.runningDustParticle = runningDust.emission;
            this.runningDustParticle.enabled = false;

            // Only allies look up a character master entry; its unique id chooses the voice sheet
            // and the animator's CharacterID. For a unique id of 7 the sheet name is "cv_07",
            // because the id is zero-padded to two digits.
            if (isOwn == true)
            {
                var charModel = Alice.Model.Character.CharacterMstModelRepository.Instance.GetByCharacterMstId(this.characterMstId);
                this.characterUniqueId = charModel.CharacterUniqueId;
                this.voiceCueSheet = "cv_" + this.characterUniqueId.ToString("00");
                SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(this.voiceCueSheet, true, false);

                this.animator.SetInteger("CharacterID", charModel.CharacterUniqueId);
            }
            else
            {
                // For enemies the dust object is deactivated outright, instead of only having its
                // emission switched off.
                this.runningDust.gameObject.SetActive(false);
            }

            // These shared sound-effect sheets are loaded for every unit on either side, so the SE
            // calls made later find them loaded.
            SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_quest", false, false);
            SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_attack", false, false);
            SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_battle", false, false);
            SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_select", false, false);

            // The sound config resolved here later supplies the enemy death SE in
            // QuestCharacterDieAsync.
            this.soundConfig = Aries.Common.DefaultContainer.Resolve<Alice.Config.Common.ICharacterSoundConfig>();

            if (this.isBoss == true)
            {
                this.animator.SetBool("isBoss", true);
            }

            // Ordinary enemies start in a random mode. Random.Range with integers excludes the
            // upper bound, so ModeNum is 0, 1 or 2. Bosses and allies keep the animator's default
            // ModeNum.
            if (this.isOwn == false && this.isBoss == false)
            {
                this.animator.SetInteger("ModeNum", UnityEngine.Random.Range(0, 3));
            }
            
            // Each side shows only its own kind of target marker. An enemy's marker scale is
            // divided by the unit's size: unitScale 0.9 gives 1.8 / 0.9 = 2.0, so a larger unit
            // gets a proportionally smaller local marker scale.
            if (this.isOwn == true)
            {
                //敵のターゲット表示を消す
                this.enemyTargetAnimt.gameObject.SetActive(false);
                
            }
            else
            {
                //自分のターゲット表示を消す
                this.ownTargetAnimt.gameObject.SetActive(false);

                //ボスのマーカオブジェクトと敵のオブジェクトがかぶらないようにするために、ここで座標とサイズ調整を行う
                this.enemyTargetAnimt.transform.localScale = Vector3.one * (1.8f / this.unitScale);
            }
        }

        /// <summary>
        /// SpineボーンFollower再作成
        /// </summary>
        public void ReCreateBoneFollow()
        {
            // This chooses the follower path by isOwn rather than by the isCharcter flag that Init
            // used. It therefore matches Init only when allies were initialised as characters and
            // enemies through EnemyInit.
            if (this.isOwn == true)
            {
                StartCoroutine(this.CreateCharacterBoneFollowObj());
            }
            else
            {
                this.CreateEnemyBoneFollowObj();
            }
        }

        /// <summary>
        /// ボーンでエフェクト位置取得：キャラクター用
        /// </summary>
        private IEnumerator CreateCharacterBoneFollowObj()
        {
            // Yields once per frame until the SpineAvatar exists and reports IsSetuped. The
            // animator and skeleton animator are fetched again after setup, and followers are
            // attached to the Damage and Wpn_L bones.
            while (true)
            {
                this.spineAvatar = spineCharacter.GetComponent<SpineAvatar>();
                if (this.spineAvatar != null && this.spineAvatar.IsSetuped == true)
                {
                    this.animator = spineCharacter.GetComponent<Animator>();

                    this.skeletonAnim = spineCharacter.GetComponent<Spine.Unity.SkeletonAnimator>();

                    break;
                }
                yield return null;
            }

            this.AddEffectRootFollower("Damage");
            this.AddChargeEffectRootFollower("Wpn_L");
        }

        /// <summary>
        /// ボーンでエフェクト位置取得：敵用
        /// </summary>
        private void CreateEnemyBoneFollowObj()
        {
            // Enemies need no wait: the components are read at once and the same two bone
            // followers are attached.
            this.animator = spineCharacter.GetComponent<Animator>();            
            this.skeletonAnim = spineCharacter.GetComponent<Spine.Unity.SkeletonAnimator>();
            
            this.AddEffectRootFollower("Damage");
            this.AddChargeEffectRootFollower("Wpn_L");
        }
        
        /// <summary>
        /// Sets the owner information.
        /// </summary>
        /// <param name="battleMemberData">Battle member data.</param>
        public void SetOwnerInfomation(QuestBattleMemberModel battleMemberData)
        {
            // isOwn is set from IsOurSide and isMyCharacter from IsOwn, and the rest of the class
            // treats them differently. For example, target lines and the charge screen darkening
            // appear only for isMyCharacter, while voices and target markers follow isOwn.
            this.ownMemberModel = battleMemberData;
            // MemberRank is used as the stand position number.
            this.standPositionNumber = this.ownMemberModel.MemberRank;
            this.UserId = this.ownMemberModel.UserId;
            this.isOwn = battleMemberData.IsOurSide();
            this.isMyCharacter = this.ownMemberModel.IsOwn();

            if (this.isOwn == true)
            {
                this.characterMstId = this.ownMemberModel.CharacterMstId;
                var model = Alice.Model.Character.CharacterMstModelRepository.Instance.GetByCharacterMstId(this.characterMstId);
                // The voice sheet is reloaded only when the bound character's unique id differs
                // from the current one. Rebinding the same character therefore loads nothing new.
                if (this.characterUniqueId != model.CharacterUniqueId)
                {
                    //新しい声のCueSheet読み込み
                    this.characterUniqueId = model.CharacterUniqueId;
                    this.voiceCueSheet = "cv_" + this.characterUniqueId.ToString("00");
                    SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(this.voiceCueSheet, true, false);
                }
            }

            //ストーリーバトルのモード切り替えによって敵画像変更
            if (this.ownMemberModel.ModeType > 0)
            {
                // A positive ModeType swaps the texture to the member's QuestEnemyMstId; zero or
                // less keeps the current texture.
                this.ChangeEnemyTexture(this.ownMemberModel.QuestEnemyMstId);
            }
        }

        /// <summary>
        /// change enemy texture
        /// <param name="questEnemyMstId">quest enemy id</param>
        /// </summary>
        private void ChangeEnemyTexture(int questEnemyMstId)
        {
            // The texture loads asynchronously in a coroutine. A missing master record, a failed
            // load or a null spine manager each only log a warning and leave the current texture
            // in place.
            var enemyMstModel = Alice.Model.QuestBattle.QuestEnemyMstModelRepository.Instance.GetByQuestEnemyMstId(questEnemyMstId);
            if (enemyMstModel == null)
            {
                Debug.LogWarning("<color=red>「警告」QuestCharacterActionViewのChangeEnemyTexture：enemyMstModelはnull(questEnemyMstId = " + questEnemyMstId + ")。</color>");
                return;
            }

            StartCoroutine(EnemySpineAssetLoader.Instance.LoadEnemySpineTexture(enemyMstModel.SpineAssetBundleName, enemyMstModel.SpineResourceName, (Texture2D res) =>
            {
                if (res != null)
                {
                    if (enemySpineManager != null)
                    {
                        enemySpineManager.ChangeTexture(res);
                    }
                    else
                    {
                        Debug.LogWarning("<color=red>「警告」QuestCharacterActionViewのChangeEnemyTexture：enemySpineManagerはnull。</color>");
                    }
                }
                else
                {
                    Debug.LogWarning("<color=red>EnemyTextureLoadError(questEnemyMstId :" + questEnemyMstId + ")</color>");
                }
            }));
        }

        /// <summary>
        /// voice play
        /// <param name="que">talk type</param>
        /// <param name="type">motion type</param>
        /// <param name="target">target type</param>
        /// <param name="unique">special skill flag</param>
        /// </summary>
        private void VoicePlay(string que, int type, int target, int unique)
        {
            // Builds a cue name on the current voice sheet from the talk type and a random
            // variant. Random.Range excludes its top, so kill and win pick variants 1 to 3, while
            // lose and skill pick 1 or 2. For sheet "cv_07", skill type 3, target 1, variant 2 and
            // unique 0 the cue is "cv_07@skill_03_01_02"; a positive unique appends one more
            // two-digit suffix.
            var count = 0;
            switch(que)
            {
                case "kill":
                    count = UnityEngine.Random.Range(1, 4);
                    this.soundCV = this.voiceCueSheet + "@" + que + "_" + count.ToString("00");
                    break;
                case "win":
                    count = UnityEngine.Random.Range(1, 4);
                    this.soundCV = this.voiceCueSheet + "@" + que + "_" + count.ToString("00");
                    break;
                case "lose":
                    count = UnityEngine.Random.Range(1, 3);
                    this.soundCV = this.voiceCueSheet + "@" + que + "_" + count.ToString("00");
                    break;
                case "art":
                    this.soundCV = this.voiceCueSheet + "@" + que;
                    break;
                case "skill":
                    count = UnityEngine.Random.Range(1, 3);
                    if (unique > 0)
                    {
                        this.soundCV = this.voiceCueSheet + "@" + que + "_" + type.ToString("00") + "_" + target.ToString("00") + "_" + count.ToString("00") + "_" + unique.ToString("00");
                    }
                    else
                    {
                        this.soundCV = this.voiceCueSheet + "@" + que + "_" + type.ToString("00") + "_" + target.ToString("00") + "_" + count.ToString("00");
                    }
                    break;
                case "battle":
                    // Battle cues use the unique value as their only suffix: unique 5 gives
                    // "cv_07@battle_05" on sheet "cv_07".
                    this.soundCV = this.voiceCueSheet + "@" + que + "_" + unique.ToString("00");
                    break;
                default:
                    break;
            }

            // The voice sheet name doubles as the cue sheet argument, so the sheet loaded in Init
            // or SetOwnerInfomation must be the one holding these cues.
            SingletonMonoBehaviour<SoundManager>.Instance.Play(this.voiceCueSheet, this.soundCV, false, 0);
        }

        /// <summary>
        /// 何かのモーションが終わったとき、一部のタイミングだけを処理したい時に使用する
        /// </summary>
        public void OnStateExit(AnimatorStateInfo state, int layer)
        {
            // Leaving the Skill06 state clears the summon flag that HowlingBossMotion raises on
            // the shared SpineMecanimEvents.
            if (state.shortNameHash == Animator.StringToHash("Skill06"))
            {
                spineMecanimEvents.isSummon = false;
            }
        }

        /// <summary>
        /// 何かのモーションが始まったとき、一部のタイミングだけを処理したい時に使用する
        /// </summary>
        public void OnStateEnter(AnimatorStateInfo state, int layer)
        {
            // The return to the starting position begins when the BackStep state is entered, so it
            // follows the animation's own timing.
            if (state.shortNameHash == Animator.StringToHash("BackStep"))
            {
                this.ComeBackOrientPosition();
            }
        }

        /// <summary>
        /// アクション（サーバーから）
        /// </summary>
        /// <param name="informations">Informations.</param>
        /// <param name="owner">Owner.</param>
        /// <param name="stageCharacter">Stage character.</param>
        public void ActionCheck(IEnumerable<QuestBattleUserActInfluenceData> informations, QuestStageCharacterData owner, List<QuestStageCharacterData> stageCharacter)
        {
            //無効キャラの場合
            if (this.gameObject.activeInHierarchy == false)
            {
                // Inactive units drop the action silently, before the empty-input check can log an
                // error.
                return;
            }

            // The four steps below depend on their order. The skill step sets the motion
            // parameters and the attribute and rarity that later hit effects read. Data setup
            // stores InfluenceData and the roster that the animation keys use. The HP bars lock
            // before the move starts, and the move finally leads to the MoveEnd trigger.
            if (informations == null || informations.Count() == 0)
            {
                Debug.LogError("informations == null or Count ==0");
                return;
            }
            
            //スキル使用の場合
            this.ActionCheckPlaySkill(informations);            

            //攻撃モーション準備
            this.AttackCheckSetData(informations, stageCharacter);

            //HPゲージを固定する
            this.AttackCheckLockUpdateHp(informations);

            //攻撃モーションスタート
            this.AttackCheckPlayAttackEffect();
        }

        /// <summary>
        /// スキル使用チェック（エフェクト、サウンド）
        /// <param name="informations">Informations.</param>
        /// </summary>
        private void ActionCheckPlaySkill(IEnumerable<QuestBattleUserActInfluenceData> informations)
        {
            // Only the first influence record decides the motion, attribute and rarity for the
            // whole action.
            if (informations == null || informations.Count() == 0)
            {
                Debug.LogWarning("<color=red>「警告」QuestCharacterActionViewのActionCheckPlaySkill：informationsは空っぽ</color>");
                return;
            }

            var information = informations.FirstOrDefault();
            if (information == null) { return; }

            // Allies carry a cardMstId. A positive id selects the card-skill branch; anything else
            // is a plain attack with a random motion.
            if (this.isOwn == true)
            {
                //CharacterはCardMstIdが入っている
                if (information.cardMstId > 0)
                {
                    // Both the card and its quest skill master must exist. If either is missing,
                    // an error is logged and the method returns before any animator parameter
                    // changes, so the previous RoleType and weapon remain.
                    var cardSkill = Alice.Model.Card.CardModelRepository.Instance.GetCardModel(information.cardMstId);
                    if(cardSkill==null)
                    {
                        Debug.LogError("Error:invalid CardMst ID[" + information.cardMstId + "]");
                        return;
                    }

                    var cardSkillmodel = Alice.Model.Skill.SkillMstModelRepository.Instance.GetBySkillId(cardSkill.QuestSkillMstId);
                    if(cardSkillmodel==null)
                    {
                        Debug.LogError("Error:invalid SkillMst ID[" + cardSkill.QuestSkillMstId + "]");
                        return;
                    }


                    // Attribute and rarity are stored on the view because the Hit key reads them
                    // later to pick the skill effect number and the attribute matchup.
                    this.attributeTypeCheck = cardSkill.Attribute;
                    this.rarityCheck = cardSkill.Rarity;
                    //モデルを変更なし
                    if ((int)cardSkill.CardDetailType <= 4 && attributeTypeCheck > 0 && attributeTypeCheck <= Alice.Model.Card.CardAttribute.Wind)
                    {
                        // The magic effect plays only when CardDetailType is 4 or less and the
                        // attribute lies above zero and at most Wind, comparing enum values in
                        // order. The weapon-change effect below plays regardless.
                        this.MagicAttackEffectView(battleResourceManager.MagicPlayerAttackEffect, this.transform.position, (int)attributeTypeCheck, 1f);
                    }
                    this.EffectView(battleResourceManager.WeaponChangeEffect, this.centerPos.transform.position, 1f);
                    // A new weapon type rebuilds the weapon on the avatar and sends CharacterID to
                    // the animator again. SetWeapon runs afterwards in every case, whether or not
                    // the weapon changed.
                    if (this.weaponType != cardSkill.WeaponType) {
                        this.weaponType = cardSkill.WeaponType;
                        //武器が新規の際は武器情報を更新する
                        this.spineAvatar.SkillUseSetWeapon(cardSkill);

                        //武器の更新に伴って、武器モーション設定ID（CharacterID)を更新
                        this.animator.SetInteger("CharacterID", characterUniqueId);
                    }

                    //武器が元と変わらない場合でも反映するのを忘れないこと
                    this.spineAvatar.SetWeapon(cardSkill);

                    // isLastkill is true only for the local user's own unit, and only when every
                    // right-side member is null or has 0 HP or less. All over an empty sequence
                    // also returns true, so having no right-side members counts as a last kill.
                    var playerMember = Alice.Model.QuestBattle.QuestBattleMemberModelRepository.GetInstance().FindBySide(Alice.Config.Battle.SideType.Rhs);
                    var isLastkill = (this.isMyCharacter) && playerMember.All(x => x == null || (x.Hp > 0) == false);
                    

                    //ボイス・スキル演出SE
                    this.PlaySkillVoice(cardSkill.CardDetailType, information.ActionFlag, cardSkillmodel.RangeType, information.actionValue, isLastkill, Side.Left);

                    // Card skills always use RoleType 4 with Skill1 cleared. The tutorial skill
                    // play instead turns Skill1 on.
                    this.animator.SetBool("Skill1", false);
                    this.animator.SetInteger("RoleType", 4);
                    //指定武器派手な振動
                    this.PlaySkillSe(this.weaponType, Side.Left);
                }
                else
                {
                    //エンカウントバトルでスキル無い場合
                    this.attributeTypeCheck = Alice.Model.Card.CardAttribute.None;
                    // Without a card, the attack uses a random RoleType from 1 to 3, because the
                    // upper bound is excluded. It also clears attribute and rarity, so the later
                    // Hit effect gets skill number 0.
                    this.rarityCheck = 0;
                    this.animator.SetBool("Skill1", false);
                    this.animator.SetInteger("RoleType", UnityEngine.Random.Range(1, 4));
                    this.PlaySkillSe(WeaponType.NONE, Side.Left);
                }
            }
            else
            {
                //EnemyはSkillMstIdが入っている;
                var enemySkill = Aries.Common.AriesSingleton<Alice.Manager.QuestBattle.QuestBattleDataManager>.Instance.QuestBattleEnemySkill.FirstOrDefault(r => r.skillMstId == information.skillMstId);    
                // Enemies carry a skillMstId, which is matched against the battle's enemy skill
                // list. Attribute and rarity are reset either way, and when no skill matches,
                // RoleType keeps its previous value.
                this.attributeTypeCheck = Alice.Model.Card.CardAttribute.None;
                this.rarityCheck = 0;
                if (enemySkill != null)
                {
                    this.animator.SetInteger("RoleType", enemySkill.motionId);
                }
                else
                {
                    Debug.LogWarning("<color=red>「警告」QuestCharacterActionViewのActionCheckPlaySkill：enemySkillはnull</color>");
                }
            }
        }

        /// <summary>
        /// 攻撃準備
        /// </summary>
        /// <param name="informations">Informations.</param>
        /// <param name="stageCharacter">Stage character.</param>
        private void AttackCheckSetData(IEnumerable<QuestBattleUserActInfluenceData> informations, List<QuestStageCharacterData> stageCharacter)
        {
            if (informations == null) { return; }

            this.InfluenceData = informations.ToArray();
            // Action and the Attack state flag are raised here. The first Spine key clears Action
            // again in SpineEventKeyCheck.
            this.animator.SetBool("Action", true);
            this.isAnimate = true;
            var attackerPosition = this.attackerPos.transform.position;
            // defencerPos takes the attacker-anchor position and becomes the point the unit tweens
            // to in AttackCheckPlayAttackEffect.
            this.defencerPos = attackerPosition;
            this.animator.SetBool(CharacterState.Attack.ToString(), true);
            // The roster list is kept by reference, and every hit handler looks up receivers in it
            // by userId.
            this.stageCharacterDataList = stageCharacter;
        }

        /// <summary>
        /// 攻撃時HPLOCK
        /// </summary>
        /// <param name="informations">Informations.</param>
        private void AttackCheckLockUpdateHp(IEnumerable<QuestBattleUserActInfluenceData> informations)
        {
            // The receivers' HP bars are locked through the base controller's handler. The Hit and
            // Hitting handlers for both sides unlock the same receiver ids after they run; the
            // Active and Charge keys do not unlock them.
            if (informations == null) { return; }
            if (informations.Count() == 0) { return; }

            Alice.Controller.Common.BaseController.Instance.gameObject.Execute<IQuestBattleUiEventHandler>((controller, edata) => controller.OnLockUpdateHpData(informations.Select(x => x.receivedUserId)));
        }

        /// <summary>
        /// 攻撃のエフェクトスタート
        /// </summary>
        private void AttackCheckPlayAttackEffect()
        {
            // Bosses stay in place: they fire MoveEnd at once and show start effect 0. Other
            // enemies tween to defencerPos over 0.5 seconds, fire MoveEnd when the tween completes
            // and show start effect 1. Allies always move, and only the local user's unit draws
            // target lines.
            if (this.isEnemy == true)
            {
                if (this.isBoss == true)
                {
                    //動かなキャラの場合
                    this.animator.SetTrigger("MoveEnd");
                    this.EnemyAttackEffectView(this.battleResourceManager.EnemyAttckStartEffect[0], this.transform.position, this.unitScale);
                }
                else
                {
                    //キャラの位置間　移動
                    this.OwnSpineUnitContainer.DOMove(this.defencerPos, 0.5f).OnComplete(() =>
                    {
                        this.animator.SetTrigger("MoveEnd");
                    });

                    this.EnemyAttackEffectView(this.battleResourceManager.EnemyAttckStartEffect[1], this.transform.position, this.unitScale);
                }
            }
            else
            {
                //キャラの位置間　移動
                this.OwnSpineUnitContainer.DOMove(this.defencerPos, 0.5f).OnComplete(() =>
                {
                    this.animator.SetTrigger("MoveEnd");
                });

                if (this.isMyCharacter == true)
                {
                    this.LineToTarget();
                }
            }
        }

        /// <summary>
        /// Lines the to target.
        /// </summary>
        private void LineToTarget()
        {
            // One line is drawn per influence record. Each of these throws at once and leaves
            // lines already made in place: a receiver missing from the roster, a target without an
            // action view, a failed line instance, a line without LineRendererPositionSet, or a
            // null centerPos.
            var max = InfluenceData.Length;
            for (int index = 0; index < max; index++)
            {
                // influenceにはItemとかSkillの攻撃対象も含まれてるので、攻撃対象が含まれている場合のみ処理をする
                var findTarget = stageCharacterDataList.Find(x => x.userId == InfluenceData[index].receivedUserId); //　QuestStageCharacterData

                if (findTarget == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                        System.Reflection.MethodBase.GetCurrentMethod().Name, "findTarget"));
                }

                var targetAction = findTarget.characterAction;
                if (targetAction == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                        System.Reflection.MethodBase.GetCurrentMethod().Name, "targetAction"));
                }

                // The line is parented to this unit and placed at the world origin. Its ends
                // follow the two centerPos transforms through LineRendererPositionSet.
                var line = Instantiate(this.battleResourceManager.LineToTarget, Vector3.zero, Quaternion.identity);

                if( line == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                        System.Reflection.MethodBase.GetCurrentMethod().Name, "line"));
                }

                line.transform.SetParent(this.transform);
                // Setting localScale to one makes the line inherit this unit's scale unchanged.
                line.transform.localScale = Vector3.one;
                line.transform.position = Vector3.zero;

                var lineSet = line.transform.GetComponent<LineRendererPositionSet>();

                if (lineSet == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                        System.Reflection.MethodBase.GetCurrentMethod().Name, "lineSet"));
                }

                //線の出現位置設定場所
                if (this.centerPos == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                        System.Reflection.MethodBase.GetCurrentMethod().Name, "centerPos"));
                }

                //線の見た目設定
                if (targetAction.isOwn == true)
                {
                    // Color index 1 marks a target on the player's side and 0 any other target.
                    // The length is the straight distance between the two centre points at
                    // creation time.
                    lineSet.lineColorNum = 1;
                    lineSet.setStart = this.centerPos.transform;
                    lineSet.setEnd = targetAction.centerPos.transform;
                    lineSet.lineLength = Vector3.Distance(this.centerPos.position, targetAction.centerPos.position);
                }
                else
                {
                    lineSet.lineColorNum = 0;
                    lineSet.setStart = this.centerPos.transform;
                    lineSet.setEnd = targetAction.centerPos.transform;
                    lineSet.lineLength = Vector3.Distance(this.centerPos.position, targetAction.centerPos.position);
                }

            }
        }

        #region チュートリアル再生

        /// <summary>
        /// チュートリアル管理クラス Set
        /// </summary>
        /// <value>The tutorial controller.</value>
        public Alice.Manager.QuestBattle.QuestTutorialController TutorialController
        {
            set
            {
                // The property is write-only, and each tutorial play method also overwrites the
                // controller with the one it is given.
                this.tutorialController = value;
            }
        }


        /// <summary>
        /// 攻撃モーションの再生（チュートリアル使う）
        /// <param name="controller">チュートリアル.</param>
        /// <param name="cardMstId">カードID.</param>
        /// <param name="targetAction">is enemy.</param>
        /// <param name="targetStatus">isEnemy.</param>
        /// </summary>
        public void ActionPlayInTutorial(Alice.Manager.QuestBattle.QuestTutorialController controller, int cardMstId, List<QuestCharacterActionView> targetAction, List<QuestCharacterStatusUiView> targetStatus)
        {
            // Prepares a scripted skill. Clearing SpineKeyPass lets the next Spine key run the
            // scripted skill damage. The target lists are copied, so later changes to the caller's
            // lists have no effect, and entry i of the action list pairs with entry i of the
            // status list.
            this.SpineKeyPass = false;
            this.attackTypeCheck = Alice.Config.Battle.BattleConfig.AttackType.Skill;
            this.tutorialController = controller;
            this.tutorialSkillTarget.Clear();
            for (int i = 0; i < targetAction.Count; i++)
            {
                this.tutorialSkillTarget.Add(targetAction[i]);
            }
            this.tutorialSkillTargetStatus.Clear();
            for (int i = 0; i < targetStatus.Count; i++)
            {
                this.tutorialSkillTargetStatus.Add(targetStatus[i]);
            }

            // cardMstId must name an existing card, because its model is used here without a
            // check. Attribute and rarity feed the scripted hit's effect number.
            var cardSkill = Alice.Model.Card.CardModelRepository.Instance.GetCardModel(cardMstId);
            this.attributeTypeCheck = cardSkill.Attribute;
            this.rarityCheck = cardSkill.Rarity;
            // On this path the weapon-change effect plays only when the weapon type actually
            // changes, and the avatar swaps its weapon with an animation.
            if (this.weaponType != cardSkill.WeaponType)
            {
                this.weaponType = cardSkill.WeaponType;
                this.EffectView(battleResourceManager.WeaponChangeEffect, this.centerPos.transform.position, 1f);
                //武器が新規の際は武器情報を更新する
                this.spineAvatar.SkillUseSetWeaponWithAnimation(cardSkill);

            }

            if (this.isOwn == true)
            {
                //ボイス
                this.VoicePlay("skill", 3, 1, 0);
            }
            // Skill1 on with RoleType 4 plays the skill motion. BackToMotoPosition is started with
            // 2.5 seconds here, against 1.167 for the normal attack.
            this.animator.SetBool("Skill1", true);
            this.StartCoroutine(BackToMotoPosition(2.5f));
            this.animator.SetBool("Action", true);
            this.isAnimate = true;
            // attackerPos is read before it is reassigned to this object, so the unit moves to the
            // old anchor. On later calls, attackerPos already points at this unit.
            var attackerPosition = this.attackerPos.transform.position;
            this.attackerPos = this.transform.gameObject;
            this.defencerPos = attackerPosition;
            this.animator.SetBool(CharacterState.Attack.ToString(), true);
            this.animator.SetInteger("RoleType", 4);
            this.OwnSpineUnitContainer.DOMove(this.defencerPos, 0.5f).OnComplete(() =>
            {
                this.animator.SetTrigger("MoveEnd");
            });
        }

        /// <summary>
        /// 攻撃モーションの再生（チュートリアル使う）
        /// <param name="controller">チュートリアル.</param>
        /// <param name="targetAction">is enemy.</param>
        /// <param name="targetStatus">isEnemy.</param>
        /// </summary>
        public void ActionNomalPlayInTutorial(Alice.Manager.QuestBattle.QuestTutorialController controller, List<QuestCharacterActionView> targetAction, List<QuestCharacterStatusUiView> targetStatus)
        {
            // Follows the same sequence as the skill version, but with the Normal attack type,
            // separate target lists, Skill1 off, RoleType 1 and no card or weapon change.
            this.SpineKeyPass = false;
            this.attackTypeCheck = Alice.Config.Battle.BattleConfig.AttackType.Normal;
            this.tutorialController = controller;
            this.tutorialTarget.Clear();
            for (int i = 0; i < targetAction.Count; i++)
            {
                this.tutorialTarget.Add(targetAction[i]);
            }
            this.tutorialTargetStatus.Clear();
            for (int i = 0; i < targetStatus.Count; i++)
            {
                this.tutorialTargetStatus.Add(targetStatus[i]);
            }

            if (this.isOwn == true)
            {
                //ボイス
                this.VoicePlay("skill", 3, 1, 0);
            }
            this.animator.SetBool("Skill1", false);
            this.StartCoroutine(BackToMotoPosition(1.167f));
            this.animator.SetBool("Action", true);
            this.isAnimate = true;
            var attackerPosition = this.attackerPos.transform.position;
            this.attackerPos = this.transform.gameObject;
            this.defencerPos = attackerPosition;
            this.animator.SetBool(CharacterState.Attack.ToString(), true);
            this.animator.SetInteger("RoleType", 1);
            this.OwnSpineUnitContainer.DOMove(this.defencerPos, 0.5f).OnComplete(() =>
            {
                this.animator.SetTrigger("MoveEnd");
            });
        }

        /// <summary>
        /// スキルモーションだけの再生（チュートリアル使う）
        /// <param name="skillNum">スキル番号.</param>
        /// </summary>
        public void OnlyActionInTutorial(int skillNum)
        {
            // Setting SpineKeyPass makes SpineEventKeyCheckInTutorial ignore keys, so this plays
            // the motion with no scripted damage. skillNum picks the Skill bool by name: 2 sets
            // Skill2, while 4 sets none and leaves only RoleType 4.
            this.SpineKeyPass = true;
            this.attackTypeCheck = Alice.Config.Battle.BattleConfig.AttackType.Skill;
            if (this.isOwn == true)
            {
                //ボイス
                this.VoicePlay("skill", 3, 1, 0);
            }
            if (skillNum != 4)
            {
                this.animator.SetBool("Skill" + skillNum, true);
            }
            this.StartCoroutine(BackToMotoPosition(2.5f));
            this.animator.SetBool("Action", true);
            this.isAnimate = true;
            var attackerPosition = this.attackerPos.transform.position;
            this.attackerPos = this.transform.gameObject;
            this.defencerPos = attackerPosition;
            this.animator.SetBool(CharacterState.Attack.ToString(), true);
            this.animator.SetInteger("RoleType", 4);
            this.OwnSpineUnitContainer.DOMove(this.defencerPos, 0.5f).OnComplete(() =>
            {
                this.animator.SetTrigger("MoveEnd");
            });
        }

        /// <summary>
        /// EFFECTだけの再生（チュートリアル使う）
        /// <param name="skillType">SKILLタイプ.</param>
        /// </summary>
        public void OnlyEffectInTutorial(int skillType)
        {
            // Also sets SpineKeyPass, so keys from the running motion cause no damage. The skill
            // effect appears at this unit's own position with number 3 and scale 1.
            this.SpineKeyPass = true;
            this.SkillEffectView(skillType, this.transform.position, 3, 1f);
        }

        /// <summary>
        /// SpineMecanim Event Key受け取る（チュートリアル使う）
        /// <param name="keyName">keyネム.</param>
        /// </summary>
        public override void SpineEventKeyCheckInTutorial(string keyName)
        {
            // Keys are ignored while SpineKeyPass is set, and logged when no controller is set.
            // Otherwise attackTypeCheck, chosen by the last tutorial play call, routes to the
            // normal or skill damage script. keyName itself is never examined.
            if(this.SpineKeyPass == true)
            {
                return;
            }
            if (this.tutorialController == null)
            {
                Debug.LogError("Error:tutorialController == null");
                return;
            }
            if (this.attackTypeCheck == Alice.Config.Battle.BattleConfig.AttackType.Normal)
            {
                this.SpineEventKeyCheckInTutorialNormal();
            }
            else
            {
                this.SpineEventKeyCheckInTutorialSkill();
            }
        }

        /// <summary>
        /// 攻撃のMecanimEvent 引っ掛けた場合
        /// </summary>
        private void SpineEventKeyCheckInTutorialNormal()
        {
            // Walks the normal-attack targets and their statuses by shared index, so the status
            // list must be at least as long as the target list. A null pair is logged and skipped.
            QuestCharacterActionView action = null;
            QuestCharacterStatusUiView status = null;
            float unitScale = 0;
            bool isDefence = false;

            for (int i = 0; i < this.tutorialTarget.Count; i++)
            {
                action = this.tutorialTarget[i];
                status = this.tutorialTargetStatus[i];

                if (action == null || status == null)
                {
                    Debug.LogError("Error:tutorialTarget or tutorialTargetStatus == null [" + i + "]");
                    continue;
                }

                unitScale = action.unitScale;

                //普通攻撃ダメージエフェクト
                this.actionEffect = battleResourceManager.DamageEffect[0];
                // Damage effect 0 is shown at the target's effect anchor, scaled by the target's
                // unitScale. The target reacts only if it is idle.
                this.EffectView(this.actionEffect, action.effectPos.transform.position, unitScale);
                //攻撃された側モーション
                this.DamagedMotionTutorial(action.animator);
                //攻撃クセ
                Manager.Se.SeManager.PlayHitDamageSeTutorial(weaponType, Alice.Config.Battle.ActionType.NormalAttack);

                // Against a boss, when GetTutorialNumber returns 13 or 16, the first hit deals
                // 2450 and moves lastAttackCount from 1 to 2. Every later hit deals 9999, hides
                // the boss marker and schedules EnemyDieCheck after 5 seconds. Other bosses take
                // 1. Non-boss targets take 9999 from an enemy or 450 from an ally, and enemy
                // targets get EnemyDieCheck after 1 second. lastAttackCount belongs to this view
                // and is shared with the skill script.
                int effNo = 0;

                //ダメージを渡す
                if (action.isBoss == true)
                {
                    if (this.tutorialController.GetTutorialNumber() == 13 || this.tutorialController.GetTutorialNumber() == 16)
                    {
                        if (lastAttackCount < 2)
                        {
                            lastAttackCount++;
                            attackDamage = 2450;
                            isDefence = true;
                            this.tutorialController.CardDeckEnableChange(false);
                        }
                        else
                        {
                            attackDamage = 9999;
                            isDefence = true;
                            this.tutorialController.CardDeckEnableChange(false);
                            action.enemyTargetAnimt.gameObject.SetActive(false);

                            //5.0s後に討伐
                            base.StartCoroutine(this.tutorialController.EnemyDieCheck(5.0f));
                        }
                    }
                    else
                    {
                        //ドラゴンだし１位
                        attackDamage = 1;
                    }
                }
                else
                {
                    if (this.isEnemy == true)
                    {
                        attackDamage = 9999;
                    }
                    else
                    {
                        attackDamage = 450;
                        isDefence = true;
                    }

                    if (action.isEnemy == true)
                    {
                        //HPEND時討伐
                        base.StartCoroutine(this.tutorialController.EnemyDieCheck(1f));
                    }
                }
                // Each target shakes the camera for 0.5 seconds. The damage number and the status
                // bar then both use the same scripted value.
                tutorialController.ScreenCameraShakeWithTime(0.5f);
                //ダメージの表示
                this.tutorialController.ViewCharacterActionValue(action, attackDamage, effNo, 1f, isDefence);

                //HPの変化
                status.TutorialChangeStatus(attackDamage);
            }
        }

        /// <summary>
        /// SKILLのMecanimEvent 引っ掛けた場合
        /// </summary>
        private void SpineEventKeyCheckInTutorialSkill()
        {
            // Shakes the camera once for the whole skill before the loop. It then walks the skill
            // targets and their statuses by shared index, as the normal script does.
            tutorialController.ScreenCameraShakeWithTime(0.5f);
            bool isDefence = false;
            QuestCharacterActionView action = null;
            QuestCharacterStatusUiView status = null;
            float unitScale = 0;

            for (int i = 0; i < this.tutorialSkillTarget.Count; i++)
            {
                action = this.tutorialSkillTarget[i];
                status = this.tutorialSkillTargetStatus[i];

                if (action == null || status == null)
                {
                    Debug.LogError("Error:tutorialTarget or tutorialTargetStatus == null [" + i + "]");
                    continue;
                }

                unitScale = action.unitScale;
                //攻撃エフェクト
                int skillType = 1;
                // The weapon type maps to effect family 0, 1 or 2. Weapon types not listed here
                // keep family 1.
                switch (this.weaponType)
                {
                    case WeaponType.WHI:
                    case WeaponType.HAR:
                    case WeaponType.VIO:
                    case WeaponType.BOK:
                    case WeaponType.MUG:
                    case WeaponType.CAN:
                    case WeaponType.GUN:
                    case WeaponType.RIF:
                    case WeaponType.BOG:
                    case WeaponType.BOW:
                        skillType = 0;
                        break;
                    case WeaponType.SWD:
                    case WeaponType.KAT:
                    case WeaponType.DAG:
                    case WeaponType.SPE:
                    case WeaponType.HAL:
                        skillType = 1;
                        break;
                    case WeaponType.LAR:
                    case WeaponType.HAM:
                    case WeaponType.CLU:
                    case WeaponType.AXE:
                    case WeaponType.SIC:
                        skillType = 2;
                        break;
                }

                // The effect number is the attribute value times 3 plus a fixed skill number of 1,
                // so attribute value 2 gives 7. Family 2 is placed at the target's root position;
                // the other families go at its effect anchor.
                var effSkill = 0;
                int skillNo = 1;
                effSkill = ((int)this.attributeTypeCheck * 3) + skillNo;
                if (skillType == 2)
                {
                    this.SkillEffectView(skillType, action.transform.position, effSkill, unitScale);
                }
                else
                {
                    this.SkillEffectView(skillType, action.effectPos.transform.position, effSkill, unitScale);
                }
                DamagedMotionTutorial(action.animator);
                //被ダメクセ
                SeManager.PlayHitDamageSeTutorial(weaponType, ActionType.Skill);

                //ダメージを渡す
                int effNo = 0;

                //ダメージを渡す
                if (action.isBoss == true)
                {
                    // The damage rules match the normal script and advance the same
                    // lastAttackCount. Unlike the normal script, the boss marker is not hidden and
                    // the camera does not shake per target.
                    if (this.tutorialController.GetTutorialNumber() == 13 || this.tutorialController.GetTutorialNumber() == 16)
                    {
                        if (lastAttackCount < 2)
                        {
                            lastAttackCount++;
                            attackDamage = 2450;
                            isDefence = true;
                            this.tutorialController.CardDeckEnableChange(false);
                        }
                        else
                        {
                            attackDamage = 9999;
                            isDefence = true;
                            this.tutorialController.CardDeckEnableChange(false);
                            //5.0s後に討伐
                            base.StartCoroutine(this.tutorialController.EnemyDieCheck(5.0f));
                        }
                    }
                    else
                    {
                        //ドラゴンだし１位
                        attackDamage = 1;
                    }
                }
                else
                {
                    if (this.isEnemy == true)
                    {
                        attackDamage = 9999;
                    }
                    else
                    {
                        attackDamage = 450;
                        isDefence = true;
                    }

                    if (action.isEnemy == true)
                    {
                        //HPEND時討伐
                        base.StartCoroutine(this.tutorialController.EnemyDieCheck(1f));
                    }
                }
                //ダメージの表示
                this.tutorialController.ViewCharacterActionValue(action, attackDamage, effNo, 1f, isDefence);
                //HPの変化
                status.TutorialChangeStatus(attackDamage);
            }
        }

        #endregion



        /// <summary>
        /// spineMechanim EventのKey
        /// </summary>
        /// <returns>The event key check.</returns>
        /// <param name="keyName">Key name.</param>
        public override IEnumerator SpineEventKeyCheck(string keyName)
        {
            //まず攻撃満了と見なして
            this.animator.SetBool("Action", false);

            // Action is cleared first, so the attack counts as finished even when the key is
            // dropped. InfluenceData stays null until AttackCheckSetData runs, so a key arriving
            // before any server action is only logged.
            if (this.InfluenceData == null)
            {
                Debug.Log("InfluenceData is null in SpineEventKeyCheck. keyName == ".WithColor("red") + keyName);
                yield break;
            }

            //howlkingアクション
            if (this.howlingAction == true)
            {
                // While howlingAction is set, every key goes to the howling handler instead of the
                // normal dispatch.
                this.SpineEventKeyHowlingAction(keyName);
                yield break;
            }

            // Hit and Hitting choose the enemy or ally handler by isEnemy. Active is awaited so
            // its effect load finishes before this coroutine ends. Other key names do nothing.
            switch (keyName)
            {
                case "Active":
                    yield return StartCoroutine(this.SpineEventKeyActive());
                    break;

                case "Hit":
                    if (this.isEnemy == true)
                    {
                        this.SpineEventKeyEnemyHit();
                    }
                    else
                    {
                        this.SpineEventKeyHit();
                    }
                    break;

                case "Hitting":
                    if (this.isEnemy == true)
                    {
                        this.SpineEventKeyEnemyHitting();
                    }
                    else
                    {
                        this.SpineEventKeyHitting();
                    }
                    break;

                case "Charge":
                    this.SpineEventKeyCharge();
                    break;
            }
        }

        /// <summary>
        /// spineMechanim EventのKey【howling Action】
        /// </summary>
        /// <returns>The event key check.</returns>
        /// <param name="keyName">Key name.</param>
        private void SpineEventKeyHowlingAction(string keyName)
        {
            // The right-side member with this UserId must exist and the animator must be set, or
            // this throws. The Damage trigger is reset on every key, so a queued hit reaction does
            // not fire during the howl.
            var memberModel = Alice.Model.QuestBattle.QuestBattleMemberModelRepository.Instance.FindByUserIdAndSide(this.UserId, SideType.Rhs);
            if (memberModel == null)
            {
                throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                           System.Reflection.MethodBase.GetCurrentMethod().Name, "memberModel"));
            }

            if (this.animator == null)
            {
                throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                           System.Reflection.MethodBase.GetCurrentMethod().Name, "animator"));
            }

            this.animator.ResetTrigger("Damage");

            // Only the Hit key performs the change. The hidden status UI becomes the boss display,
            // ModeNum takes the member's ModeType, and the texture is reloaded for the member's
            // enemy master.
            if (keyName == "Hit")
            {
                //エネミーボス（逃げキャラ）場合
                if (this.statusGroupManagerQuest == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "statusGroupManagerQuest"));
                }

                //バトル開始時、ステイタス女を作ったとしても、逃げて隠しています
                this.statusGroupManagerQuest.ChangeBoss();
                
                this.animator.SetInteger("ModeNum", memberModel.ModeType);

                this.ChangeEnemyTexture(memberModel.QuestEnemyMstId);
            }
        }

        /// <summary>
        /// スキル動作スタート
        /// </summary>
        private IEnumerator SpineEventKeyActive()
        {
            // The camera shakes for attackMoveDuration. Then the active effect of the skill named
            // by the first influence record is loaded; no matching skill, or an effect id of 0,
            // skips the effect.
            this.Execute<IQuestBattlePlayEventHandler>((controller, edata) => controller.OnScreenCameraShakeWithTime(attackMoveDuration));

            var enemySkill = Aries.Common.AriesSingleton<Alice.Manager.QuestBattle.QuestBattleDataManager>.Instance.QuestBattleEnemySkill.FirstOrDefault(r => r.skillMstId == this.InfluenceData[0].skillMstId);
            if (enemySkill != null && enemySkill.activeEffectId > 0)
            {
                // The loaded prefab is instantiated and placed on this unit. A positive attribute
                // flag passes the member's attribute to the effect; otherwise it is created
                // without one. A failed load or a missing effect master throws inside the
                // callback.
                yield return StartCoroutine(Aries.Common.AriesSingleton<BattleEffectAssetLoader>.Instance.LoadBattleEffectPrefab(enemySkill.activeEffectId, (GameObject res) =>
                {
                    if (res == null)
                    {
                        throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                   System.Reflection.MethodBase.GetCurrentMethod().Name, "res"));
                    }

                    var obj = Instantiate(res, Vector3.zero, Quaternion.identity);

                    var effectModel = Aries.Common.AriesSingleton<BattleEffectMstModelRepository>.Instance.GetByMstId(enemySkill.activeEffectId);

                    if (effectModel == null)
                    {
                        throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                   System.Reflection.MethodBase.GetCurrentMethod().Name, "effectModel"));
                    }

                    //エンカウントのスキルの属性有効フラグが有効か
                    if (enemySkill.effectAttributeEnableFlag > 0)
                    {
                        if (this.ownMemberModel == null)
                        {
                            throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                       System.Reflection.MethodBase.GetCurrentMethod().Name, "ownMemberModel"));
                        }

                        this.EnemyAttackEffectCreate(obj, effectModel, base.gameObject.transform, true, this.ownMemberModel.Attribute);
                    }
                    else
                    {
                        this.EnemyAttackEffectCreate(obj, effectModel, base.gameObject.transform, false);
                    }

                    SeManager.PlayBattleEffectSe(effectModel);
                }));
            }
        }

        /// <summary>
        /// 敵の攻撃
        /// </summary>
        private void SpineEventKeyEnemyHit()
        {
            // On Hit, only a boss's attack shakes the camera.
            if (this.isBoss == true)
            {
                this.Execute<IQuestBattlePlayEventHandler>((controller, edata) => controller.OnScreenCameraShakeWithTime(attackMoveDuration));
            }

            this.InfluenceData.For((elem, index) =>
            {
                //撤退キャラ場合には処理しない
                var retireUserCount = Aries.Common.AriesSingleton<Alice.Model.QuestBattle.QuestBattleMemberModelRepository>.Instance.
                    FindBySide(Alice.Config.Battle.SideType.Lhs).
                    Count(x => x.UserId == elem.receivedUserId && x.IsRetire == true);
                    
                // A receiver counts as retired when any left-side member with its user id has
                // IsRetire set. Such a receiver is skipped, but it is still unlocked at the end.
                if(retireUserCount > 0) { return;}

                //撤退キャラを除外
                var findTarget = this.stageCharacterDataList.Find(x => x.userId == elem.receivedUserId);
                // Receivers that are not retired must be in the roster and must match an enemy
                // skill entry, or this throws.
                if (findTarget == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "findTarget"));
                }

                var enemySkillModel = Aries.Common.AriesSingleton<Alice.Manager.QuestBattle.QuestBattleDataManager>.Instance.QuestBattleEnemySkill.FirstOrDefault(r => r.skillMstId == elem.skillMstId);
                if (enemySkillModel == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "enemySkillModel"));
                }

                // The hit effect loads asynchronously and lands on the target later. The damage
                // reaction and the number, with zero delay and no attribute matchup, are issued
                // right away, so they can appear before the effect does.
                if (enemySkillModel != null && enemySkillModel.hitEffectId > 0)
                {
                    StartCoroutine(Aries.Common.AriesSingleton<BattleEffectAssetLoader>.Instance.LoadBattleEffectPrefab(enemySkillModel.hitEffectId, (GameObject res) =>
                    {
                        if (res == null)
                        {
                            throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                       System.Reflection.MethodBase.GetCurrentMethod().Name, "res"));
                        }

                        var obj = Instantiate(res, Vector3.zero, Quaternion.identity);

                        var effectModel = Aries.Common.AriesSingleton<Alice.Model.Mst.BattleEffectMstModelRepository>.Instance.GetByMstId(enemySkillModel.hitEffectId);
                        
                        if (effectModel == null)
                        {
                            throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                       System.Reflection.MethodBase.GetCurrentMethod().Name, "effectModel"));
                        }
                        
                        if (findTarget.characterAction == null)
                        {
                            throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                       System.Reflection.MethodBase.GetCurrentMethod().Name, "findTarget.characterAction"));
                        }

                        //エンカウントのスキルの属性有効フラグが有効か
                        if (enemySkillModel.effectAttributeEnableFlag > 0)
                        {
                            if (this.ownMemberModel == null)
                            {
                                throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                           System.Reflection.MethodBase.GetCurrentMethod().Name, "ownMemberModel"));
                            }

                            this.EnemyAttackEffectCreate(obj, effectModel, findTarget.characterAction.transform, true, this.ownMemberModel.Attribute);
                        }
                        else
                        {
                            this.EnemyAttackEffectCreate(obj, effectModel, findTarget.characterAction.transform, false);
                        }

                        SeManager.PlayBattleEffectSe(effectModel);
                    }));
                }

                this.DamagedMotion(findTarget.characterAction, elem.receivedUserId, elem.actionValue);
                this.Execute<IQuestBattlePlayEventHandler>((controller, edata) => controller.OnStartViewCharacterActionValue(0f, findTarget.characterAction, elem.actionValue, elem.ActionFlag, (int)PropertyCheckType.NONE, 1f, true, false));
            });
            // All receiver ids are unlocked here, including skipped retired ones, which matches
            // the set that AttackCheckLockUpdateHp locked.
            this.Execute<IQuestBattleUiEventHandler>((controller, edata) => controller.OnUnlockUpdateHpData(this.InfluenceData.Select(x => x.receivedUserId)));
        }

        /// <summary>
        /// Spine動画の開始を通知
        /// </summary>
        private void SpineEventKeyHit()
        {
            // ダメージ順番があるので
            float damageTextDelay = 0f;

            // Each fully processed receiver adds 0.1 seconds to damageTextDelay, so three
            // receivers show their numbers at 0, 0.1 and 0.2 seconds. A receiver that leaves
            // through an early return adds nothing and skips only its own remaining work.
            this.InfluenceData.For((elem, index) =>
            {
                //撤退キャラか
                var retireUserCount = Aries.Common.AriesSingleton<Alice.Model.QuestBattle.QuestBattleMemberModelRepository>.Instance.
                    FindBySide(Alice.Config.Battle.SideType.Lhs).
                    Count(x => x.UserId == elem.receivedUserId && x.IsRetire == true);
                    
                // Retired left-side receivers are skipped, as are null records and receivers
                // missing from the roster or lacking an action or status view. The missing cases
                // are logged. The roster search here also tolerates null entries.
                if(retireUserCount > 0) { return false;}


                if (elem == null)
                {
                    return false;
                }

                var findTarget = this.stageCharacterDataList.Find(x => x != null && x.userId == elem.receivedUserId);
                if (findTarget == null)
                {
                    Debug.Log("findTarget is null".WithColor("red"));
                    return false;
                }

                if (findTarget.characterAction == null)
                {
                    Debug.Log("findTarget.characterAction is null".WithColor("red"));
                    return false;
                }

                if (findTarget.characterStatus == null)
                {
                    Debug.Log("findTarget.characterStatus is null".WithColor("red"));
                    return false;
                }

                // Effects are scaled by the target's unitScale, not by this unit's.
                var unitScale = findTarget.characterAction.unitScale;

                //ダメージ系はダメージエフェクト
                if (elem.ActionFlag == ActionFlag.Damage)
                {
                    //普通攻撃の場合は当たるエフェクトを別に出す

                    if (elem.ActionType == 0 || elem.ActionType == ActionType.NormalAttack)
                    {
                        // Normal attacks, including an ActionType of 0, get damage effect 0 at the
                        // target and a damage reaction. Any damage shakes the camera when either
                        // this unit or the target is the local user's unit.
                        this.actionEffect = battleResourceManager.DamageEffect[0];
                        this.EffectView(this.actionEffect, findTarget.characterAction.transform.position, unitScale);
                        //攻撃された側モーション
                        this.DamagedMotion(findTarget.characterAction, elem.receivedUserId, elem.actionValue);
                    }

                    //カメラを揺らす
                    if (this.isMyCharacter == true || findTarget.characterAction.isMyCharacter == true)
                    {
                        this.Execute<IQuestBattlePlayEventHandler>((controller, edata) => controller.OnScreenCameraShakeWithTime(0.5f));
                    }
                }

                // A negative result from GetHitEffectNum means no skill effect is shown for this
                // receiver.
                var effectValue = GetHitEffectNum(elem.ActionFlag, elem.ActionType, elem.actionValue, this.weaponType);

                int effSkill = 0;

                // Rarity maps inversely to skill number: 1 to 3 give 3, 4 gives 2, 5 to 7 give 1,
                // and anything else gives 0.
                int skillNo = 0;
                switch (this.rarityCheck)
                {
                    case 1:
                    case 2:
                    case 3:
                        skillNo = 3;
                        break;
                    case 4:
                        skillNo = 2;
                        break;
                    case 5:
                    case 6:
                    case 7:
                        skillNo = 1;
                        break;
                }

                //スキルの攻撃エフェクト
                if (effectValue >= 0)
                {
                    if (elem.ActionFlag == ActionFlag.Damage)
                    {
                        // Damage effects combine attribute and rarity: attribute value 1 with
                        // rarity 5 gives 1 * 3 + 1 = 4. Family 2 goes to the target's root
                        // position and the others to its effect anchor. Non-damage effects use the
                        // skill number alone, at the root position.
                        effSkill = ((int)this.attributeTypeCheck * 3) + skillNo;

                        if (effectValue == 2)
                        {
                            this.SkillEffectView(effectValue, findTarget.characterAction.transform.position, effSkill, unitScale);
                        }
                        else
                        {
                            this.SkillEffectView(effectValue, findTarget.characterAction.effectPos.transform.position, effSkill, unitScale);
                        }

                        this.DamagedMotion(findTarget.characterAction, elem.receivedUserId, elem.actionValue);
                    }
                    //回復はキャラクターに当ててエフェクトを表示する。
                    else
                    {
                        effSkill = skillNo;
                        this.SkillEffectView(effectValue, findTarget.characterAction.transform.position, effSkill, unitScale);
                    }
                }

                //属性キャラをThis.attributeTypeCheckにセット済み

                //属性チェク　=有利＝1、Equal＝０、不利＝－１。
                int propertyCheck = (int)PropertyCheckType.NONE;

                //敵に回復処理をしないチェック
                if (findTarget.characterStatus.IsOwn == true)
                {
                }
                else
                {
                    // The matchup is computed only when an ally with a non-zero attribute hits a
                    // target not on the player's side. In every other case it stays NONE.
                    if (isOwn == true)
                    {
                        //有利属性アタック
                        if (this.attributeTypeCheck > 0)
                        {
                            // The target must be a right-side member, or this throws. A target
                            // with attribute 0, or with the same attribute, is neutral. Fire is
                            // weak against Water, Water against Wind and Wind against Fire;
                            // against any other attribute this unit has the advantage, so Fire
                            // against Wind is ADVANTAGE.
                            var targetModel = Alice.Model.QuestBattle.QuestBattleMemberModelRepository.Instance.FindByUserIdAndSide(elem.receivedUserId, SideType.Rhs);

                            if (targetModel == null)
                            {
                                throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                           System.Reflection.MethodBase.GetCurrentMethod().Name, "targetModel"));
                            }

                            //相手の属性チェク
                            if (targetModel.Attribute == 0 || targetModel.Attribute == (int)this.attributeTypeCheck)
                            {
                                propertyCheck = (int)PropertyCheckType.NONE;
                            }
                            else if (this.attributeTypeCheck == Alice.Model.Card.CardAttribute.Fire)
                            {
                                if (targetModel.Attribute == (int)Alice.Model.Card.CardAttribute.Water)
                                {
                                    propertyCheck = (int)PropertyCheckType.DISADVANTAGE;
                                }
                                else
                                {
                                    propertyCheck = (int)PropertyCheckType.ADVANTAGE;
                                }
                            }
                            else if (this.attributeTypeCheck == Alice.Model.Card.CardAttribute.Water)
                            {
                                if (targetModel.Attribute == (int)Alice.Model.Card.CardAttribute.Wind)
                                {
                                    propertyCheck = (int)PropertyCheckType.DISADVANTAGE;
                                }
                                else
                                {
                                    propertyCheck = (int)PropertyCheckType.ADVANTAGE;
                                }
                            }
                            else if (this.attributeTypeCheck == Alice.Model.Card.CardAttribute.Wind)
                            {
                                if (targetModel.Attribute == (int)Alice.Model.Card.CardAttribute.Fire)
                                {
                                    propertyCheck = (int)PropertyCheckType.DISADVANTAGE;
                                }
                                else
                                {
                                    propertyCheck = (int)PropertyCheckType.ADVANTAGE;
                                }
                            }
                        }
                    }
                }

                //ダメージSEのセット
                this.attackDamage = elem.actionValue;
                // The hit SE side follows the target: Left for the player's side, Right for the
                // rest. attackDamage is a field read inside the display callback, so it holds
                // whatever value it has when that callback runs.
                this.PlayHitSe(elem.ActionFlag, elem.ActionType, elem.actionValue, findTarget.characterAction.isOwn ? Side.Left : Side.Right);

                //　ダメージの表示
                switch (elem.ActionFlag)
                {
                    case ActionFlag.Damage:
                    case ActionFlag.Recovery:
                        this.Execute<IQuestBattlePlayEventHandler>((controller, edata) =>
                        {
                            // damageTextDelay is captured by the callback, so the delay used is
                            // the variable's value when the controller handles the call.
                            controller.OnStartViewCharacterActionValue(damageTextDelay, findTarget.characterAction, this.attackDamage, elem.ActionFlag, propertyCheck, 1f, this.isMyCharacter, true);
                        });
                        break;

                    default:
                        // 自分の攻撃ではなく、もう相手がmyCharacterの場合、この処理をするとクラッシュしてしまう。
                        if (this.isMyCharacter == true)
                        {
                            this.Execute<IQuestBattlePlayEventHandler>((controller, edata) =>
                            {
                                controller.OnStartViewCharacterActionValue(damageTextDelay, findTarget.characterAction, this.attackDamage, elem.ActionFlag, propertyCheck, 1f, this.isMyCharacter, true);
                            });
                        }
                        break;
                }

                //ちょっとだけディレイ
                damageTextDelay += 0.1f;

                return false;
            });
            this.Execute<IQuestBattleUiEventHandler>((controller, edata) => controller.OnUnlockUpdateHpData(this.InfluenceData.Select(x => x.receivedUserId)));
        }

        /// <summary>
        /// 全体攻撃：複数ターゲットでもテレポートしない場合
        /// </summary>
        private void SpineEventKeyHitting()
        {
            // Handles an ally's area hit. Every receiver except this unit itself plays the damage
            // state directly and gets damage effect 1 at scale 1. There is no retire check, and a
            // receiver missing from the roster throws.
            this.InfluenceData.For((elem, index) =>
            {
                if (this.UserId == elem.receivedUserId)
                {
                    //　既にボス(enemy)をやられた場合に勝利アニメーションに入ったった時。or サーバーからの予期せぬ値。
                    return;
                }

                // 死亡確認
                var findTarget = this.stageCharacterDataList.Find(x => x.userId == elem.receivedUserId);
                if (findTarget == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "findTarget"));
                }

                // findTarget.characterAction must be set, because DamagedMotionDirect reads its
                // animator.
                this.DamagedMotionDirect(findTarget.characterAction, elem.receivedUserId, elem.actionValue);

                //DAMAGEエフェクト
                this.actionEffect = battleResourceManager.DamageEffect[1];
                if (this.actionEffect == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "actionEffect"));
                }

                this.EffectView(this.actionEffect, findTarget.characterAction.transform.position, 1);
            });

            this.Execute<IQuestBattleUiEventHandler>((controller, edata) => controller.OnUnlockUpdateHpData(this.InfluenceData.Select(x => x.receivedUserId)));
        }

        /// <summary>
        /// 敵の全体攻撃
        /// </summary>
        private void SpineEventKeyEnemyHitting()
        {
            // Works like the single enemy hit, but the damage state is forced with Play rather
            // than waiting for idle. It runs inside the effect-load callback, so it happens only
            // for skills with a hit effect and only after the load. No damage numbers are shown
            // here.
            this.InfluenceData.For((elem, index) =>
            {
                //撤退キャラ場合には処理しない
                var retireUserCount = Aries.Common.AriesSingleton<Alice.Model.QuestBattle.QuestBattleMemberModelRepository>.Instance.
                    FindBySide(Alice.Config.Battle.SideType.Lhs).
                    Count(x => x.UserId == elem.receivedUserId && x.IsRetire == true);

                if(retireUserCount > 0) { return;}

                //撤退キャラを除外
                var findTarget = this.stageCharacterDataList.Find(x => x.userId == elem.receivedUserId);
                if (findTarget == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "findTarget"));
                }

                var enemySkillModel = Aries.Common.AriesSingleton<Alice.Manager.QuestBattle.QuestBattleDataManager>.Instance.QuestBattleEnemySkill.FirstOrDefault(r => r.skillMstId == elem.skillMstId);
                if (enemySkillModel == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "enemySkillModel"));
                }

                if (enemySkillModel != null && enemySkillModel.hitEffectId > 0)
                {
                    StartCoroutine(Aries.Common.AriesSingleton<BattleEffectAssetLoader>.Instance.LoadBattleEffectPrefab(enemySkillModel.hitEffectId, (GameObject res) =>
                    {
                        if (res == null)
                        {
                            throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                       System.Reflection.MethodBase.GetCurrentMethod().Name, "res"));
                        }

                        var obj = Instantiate(res, Vector3.zero, Quaternion.identity);

                        var effectModel = Aries.Common.AriesSingleton<Alice.Model.Mst.BattleEffectMstModelRepository>.Instance.GetByMstId(enemySkillModel.hitEffectId);
                        if (effectModel == null)
                        {
                            throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                       System.Reflection.MethodBase.GetCurrentMethod().Name, "effectModel"));
                        }

                        if (findTarget.characterAction == null)
                        {
                            throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                       System.Reflection.MethodBase.GetCurrentMethod().Name, "findTarget.characterAction"));
                        }

                        this.DamagedMotionDirect(findTarget.characterAction, elem.receivedUserId, elem.actionValue);

                        //エンカウントのスキルの属性有効フラグが有効か
                        if (enemySkillModel.effectAttributeEnableFlag > 0)
                        {
                            if (this.ownMemberModel == null)
                            {
                                throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                                           System.Reflection.MethodBase.GetCurrentMethod().Name, "ownMemberModel"));
                            }

                            this.EnemyAttackEffectCreate(obj, effectModel, findTarget.characterAction.transform, true, this.ownMemberModel.Attribute);
                        }
                        else
                        {
                            this.EnemyAttackEffectCreate(obj, effectModel, findTarget.characterAction.transform, false);
                        }

                        SeManager.PlayBattleEffectSe(effectModel);
                    }));
                }
            });
            // All receiver ids are unlocked right after the loop, whether or not the effect loads
            // have completed.
            this.Execute<IQuestBattleUiEventHandler>((controller, edata) => controller.OnUnlockUpdateHpData(this.InfluenceData.Select(x => x.receivedUserId)));
        }

        /// <summary>
        /// チャージ
        /// </summary>
        private void SpineEventKeyCharge()
        {
            // The charge effect is parented under chargeEffectPos, turned 180 degrees around Y and
            // reset to the anchor's origin. When there is no anchor, the effect is destroyed and
            // the method returns.
            var eff = Instantiate(battleResourceManager.AttackChargeEffect[0], Vector3.zero, Quaternion.identity);
            if (eff == null)
            {
                throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "eff"));
            }

            if (chargeEffectPos == null)
            {
                Destroy(eff);
                Debug.Log("Effect parent chargeEffectPos is null".WithColor("red"));
                return;
            }

            eff.transform.SetParent(chargeEffectPos.transform);
            eff.transform.localScale = Vector3.one;
            eff.transform.localRotation = Quaternion.Euler(0, 180, 0);
            eff.transform.localPosition = Vector3.zero;

            //変換してから、上書くエフェクトはたぶんエラー
            eff.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger((int)attributeTypeCheck);

            // The effect is drawn on the FrontSprite layer and EffectDel removes it after 2
            // seconds.
            eff.layer = LayerMask.NameToLayer(CharacterActionViewBase.LayerType.FrontSprite.ToString());

            var del = eff.AddComponent<EffectDel>();
            if (del == null)
            {
                throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "del"));
            }
            del.selfcheck = true;
            //マジック長い場合あるので

            del.timerForDelLim = 2f;

            // Only the local user's unit darkens the screen around it. A second instance of the
            // same charge prefab is handed to the controller together with the anchor position.
            if (this.isMyCharacter == true)
            {
                //真っ黒Effectを出す
                if (this.battleResourceManager == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "battleResourceManager"));
                }

                GameObject effBlack = Instantiate(this.battleResourceManager.AttackChargeEffect[0], Vector3.zero, Quaternion.identity);
                if (effBlack == null)
                {
                    throw new System.NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName,
                               System.Reflection.MethodBase.GetCurrentMethod().Name, "effBlack"));
                }

                this.Execute<IQuestBattlePlayEventHandler>((controller, edata) => controller.OnScreenAroundDarkEffect(effBlack, chargeEffectPos.transform.position));
            }
        }

        /// <summary>
        /// Quests the character die coroutine.
        /// </summary>
        /// <param name="isTutorial">isTutorial.</param>
        /// <param name="sceneEffectRoot">sceneEffectRoot</param>
        /// <returns>The character die coroutine.</returns>
        public void QuestCharacterDie(bool isTutorial, Transform sceneEffectRoot)
        {
            // The death coroutine waits 1 second before acting, while the target marker is hidden
            // immediately.
            base.StartCoroutine(this.QuestCharacterDieAsync(1f, isTutorial, sceneEffectRoot));
            this.TargetMarkerHide(true);
        }
        
        public IEnumerator QuestCharacterDieAsync(float delay, bool isTutorial, Transform sceneEffectRoot)
        {
            // isAlive is cleared before any wait, so a second call while the first is pending
            // returns at once, and the death runs only once.
            if (this.isAlive == false)
            {
                yield break;
            }

            this.isAlive = false;
            //自分のキャラ
            if (this.isOwn == true)
            {
                yield return new WaitForSeconds(delay);
                
                // Unity's overloaded null check catches a view destroyed during the wait and stops
                // there.
                if (this == null)
                {
                    yield break;
                }
                this.CharacterDie(true, this.isOwn);
            }
            else
            {
                //敵キャラ
                //当たり判定を先にオフにし、敵を真っすぐにして衝突を防ぐ
                this.GetComponent<BoxCollider>().enabled = false;
                // The enemy's collider is switched off before the delay, so a BoxCollider must
                // exist on this GameObject.
                yield return new WaitForSeconds(delay);

                if (this == null)
                {
                    yield break;
                }

                //死亡アニメーションをボス以外キックする。
                if (this.isBoss == false)
                {
                    // Ordinary enemies get the Dead animation, the death SE, CharacterDie and a
                    // hidden HP bar. Bosses skip all of that, and only in the tutorial does this
                    // start the boss death sequence, through the controller's coroutine runner.
                    this.animator.SetBool("Dead", true);
                }

                if (this.isBoss == true)
                {
                    if (isTutorial == true)
                    {
                        Manager.Se.SeManager.QuestBossDieSE("se_quest");
                        this.StartCoroutineFromController(this.BossDeathStart(isTutorial, sceneEffectRoot));
                    }
                }
                else
                {
                    // The SE comes from the soundConfig resolved in Init, so Init must have run
                    // before this.
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(this.soundConfig.SeEnemyDeath, false);
                    this.CharacterDie(true, this.isOwn);

                    //HPバー消して
                    this.statusGroupManagerQuest.gameObject.SetActive(false);
                }
            }
        }
        
        /// <summary>
        /// ボス死亡スタート
        /// </summary>
        /// <param name="isTutorial">チュートリアルタイプ</param>
        /// <returns>The boss death start.</returns>
        public IEnumerator BossDeathStart(bool isTutorial, Transform sceneEffectRoot)
        {
            //アニメーションポーズ
            this.animator.speed = 0;
            // Zeroing the animator speed freezes the boss, and after 1 second its aura children
            // are removed. Destroy is deferred to the end of the frame, so the children stay
            // enumerable during the loop.
            yield return new WaitForSeconds(1f);
            //ボス死亡演出開始：ボス死亡演出＆BGM＆SE
            float delayTime = 2.0f;
            float deleteTime = 3.0f;

            //ボスオーラ削除
            if (isTutorial == true)
            {
                foreach (Transform child in this.auraContainer.transform)
                {
                    Destroy(child.gameObject);
                }

                //tutorialではSEとBGMを別途鳴らす
                GameObject eff = Instantiate(this.battleResourceManager.QuestBossDieEffect, Vector3.zero, Quaternion.identity);
                // The tutorial version keeps local values when parenting and places the effect at
                // the boss's target marker, leaving SE and BGM to the tutorial. The normal version
                // plays the boss death SE, keeps world values when parenting and places the effect
                // at centerPos. Both effects remove themselves after 4 seconds.
                eff.transform.SetParent(sceneEffectRoot, false);
                eff.transform.localScale = Vector3.one * unitScale;
                eff.transform.position = this.enemyTargetAnimt.transform.position;
                eff.layer = LayerMask.NameToLayer("FrontSprite");
                EffectDel del = eff.AddComponent<EffectDel>();
                del.selfcheck = true;
                del.timerForDelLim = 4f;
            }
            else
            {

                //ボスオーラ削除
                foreach (Transform child in this.auraContainer.transform)
                {
                    Destroy(child.gameObject);
                }
                Manager.Se.SeManager.QuestBossDieSE("se_quest");
                GameObject eff = Instantiate(this.battleResourceManager.QuestBossDieEffect, Vector3.zero, Quaternion.identity);
                eff.transform.SetParent(sceneEffectRoot);
                eff.transform.localScale = Vector3.one * unitScale;
                eff.transform.position = centerPos.position;
                eff.layer = LayerMask.NameToLayer("FrontSprite");
                EffectDel del = eff.AddComponent<EffectDel>();
                del.selfcheck = true;
                del.timerForDelLim = 4f;
            }

            // After a 2-second delay the skeleton shrinks to zero over 0.5 seconds while the
            // shadow fades over 3 seconds. BossCharacterDie runs when the fade ends, 5 seconds
            // after the tweens start, and the shadow object must carry a SpriteRenderer. The HP
            // bar is hidden immediately.
            this.spineCharacter.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.OutSine).SetDelay(delayTime);

            this.spineCharacterShadow.GetComponent<SpriteRenderer>().DOFade(0.0f, deleteTime).SetDelay(delayTime).SetEase(Ease.OutSine).OnComplete(() =>
            {
                this.BossCharacterDie();
            });

            //HPバー消して
            this.statusGroupManagerQuest.gameObject.SetActive(false);
        }


        /// <summary>
        /// デアスチェク
        /// </summary>
        public override void DeadCheck(bool status)
        {
            //死ぬ状態チェック
            if (status == false)
            {
                // A false status revives the unit: isAlive is set, the Dead flag cleared, an
                // ally's eyes reopen and any waiting object is hidden. A true status acts only on
                // a living unit, so repeated calls do not replay the death state; a missing
                // waiting object then logs an error.
                this.isAlive = true;

                this.animator.SetBool(CharacterState.Dead.ToString(), status);
                if (isOwn == true)
                {
                    this.spineAvatar.EyeOpen();
                }

                if (this.waiting != null)
                {
                    this.waiting.SetActive(false);
                }
            }
            else
            {
                if (this.isAlive == true)
                {
                    this.isAlive = false;
                    this.animator.SetBool(CharacterState.Dead.ToString(), status);

                    //目つぶり
                    if (isOwn == true)
                    {
                        this.spineAvatar.EyeDamage();
                    }

                    if (this.waiting != null)
                    {
                        this.waiting.SetActive(true);
                    }
                    else
                    {
                        Debug.LogError("Error:Enemy [isAlive==true]");
                    }
                }
            }
        }

        /// <summary>
        /// ダッシュで次のウエーブに差し掛かる (クエスト)
        /// </summary>
        /// <param name="delay">Delay.</param>
        /// <returns>The to next wave with delay.</returns>
        public IEnumerator DashToNextWaveWithDelay(float delay)
        {
            // Dust and the Run flag stay on for delay seconds, then both are turned off. DashStart
            // and DashEnd can also be called on their own for an open-ended run.
            this.DashStart();
            yield return new WaitForSeconds(delay);
            this.DashEnd();
        }

        /// <summary>
        /// ディレイ付きで、はしる
        /// </summary>
        public void DashStart()
        {
            this.runningDustParticle.enabled = true;
            this.animator.SetBool(CharacterState.Run.ToString(), true);
        }

        /// <summary>
        /// ディレイ付きで、立ち位置に戻す
        /// </summary>
        public void DashEnd()
        {
            this.runningDustParticle.enabled = false;
            this.animator.SetBool(CharacterState.Run.ToString(), false);
        }

        /// <summary>
        /// 戦闘開始時に特殊待機モーション
        /// キャラが作成されてから、スキルを利用する前に１回だけアニメーション処理する
        /// </summary>
        public void BattleStartSignaturePose()
        {
            //武器に関して
            this.EffectView(battleResourceManager.WeaponChangeEffect, this.centerPos.transform.position, 1.0f);
            // Play on layer -1 at normalized time 0 restarts SignaturePose from its first frame,
            // even if it is already playing.
            this.animator.Play("SignaturePose", -1, 0);
        }

        /// <summary>
        /// ダメージモーション（チュートリアル使う）
        /// <param name="targetAnim">Target anim.</param>
        /// </summary>
        public void DamagedMotionTutorial(Animator targetAnim)
        {
            // The Damage trigger is set only while layer 0 is in one of the four idle states. Hits
            // that land during an attack or another reaction therefore do not queue a delayed
            // flinch.
            if (targetAnim.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle.ToString()) == true
                || targetAnim.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle1.ToString()) == true
                || targetAnim.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle2.ToString()) == true
                || targetAnim.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle3.ToString()) == true)
            {
                targetAnim.SetTrigger("Damage");
            }
        }

        /// <summary>
        /// ダメージモーション
        /// </summary>
        /// <param name="target">対象.</param>
        /// <param name="userId">対象ユーザID.</param>
        /// <param name="damage">ダメージ.</param>
        public void DamagedMotion(QuestCharacterActionView target, int userId, int damage)
        {
            // Uses the same idle-only rule as the tutorial version. For the local user's unit, it
            // also checks whether this hit crossed the 15 percent HP line.
            if (target.animator.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle.ToString()) == true
                || target.animator.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle1.ToString()) == true
                || target.animator.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle2.ToString()) == true
                || target.animator.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle3.ToString()) == true)
            {
                target.animator.SetTrigger("Damage");

                //自分自身のキャラかつ、瀕死ボイス
                if (target.isMyCharacter == true)
                {
                    var memberModelItem = Alice.Model.QuestBattle.QuestBattleMemberModelRepository.GetInstance().FindByUserIdAndSide(target.UserId, SideType.Lhs);
                    // Hp is treated as already reduced, so Hp + damage is the value before this
                    // hit. With MaxHp 1000, Hp 120 and damage 100 the ratios are 0.12 and 0.22, so
                    // the near-death voice plays. With Hp 100 and damage 20 the earlier ratio is
                    // 0.12, already below the line, so no voice plays.
                    if (((float)memberModelItem.Hp / (float)memberModelItem.MaxHp) <= 0.15f && (((float)(memberModelItem.Hp + damage) / (float)memberModelItem.MaxHp) > 0.15f))
                    {
                        CharacterVoiceManager.PlayAlmostDead(target.characterUniqueId);
                    }
                }
            }
        }

        /// <summary>
        /// ダメージモーション（MecanimSpineEvent引っ掛ける場合）
        /// </summary>
        /// <param name="target">対象.</param>
        /// <param name="userId">対象ユーザID.</param>
        /// <param name="damage">ダメージ.</param>
        private void DamagedMotionDirect(QuestCharacterActionView target, int userId, int damage)
        {
            // Unlike DamagedMotion, this restarts the Damage state whatever the target is doing,
            // then runs the same near-death voice check.
            target.animator.Play("Damage", -1, 0);

            //自分自身のキャラかつ、瀕死ボイス
            if (target.isMyCharacter == true)
            {
                var memberModelItem = Alice.Model.QuestBattle.QuestBattleMemberModelRepository.GetInstance().FindByUserIdAndSide(target.UserId, SideType.Lhs);
                if (((float)memberModelItem.Hp / (float)memberModelItem.MaxHp) <= 0.15f && (((float)(memberModelItem.Hp + damage) / (float)memberModelItem.MaxHp) > 0.15f))
                {
                    CharacterVoiceManager.PlayAlmostDead(target.characterUniqueId);
                }
            }
        }

        /// <summary>
        /// ボスモンスター特殊演出用のモーション
        /// </summary>
        public IEnumerator HowlingBossMotion(float setDelay)
        {
            // Raises the summon flag that leaving Skill06 clears, then fires Howling. After
            // setDelay the trigger is reset, so a Howling trigger the animator has not consumed
            // does not fire later.
            this.spineMecanimEvents.isSummon = true;
            this.animator.SetTrigger("Howling");
            yield return new WaitForSeconds(setDelay);
            this.animator.ResetTrigger("Howling");
        }
    }
}
