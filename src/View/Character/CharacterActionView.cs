/*
 * Runs one character's animated presence in a guild-versus-guild battle: it moves toward a target,
 * plays attack, damage, death and aura visuals, and then walks back to its stand position.
 * ActionCheck, or ActionCheckSiege in siege mode, sets animator parameters and tweens the unit
 * container toward the target. When the tween ends it fires the MoveEnd trigger, and animation key
 * events then arrive through SpineEventKeyCheck. Those events look up receivers in the stage
 * character list and drive their damage motions and effects. Entering the BackStep state calls
 * ComeBackOrientPosition, which tweens the unit back and clears isMoving. Init must run first
 * because it wires the managers and Spine components, and most effects and sounds are skipped
 * while the play manager's SpModeCheck is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config.Battle;
using Alice.Data.GvgBattle;
using Alice.Manager.BattleCommon;
using Alice.Manager.GvgBattle;
using Alice.Manager.Voice;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.GvgBattle;
using Alice.Model.Skill;
using Alice.Net.Socket.GvgBattle.Response;
using Alice.View.Common;
using Aries.Common;
using DG.Tweening;
using UnityEngine;
using Alice.Controller.Common;
using Alice.EventHandler.GvgBattle;
using Alice.Config.Common;
using RenvaNix.Core.Extension;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.View.Character
{
    /// <summary>
    /// Receives animator state callbacks, so entering the BackStep state starts the return move
    /// through OnStateEnter.
    /// </summary>
    public class CharacterActionView : CharacterActionViewBase, IAnimatorStateEnterHandler, IAnimatorStateExitHandler
    {
        /// <summary>
        /// Keys of activeEffectDic; Awake seeds one null entry per value, and HasActiveEffect
        /// reports whether any key holds a live object.
        /// </summary>
        public enum EffectType
        {
            SiegeModeAttack,
            Skill,
            SkillBack,
            SkillFront,
            Base,
            Die
        }

        public enum AttributeType
        {
            Nothing,
            Fire,
            Water,
            Wind
        }

        /// <summary>
        /// Member names double as animator parameter and state names through ToString(), so
        /// CharacterState.Attack sets the bool "Attack"; renaming a member changes which animator
        /// parameter or state is addressed.
        /// </summary>
        public enum CharacterState
        {
            None,
            Idle,
            Idle2,
            Walk,
            DashToAttack,
            GoBack,
            Attack,
            BackAttack,
            Damage,
            Recovery,
            Skill,
            Support,
            Dead,
            FrontGroup,
            Run
        }

        /// <summary>
        /// Only Base units run ComeBackOrientPosition when the animator enters BackStep.
        /// </summary>
        public enum UnitType
        {
            Base,
            SpRecovery
        }

        public UnitType CharacterUnitType = UnitType.Base;
        private GvgBattlePlayManager playManager;
        [NonSerialized] public CharacterState nowState;
        [NonSerialized] public CharacterState nextState;
        [NonSerialized] public bool isUseAi;
        [NonSerialized] public bool isFront;
        [NonSerialized] public Direction cameraDirection;
        [NonSerialized] public CharacterStatusUiView characterStatus;
        /// <summary>
        /// Replaced on each ActionCheck; the hit handlers and LineToTarget use it to turn an
        /// influence's receivedUserId into that character's view.
        /// </summary>
        private List<StageCharacterData> stageCharacterDataList = new List<StageCharacterData>();

        /// <summary>
        /// Used only by the MoveCharacter overloads; the attack and return tweens use their own
        /// literal 0.5 seconds.
        /// </summary>
        private float CharacterMoveDuration = 0.5f;
        public int myMemberRecordGuildId;

        public Transform centerBody;
        private bool unitFrontCheck;
        /// <summary>
        /// In normal mode this holds only the influences whose actionUserId equals this character's
        /// UserId; in siege mode it holds the whole influence array. It stays null until the first
        /// action, which the "Hitting" handler checks for.
        /// </summary>
        private GvgBattleUserActInfluenceData[] InfluenceData;
        /// <summary>
        /// Last value given to CounterShieldEffectView; VisualizeCharacter reads it to decide
        /// whether the shield returns when the character is shown.
        /// </summary>
        private bool isCounterFlag;
        /// <summary>
        /// Set true when a normal attack tween starts and cleared when the return tween completes
        /// or DeadCheck runs; while true, ActionCheck ignores new actions.
        /// </summary>
        public bool isMoving;
        private float actionEffectBaseSize = 1f;
        private Dictionary<EffectType, GameObject> activeEffectDic = new Dictionary<EffectType, GameObject>();
        /// <summary>
        /// Keeps the ultimate start burst to a single play; it is rearmed only when
        /// UltimateBuffVisible receives status 0.
        /// </summary>
        private bool effAuraCheck;
        /// <summary>
        /// Last status passed to UltimateBuffVisible; hide calls pass it back so hiding the aura
        /// leaves the stored status unchanged.
        /// </summary>
        private int artStatus;
        /// <summary>
        /// Makes the shield's KickTrigger(1) fire once per activation instead of on every call
        /// while the shield stays visible.
        /// </summary>
        private bool isShieldTriggered;

        [SerializeField] private GameObject counterShieldEffect;
        /// <summary>
        /// Position the attacker moves to instead of the target when frontCheck is false and this
        /// is the player's character; attackerPosOtherBack is used for everyone else.
        /// </summary>
        [SerializeField] private GameObject attackerPosPlayerBack;
        [SerializeField] private GameObject attackerPosOtherBack;
        [SerializeField] private GameObject tamasi;
        [SerializeField] private GameObject tamasiBall;
        [SerializeField] private GameObject effAura;
        [SerializeField] private GameObject specialGauge;
        [SerializeField] private BoxCollider characterPosCollider;

        public UnityEngine.Animator SpineAnimator => animator;

        public bool IsMoving => isMoving;
        /// <summary>
        /// True when at least one EffectType slot holds a non-null object.
        /// </summary>
        public bool HasActiveEffect => activeEffectDic.Any(x => x.Value != null);

        public GameObject AttackerPosPlayerBack => attackerPosPlayerBack;
        public GameObject CounterShieldEffect => counterShieldEffect;
        public GameObject Tamasi => tamasi;
        public GameObject EffAura => effAura;
        public GameObject SpecialGauge => specialGauge;
        public BoxCollider CharacterPosCollider => characterPosCollider;

        public GameObject hideGroop;

        /// <summary>
        /// Seeds every EffectType slot with null, so activeEffectDic can be indexed by any value
        /// without a missing-key check.
        /// </summary>
        private void Awake()
        {
            // Raises the inherited stand position by one per Awake; ComeBackOrientPosition
            // subtracts one again to index the position lists, so a value of 1 selects element 0.
            standPositionNumber++;
            foreach (var val in Enum.GetValues(typeof(EffectType)))
            {
                activeEffectDic.Add((EffectType)val, null);
            }
        }

        /// <summary>
        /// Must run before any action or visibility method, because those methods use the managers
        /// and Spine components cached here. statusPos is optional, and when it is given only its
        /// local position is copied.
        /// </summary>
        public void Init(GvgBattlePlayManager playManager, BattleResourceManager battleResourceManager, EffectManager effectManager,
            GameObject spineCharacter, int characterMstId, UnityEngine.Transform statusPos = null)
        {
            this.playManager = playManager;
            this.battleResourceManager = battleResourceManager;
            this.effectManager = effectManager;

            this.spineCharacter = spineCharacter;
            this.characterMstId = characterMstId;

            if (statusPos != null) this.statusPos.localPosition = statusPos.localPosition;

            // Converts the master id to the unique character id that is later used as the
            // animator's CharacterID and for voice playback.
            this.characterUniqueId = AriesSingleton<CharacterMstModelRepository>.Instance
                .GetByCharacterMstId(characterMstId).CharacterUniqueId;

            // Every Spine component is fetched from the given spine object; later methods use
            // these fields without null checks.
            animator = this.spineCharacter.GetComponent<UnityEngine.Animator>();
            spineMesh = this.spineCharacter.GetComponent<MeshRenderer>();
            spineAvatar = this.spineCharacter.GetComponent<SpineAvatar>();
            skeletonAnimation = this.spineCharacter.GetComponent<Spine.Unity.SkeletonAnimation>();
            skeletonAnim = this.spineCharacter.GetComponent<Spine.Unity.SkeletonAnimator>();

            spineMecanimEvents = this.spineCharacter.GetComponent<SpineMecanimEvents>();

            // Loads the sound cue sheets that the skill and hit sound effects draw on.
            SoundManager.Instance.LoadCueSheet("se_quest", false, false);
            SoundManager.Instance.LoadCueSheet("se_attack", false, false);
            SoundManager.Instance.LoadCueSheet("se_battle", false, false);
            SoundManager.Instance.LoadCueSheet("se_select", false, false);

            this.soundConfig = DefaultContainer.Resolve<ICharacterSoundConfig>();

            // Passes the unique character id to the animator so its transitions can depend on
            // which character is shown.
            animator.SetInteger("CharacterID", characterUniqueId);
        }

        /// <summary>
        /// Substitutes an empty callback when none is given, so the tween's OnComplete always
        /// receives a delegate.
        /// </summary>
        public void MoveCharacter(Vector3 toPos, TweenCallback callback = null)
        {
            if (callback == null)
                callback = () => { };
            transform.DOMove(toPos, CharacterMoveDuration, false).OnComplete(callback);
        }

        /// <summary>
        /// Captures index and passes it back on completion, so one callback shared by several
        /// moving characters can tell which one finished.
        /// </summary>
        public void MoveCharacter(Vector3 toPos, Action<int> callback, int index)
        {
            if (callback == null)
                callback = x => { };
            transform.DOMove(toPos, CharacterMoveDuration, false).OnComplete(() => callback(index));
        }

        /// <summary>
        /// Coroutine that hides the character and every attached marker, waits one second and then
        /// invokes the optional callback.
        /// </summary>
        public IEnumerator DeadDisappearToSiegeSequence(Action callback = null)
        {
            if (!playManager.SpModeCheck)
            {
                // The death burst is instantiated rather than pooled, is created only outside
                // SpModeCheck, and is handed to the play controller through OnSetEffect.
                var effect = Instantiate(battleResourceManager.EnemyDeath[0], Vector3.zero, Quaternion.identity);
                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, edata) => { controller.OnSetEffect(effect); });
                effect.transform.localScale = Vector3.one;
                effect.transform.position = transform.position;
            }

            spineMesh.enabled = false;
            spineCharacterShadow.SetActive(false);
            spineCharacterMagic.enabled = false;
            spineCharacterMagicChild.enabled = false;
            // Passing false here also clears isCounterFlag and the shield trigger state.
            CounterShieldEffectView(false);
            tamasiBall.SetActive(false);
            // Each child of the target marker objects must carry a SpriteRenderer, because
            // GetComponent is dereferenced directly.
            foreach (Transform effectObj in ownTargetAnimt.transform)
            {
                effectObj.GetComponent<SpriteRenderer>().enabled = false;
            }

            foreach (Transform effectObj in enemyTargetAnimt.transform)
            {
                effectObj.GetComponent<SpriteRenderer>().enabled = false;
            }

            characterStatus.gameObject.SetActive(false);
            // Reuses the stored artStatus, so the aura hides without changing its status; if the
            // stored status is 0, this also rearms the start burst.
            UltimateBuffVisible(false, artStatus);
            yield return new WaitForSeconds(1f);
            if (callback != null)
                callback();
        }

        /// <summary>
        /// Re-enables only the target marker sprites; the mesh, shadow and status UI are restored
        /// through VisualizeCharacter.
        /// </summary>
        public void ApearToFieldSequence()
        {
            foreach (Transform effectObj in ownTargetAnimt.transform)
            {
                effectObj.GetComponent<SpriteRenderer>().enabled = true;
            }

            foreach (Transform effectObj in enemyTargetAnimt.transform)
            {
                effectObj.GetComponent<SpriteRenderer>().enabled = true;
            }
        }

        /// <summary>
        /// Shows or hides the whole character, including its shadow, magic renderers, soul ball,
        /// target markers and status UI. The ultimate aura is hidden only when hideUltimate is true
        /// and is never shown from here.
        /// </summary>
        public void VisualizeCharacter(bool enable, bool hideUltimate = false)
        {
            spineMesh.enabled = enable;
            spineCharacterShadow.SetActive(enable);
            spineCharacterMagic.enabled = enable;
            spineCharacterMagicChild.enabled = enable;
            // When enable is false this passes false; when it is true it passes the flag last
            // stored by CounterShieldEffectView.
            CounterShieldEffectView(!enable ? enable : isCounterFlag);
            tamasiBall.SetActive(enable);
            foreach (Transform effectObj in ownTargetAnimt.transform)
            {
                effectObj.GetComponent<SpriteRenderer>().enabled = enable;
            }

            foreach (Transform effectObj in enemyTargetAnimt.transform)
            {
                effectObj.GetComponent<SpriteRenderer>().enabled = enable;
            }

            characterStatus.gameObject.SetActive(enable);

            if (hideUltimate) UltimateBuffVisible(false, artStatus);
        }

        /// <summary>
        /// Stores status and toggles the aura. The start burst plays when the aura is enabled,
        /// status is 5 and the burst has not played yet. For example, calls (true,5), (true,5),
        /// (false,0) and (true,5) play the burst on the first and last calls only.
        /// </summary>
        public void UltimateBuffVisible(bool enable, int status)
        {
            artStatus = status;
            effAura.SetActive(enable);

            if (enable && !effAuraCheck && artStatus == 5)
            {
                effAuraCheck = true;
                // The burst is pooled, parented to hideGroop with its local transform reset, drawn
                // on the FrontSprite layer and returned to the pool by EffectDel after three
                // seconds.
                var effectObj = effectManager.CreateFromPoolOrInstantiate(battleResourceManager.UltimateBuffStart);
                effectObj.transform.SetParent(hideGroop.transform, false);
                effectObj.transform.localScale = Vector3.one;
                effectObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
                effectObj.transform.localPosition = Vector3.zero;
                effectObj.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
                var del = effectObj.AddComponent<EffectDel>();
                del.selfcheck = true;
                del.timerForDelLim = 3f;
                del.SetPooling(effectManager);
            }

            if (artStatus == 0)
            {
                effAuraCheck = false;
            }
        }

        /// <summary>
        /// Left empty; only OnStateEnter reacts to animator states.
        /// </summary>
        public void OnStateExit(AnimatorStateInfo state, int layer)
        {
        }

        public void OnStateEnter(AnimatorStateInfo state, int layer)
        {
            // The return to the stand position is driven by the animator reaching BackStep rather
            // than by a timer, so it happens only if the controller actually transitions into that
            // state.
            if (state.shortNameHash == UnityEngine.Animator.StringToHash("BackStep") &&
                CharacterUnitType == UnitType.Base) ComeBackOrientPosition();
        }

        /// <summary>
        /// Begins a normal attack, skill or support action for the influence at dataNum. It picks
        /// card visuals, voice and sound, sets the animator flags, locks HP display updates and
        /// tweens toward the target. dataNum must be a valid index into data.influence, because the
        /// array is indexed before any range check.
        /// </summary>
        public void ActionCheck(Vector3 moveTo, GvgBattleUserActRes data, int dataNum,
            List<StageCharacterData> stageCharacter, bool frontCheck)
        {
            // An action that arrives while the previous approach or return is still moving is
            // dropped.
            if(isMoving) return;

            InfluenceData = data.influence.Where(x => x.actionUserId == UserId).ToArray();
            stageCharacterDataList = stageCharacter;
            // With a centered camera, the player's own side maps to Left and the other side to
            // Right; any other camera direction maps to Center. The result is passed to the voice
            // and sound calls.
            var side = cameraDirection == Direction.Center
                ? isOwn ? Side.Left : Side.Right
                : Side.Center;

            // A positive cardMstId selects the card branch; otherwise an active character still
            // plays a plain attack with no attribute and rarity 0.
            if (gameObject.activeInHierarchy && data.influence[dataNum].cardMstId > 0)
            {
                var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(data.influence[dataNum].cardMstId);
                attributeTypeCheck = cardModel.Attribute;
                rarityCheck = cardModel.Rarity;

                // The magic attack effect is shown only when CardDetailType is below 5 and the
                // attribute's integer value is between 1 and 3 inclusive.
                if ((int) cardModel.CardDetailType < 5)
                {
                    if ((int) attributeTypeCheck > 0 && (int) attributeTypeCheck <= 3 &&
                        !playManager.SpModeCheck)
                        MagicAttackEffectView(battleResourceManager.MagicPlayerAttackEffect, transform.position,
                            (int) attributeTypeCheck);
                }

                var skillMasterModel = AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(cardModel.FrontSkillMstId);

                // For the player's own front character, the screen slide and arrow buttons are
                // turned off, the camera zooms to attackerPos and the skill name is shown.
                if (isMyCharacter && isFront)
                {
                    playManager.SlideScreen(false);
                    playManager.ActivateArrowButton(false);

                    ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                        (controller, edata) => { controller.OnCameraZoom(attackerPos); });
                    playManager.SkillNameView(rarityCheck, skillMasterModel.Name);
                }

                var currentModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
                var guildMembers = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance()
                    .FindByGuildDataId(currentModel.EnemyGuildDataId);

                // All returns true when the enemy guild has no front members, so an empty front
                // counts as fully down.
                var isEnemyFrontDown = guildMembers.Where(x => x.IsFront()).All(x => x.Hp <= 0);

                // Skill voice plays for the player's own character, or for anyone once the enemy
                // front is down.
                if (isEnemyFrontDown || isMyCharacter)
                {
                    if (!playManager.SpModeCheck)
                    {
                        PlaySkillVoice(cardModel.CardDetailType, data.influence[dataNum].ActionFlag,
                            skillMasterModel.RangeType,
                            data.influence[dataNum].actionValue, isEnemyFrontDown, side);
                    }
                }

                if (isFront) EffectView(battleResourceManager.WeaponChangeEffect, centerPos.position, 1f);

                // SkillUseSetWeapon runs only when the card's weapon type differs from the cached
                // one; the cache then feeds PlaySkillSe and later GetHitEffectNum.
                if (weaponType != cardModel.WeaponType)
                {
                    weaponType = cardModel.WeaponType;
                    spineAvatar.SkillUseSetWeapon(cardModel);
                }
                spineAvatar.SetWeapon(cardModel);
                if (!playManager.SpModeCheck) PlaySkillSe(weaponType, side);

                // Both active branches set RoleType to 4 and clear Skill1; a siege action sets
                // Skill1 according to frontCheck instead.
                animator.SetInteger("RoleType", 4);
                animator.SetBool("Skill1", false);
            }
            else if (gameObject.activeInHierarchy)
            {
                attributeTypeCheck = CardAttribute.None;
                rarityCheck = 0;
                animator.SetInteger("RoleType", 4);
                animator.SetBool("Skill1", false);
                if (!playManager.SpModeCheck) PlaySkillSe(WeaponType.NONE, side);
            }

            // Marks this action as normal, so the "Hit" key takes the per-target path instead of
            // the siege path.
            attackMode = AttackModeCheck.Normal;
            animator.SetBool("Action", true);
            animator.SetBool(CharacterState.Attack.ToString(), true);

            // The target position is moveTo for a front attack. For a back attack it is replaced
            // by the matching back marker, and the BackAttack animator flag is set so the
            // animation matches.
            defencerPos = moveTo;
            unitFrontCheck = frontCheck;
            if (!unitFrontCheck)
            {
                if (isMyCharacter)
                    defencerPos = attackerPosPlayerBack.transform.position;
                else
                    defencerPos = attackerPosOtherBack.transform.position;

                animator.SetBool(CharacterState.BackAttack.ToString(), true);
            }
            else
            {
                animator.SetBool(CharacterState.BackAttack.ToString(), false);
            }

            // Freezes HP display updates for every receiver in the full influence list; the "Hit"
            // and "Hitting" handlers later send the matching unlock.
            if (!playManager.SpModeCheck && data.influence != null)
            {
                ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, edata) =>
                    {
                        controller.OnLockUpdateHpData(data.influence.Select(x => x.receivedUserId));
                    });

                if (isMyCharacter) LineToTarget();
            }

            // ResetTrigger clears a BackStep left over from an earlier action, so the return
            // cannot begin before the new approach has finished.
            if (!isMoving)
            {
                isMoving = true;
                animator.ResetTrigger("BackStep");
                // The unit container, not this transform, is moved; ComeBackOrientPosition moves
                // the same container back.
                OwnSpineUnitContainer.transform.DOMove(defencerPos, 0.5f, false).OnComplete(CheckFrontStepMoveEnd);
            }
        }

        /// <summary>
        /// Shared completion of both the normal and the siege approach tween; the MoveEnd trigger
        /// lets the animator leave the approach motion and play the attack that raises the hit
        /// keys.
        /// </summary>
        private void CheckFrontStepMoveEnd()
        {
            animator.SetTrigger("MoveEnd");
        }

        /// <summary>
        /// Draws a line from this character to each influenced receiver found on stage and skips
        /// receivers that are not on stage. Lines to own-side characters use color 1 and lines to
        /// others use color 0, and the line length is the distance between the two centerBody
        /// positions.
        /// </summary>
        private void LineToTarget()
        {
            InfluenceData.Select(x => stageCharacterDataList.Find(y => y.userId == x.receivedUserId))
                .Where(x => x != null).ForEach(x =>
                {
                    var enemy = x.characterAction;
                    var body = Instantiate(battleResourceManager.LineToTarget, Vector3.zero, Quaternion.identity);
                    body.transform.SetParent(transform);
                    body.transform.localScale = Vector3.one;
                    body.transform.position = Vector3.zero;
                    var set = body.transform.GetComponent<LineRendererPositionSet>();
                    if (enemy.isOwn) set.lineColorNum = 1;
                    else set.lineColorNum = 0;
                    var length = Vector3.Distance(centerBody.position, enemy.centerBody.position);
                    set.lineLength = length;
                    set.setStart = centerBody.transform;
                    set.setEnd = enemy.centerBody.transform;
                });
        }

        /// <summary>
        /// Revives the character through DeadCheck(false) and plays the first heal effect at its
        /// position.
        /// </summary>
        public void ActionRecovery()
        {
            DeadCheck(false);
            EffectView(battleResourceManager.HealEffect[0], transform.position, 1f);
        }

        /// <summary>
        /// Toggles running and clears the Action and Attack flags, so a running character does not
        /// re-enter an attack.
        /// </summary>
        public void ActionRun(bool action)
        {
            animator.SetBool(CharacterState.Run.ToString(), action);
            animator.SetBool("Action", false);
            animator.SetBool(CharacterState.Attack.ToString(), false);
        }

        /// <summary>
        /// Starts a siege-mode attack. There is no isMoving guard, and isMoving is not set. The
        /// damage comes from the first influence entry, so data.influence must not be empty.
        /// </summary>
        public void ActionCheckSiege(Vector3 moveTo, Vector3 targetPos, GvgBattleUserActRes data, bool frontCheck)
        {
            attackMode = AttackModeCheck.Siege;

            attributeTypeCheck = CardAttribute.None;
            rarityCheck = 0;
            animator.SetInteger("RoleType", 4);
            animator.SetBool("Action", true);
            animator.SetBool(CharacterState.Attack.ToString(), true);
            // Raises the mesh's sorting order for the attack; ComeBackOrientPosition puts it back
            // to 0.
            spineMesh.sortingOrder = 1;
            defencerPos = moveTo;

            InfluenceData = data.influence;

            // A front attack aims the siege effect at moveTo and sets Skill1; otherwise the effect
            // is aimed at the separate targetPos.
            if (frontCheck)
            {
                siegeTargetPos = moveTo;
                animator.SetBool("Skill1", true);
            }
            else
            {
                siegeTargetPos = targetPos;
                animator.SetBool("Skill1", false);
            }

            actionEffect = battleResourceManager.DamageEffect[0];
            attackDamage = data.influence[0].actionValue;

            OwnSpineUnitContainer.transform.DOMove(defencerPos, 0.5f, false).OnComplete(CheckFrontStepMoveEnd);
        }

        /// <summary>
        /// Handles Spine animation keys. The body contains only yield break and no yield return, so
        /// all its work happens on the first MoveNext. Nothing runs while EffectHideTimeCheck is
        /// false or the battle has ended.
        /// </summary>
        public override IEnumerator SpineEventKeyCheck(string keyName)
        {
            if (!playManager.EffectHideTimeCheck() || playManager.isEndBattle)
            {
                yield break;
            }

            switch (keyName)
            {
                // "Hit" applies this action's effects to front receivers in normal mode, or
                // applies siege damage in siege mode.
                case "Hit":
                    if (attackMode == AttackModeCheck.Normal)
                    {
                        if (playManager.SpModeCheck)
                            yield break;

                        // Only receivers that are present on stage and stand in front are
                        // processed here; back-row receivers are handled by the "Hitting" key.
                        InfluenceData
                            .Where(x =>
                            {
                                var enemy = stageCharacterDataList.Find(y => y.userId == x.receivedUserId);
                                return enemy != null && enemy.characterAction.isFront;
                            })
                            .For((elem, index) =>
                            {
                                var enemy = stageCharacterDataList.Find(x => x.userId == elem.receivedUserId);
                                // Plain damage (ActionType None or NormalAttack) plays the first
                                // damage effect and a damage motion. Any damage that involves the
                                // player's character on either side shakes the camera.
                                if (elem.ActionFlag == ActionFlag.Damage)
                                {
                                    if (elem.ActionType == ActionType.None || elem.ActionType == ActionType.NormalAttack)
                                    {
                                        actionEffect = battleResourceManager.DamageEffect[0];
                                        EffectView(actionEffect, enemy.characterAction.transform.position, 1f);
                                        DamagedMotion(enemy.characterAction, elem.receivedUserId, elem.actionValue);
                                    }

                                    if(isMyCharacter || enemy.characterAction.isMyCharacter)
                                        playManager.ScreenCameraShakeWithTime(0.5f);
                                }

                                // A negative effect number means no skill effect is spawned for
                                // this influence.
                                var effectNum = GetHitEffectNum(elem.ActionFlag, elem.ActionType, elem.actionValue, weaponType);
                                var triggerNum = 0;
                                var level = 0;
                                // Rarity maps to an effect level: 1 to 3 give 3, 4 and 5 give 2, 6
                                // and 7 give 1, and any other rarity, including the 0 set for
                                // card-less actions, gives 0.
                                switch (rarityCheck)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                        level = 3;
                                        break;
                                    case 4:
                                    case 5:
                                        level = 2;
                                        break;
                                    case 6:
                                    case 7:
                                        level = 1;
                                        break;
                                }
                                attackDamage = elem.actionValue;

                                if (effectNum >= 0)
                                {
                                    if (elem.ActionFlag == ActionFlag.Damage)
                                    {
                                        // The trigger combines attribute and level: an attribute
                                        // with integer value 2 and rarity 5, which gives level 2,
                                        // yield 2*3+2 = 8.
                                        triggerNum = (int)attributeTypeCheck * 3 + level;
                                        // Effect number 2 is placed at the target's root position;
                                        // every other effect is placed at the target's buffPos2
                                        // marker.
                                        if (effectNum == 2)
                                            SkillEffectView(effectNum, enemy.characterAction.transform.position, triggerNum,
                                                actionEffectBaseSize);
                                        else
                                            SkillEffectView(effectNum, enemy.characterAction.buffPos2.transform.position, triggerNum,
                                                actionEffectBaseSize);
                                        DamagedMotion(enemy.characterAction, elem.receivedUserId, elem.actionValue);
                                    }
                                    else
                                    {
                                        // Effects that are not damage use the level alone as the
                                        // trigger and are placed at the target's root position.
                                        triggerNum = level;
                                        SkillEffectView(effectNum, enemy.characterAction.transform.position, triggerNum,
                                            actionEffectBaseSize);
                                    }
                                }

                                if (!playManager.SpModeCheck)
                                {
                                    var targetSide = cameraDirection == Direction.Center
                                        ? enemy.characterAction.isOwn ? Side.Left : Side.Right
                                        : Side.Center;
                                    PlayHitSe(elem.ActionFlag, elem.ActionType, elem.actionValue, targetSide);
                                }

                                // Damage and recovery numbers are shown for every action; numbers
                                // for other flags are shown only when this is the player's
                                // character.
                                switch (elem.ActionFlag)
                                {
                                    case ActionFlag.Damage:
                                        playManager.ViewCharacterActionValue(enemy.characterAction, elem.actionValue,
                                            elem.ActionFlag, 1f, isMyCharacter, true);
                                        break;
                                    case ActionFlag.Recovery:
                                        playManager.ViewCharacterActionValue(enemy.characterAction, elem.actionValue,
                                            elem.ActionFlag, 1f, isMyCharacter, true);
                                        break;
                                    default:
                                        if (isMyCharacter)
                                            playManager.ViewCharacterActionValue(enemy.characterAction, elem.actionValue,
                                                elem.ActionFlag, 1f, isMyCharacter, true);
                                        break;
                                }
                            });

                        // Releases the HP display lock taken in ActionCheck for each receiver in
                        // InfluenceData.
                        ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                            (controller, edata) =>
                            {
                                controller.OnUnlockUpdateHpData(InfluenceData.Select(x => x.receivedUserId));
                            });
                    }
                    else
                    {
                        if (playManager.SpModeCheck)
                            yield break;

                        // Siege damage, the siege damage number and the third damage effect appear
                        // only for a positive amount; the effect sits 1.5 units to the right of
                        // the siege target at double scale.
                        if (attackDamage > 0)
                        {
                            playManager.SiegeDamage();
                            playManager.ShowSiegeDamage(attackDamage, isMyCharacter);
                            SiegeModeAttackEffectView(2,
                                siegeTargetPos + new Vector3(1.5f, 0, 0), 2f);
                        }

                        // The siege hit sound always plays as normal-attack damage on the Right
                        // side, whatever the camera direction.
                        PlayHitSe(ActionFlag.Damage, ActionType.NormalAttack, 0, Side.Right);
                    }

                    break;
                // "Hitting" strikes every receiver except this character itself, without the front
                // filter. It forces the damage animation and uses the second damage effect.
                case "Hitting":
                    if (InfluenceData == null)
                        yield break;

                    InfluenceData.Where(x => UserId != x.receivedUserId)
                        .For((elem, index) =>
                        {
                            var target = stageCharacterDataList.Find(x => x.userId == elem.receivedUserId);
                            if (target != null)
                            {
                                DamagedMotionDirect(target.characterAction, elem.receivedUserId, elem.actionValue);
                                actionEffect = battleResourceManager.DamageEffect[1];
                                EffectView(actionEffect, target.characterAction.transform.position, 1f);
                            }
                        });
                    ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                        (controller, edata) =>
                        {
                            controller.OnUnlockUpdateHpData(InfluenceData.Select(x => x.receivedUserId));
                        });
                    break;
            }
        }

        /// <summary>
        /// Spawns a pooled damage effect turned 180 degrees on Y, on the FrontSprite layer, removed
        /// after two seconds.
        /// </summary>
        private void SiegeModeAttackEffectView(int effectNum, Vector3 pos, float size)
        {
            var effectObj =
                effectManager.CreateFromPoolOrInstantiate(battleResourceManager.DamageEffect[effectNum]);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) => { controller.OnSetEffect(effectObj); });
            effectObj.transform.localScale = Vector3.one * size;
            effectObj.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
            effectObj.transform.position = pos;
            effectObj.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
            var effectDel = effectObj.AddComponent<EffectDel>();
            effectDel.selfcheck = true;
            effectDel.timerForDelLim = 2f;
            effectDel.SetPooling(effectManager);
        }

        /// <summary>
        /// Spawns a pooled special attack effect and kicks its SPFX trigger. The effect is turned
        /// 180 degrees on Y for own-side attackers or for effect number 2, and it is removed after
        /// three seconds.
        /// </summary>
        private void SkillEffectView(int effectNum, Vector3 pos, int triggerNum, float size)
        {
            var rotateAxisY = 0f;
            if (isOwn || effectNum == 2)
                rotateAxisY = 180f;

            var effectObj =
                effectManager.CreateFromPoolOrInstantiate(battleResourceManager.SpecialAttckEffect[effectNum]);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) => { controller.OnSetEffect(effectObj); });
            effectObj.transform.localScale = Vector3.one * size;
            effectObj.transform.localRotation = Quaternion.Euler(0f, rotateAxisY, 0f);
            effectObj.transform.position = pos;
            effectObj.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger(triggerNum);
            effectObj.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
            var effectDel = effectObj.AddComponent<EffectDel>();
            effectDel.selfcheck = true;
            effectDel.timerForDelLim = 3f;
            effectDel.SetPooling(effectManager);
        }

        /// <summary>
        /// Spawns a pooled effect at the given position and scale, outside SpModeCheck only. Pool
        /// return is wired only when the prefab already carries an EffectDel, and no lifetime is
        /// set here.
        /// </summary>
        private void EffectView(GameObject effectPrefab, Vector3 position, float size)
        {
            if (!playManager.SpModeCheck)
            {
                var effectObj =
                    effectManager.CreateFromPoolOrInstantiate(effectPrefab);
                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, edata) => { controller.OnSetEffect(effectObj); });
                effectObj.transform.localScale = Vector3.one * size;
                effectObj.transform.position = position;
                var del = effectObj.GetComponent<EffectDel>();
                if (del != null)
                    del.SetPooling(effectManager);
            }
        }

        /// <summary>
        /// Stores the flag and toggles the shield. If a parent object is inactive, the shield is
        /// not active in the hierarchy even when enabled, so no trigger fires and the trigger state
        /// resets.
        /// </summary>
        public void CounterShieldEffectView(bool enable)
        {
            isCounterFlag = enable;
            counterShieldEffect.SetActive(enable);
            if (counterShieldEffect.activeInHierarchy)
            {
                if (!isShieldTriggered)
                    counterShieldEffect.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger(1);
                isShieldTriggered = true;
            }
            else
            {
                isShieldTriggered = false;
            }
        }

        /// <summary>
        /// Sets the Damage trigger only while the target is in Idle or Idle2, so a target already
        /// in another state is not interrupted.
        /// </summary>
        public void DamagedMotion(CharacterActionView target, int userId, int damage)
        {
            var currentStateInfo = target.animator.GetCurrentAnimatorStateInfo(0);
            if (currentStateInfo.IsName(CharacterState.Idle.ToString()) ||
                target.animator.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle2.ToString()))
            {
                target.animator.SetTrigger("Damage");
                if (target.isMyCharacter && !playManager.SpModeCheck)
                {
                    var gbgm = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance
                        .FindByUserId(target.UserId);
                    // The near-death voice plays when HP has just crossed the 15% line. For
                    // example, with MaxHp 1000, Hp 140 and damage 20, 140/1000 = 0.14 is at most
                    // 0.15 and 160/1000 = 0.16 is above it, so the voice plays. This assumes Hp
                    // already has the damage applied.
                    if ((float) gbgm.Hp / (float) gbgm.MaxHp <= 0.15f &&
                        (float) (gbgm.Hp + damage) / (float) gbgm.MaxHp > 0.15f)
                    {
                        Debug.Log("PlayAlmostDead ".WithColor("orange"));
                        CharacterVoiceManager.PlayAlmostDead(target.characterUniqueId);
                    }
                }

                // Clears the trigger after 0.1 seconds so an unconsumed Damage trigger cannot fire
                // later when the target returns to Idle. The coroutine runs on this view, not on
                // the target.
                StartCoroutine(DamageTriggerReset(0.1f, target.animator));
            }
        }

        private IEnumerator DamageTriggerReset(float delayTime, UnityEngine.Animator target)
        {
            yield return new WaitForSeconds(delayTime);
            target.ResetTrigger("Damage");
        }

        /// <summary>
        /// Forces the Damage state from its start on the default layer, whatever the target is
        /// doing, and runs the same 15% near-death voice check as DamagedMotion.
        /// </summary>
        private void DamagedMotionDirect(CharacterActionView target, int userId, int damage)
        {
            target.animator.Play("Damage", -1, 0f);
            if (target.isMyCharacter && !playManager.SpModeCheck)
            {
                var gbgm = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(target.UserId);
                if ((float) gbgm.Hp / (float) gbgm.MaxHp <= 0.15f &&
                    (float) (gbgm.Hp + damage) / (float) gbgm.MaxHp > 0.15f)
                {
                    Debug.Log("PlayAlmostDead ".WithColor("orange"));
                    CharacterVoiceManager.PlayAlmostDead(target.characterUniqueId);
                }
            }
        }

        /// <summary>
        /// Triggers Buff only from Idle; Idle2 does not qualify here, unlike in DamagedMotion.
        /// </summary>
        private void BuffMotion(UnityEngine.Animator targetAnim)
        {
            if (targetAnim.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle.ToString()))
                targetAnim.SetTrigger("Buff");
        }

        /// <summary>
        /// Clears the action flags, restores the sorting order and damage, and tweens the unit
        /// container back to its stand position.
        /// </summary>
        public void ComeBackOrientPosition()
        {
            animator.SetTrigger("BackStep");
            animator.SetBool("Action", false);
            animator.SetBool("Skill1", false);
            spineMesh.sortingOrder = 0;
            attackDamage = 0;
            animator.SetBool(CharacterState.Attack.ToString(), false);
            animator.SetBool(CharacterState.BackAttack.ToString(), false);
            animator.SetBool(CharacterState.Recovery.ToString(), false);
            animator.SetBool(CharacterState.Support.ToString(), false);
            var toMove = Vector3.zero;
            // Enemies use the NormalFront list mirrored on X, so a stored position (2,0,1) becomes
            // (-2,0,1).
            if (isEnemy)
            {
                toMove =
                    battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalFront][
                        standPositionNumber - 1].position;
                toMove = new Vector3(-toMove.x, toMove.y, toMove.z);
            }
            else
            {
                switch (standMapNumber)
                {
                    case CharacterPositionMap.NormalFront:
                        toMove = battleResourceManager.SpineCharacterPositionMap[standMapNumber][
                            standPositionNumber - 1].position;
                        break;

                    case CharacterPositionMap.NormalBack:
                        // On the back row the player's character returns to the last slot, and the
                        // others return to their indexed slot.
                        if (isMyCharacter)
                            toMove = battleResourceManager.SpineCharacterPositionMap[standMapNumber]
                                .LastOrDefault().position;
                        else
                            toMove = battleResourceManager.SpineCharacterPositionMap[standMapNumber][
                                standPositionNumber - 1].position;
                        break;

                    case CharacterPositionMap.Recovery:
                        // In the recovery group, a character that is not in front returns to the
                        // last slot. Any other standMapNumber leaves toMove at Vector3.zero.
                        if (!isFront)
                            toMove = battleResourceManager.SpineCharacterPositionMap[standMapNumber]
                                .LastOrDefault().position;
                        else
                            toMove = battleResourceManager.SpineCharacterPositionMap[standMapNumber][
                                standPositionNumber - 1].position;
                        break;
                }
            }

            // isMoving is cleared only when this tween completes, which is when ActionCheck
            // accepts new actions again.
            OwnSpineUnitContainer.transform.DOMove(toMove, 0.5f, false).OnComplete(() => { isMoving = false; });
        }

        /// <summary>
        /// Reads the stored HP: at 0 or below it schedules death after one second through the
        /// controller; otherwise it revives at once.
        /// </summary>
        public void GvgCharacterDie(bool isTutorial, Transform sceneEffectRoot)
        {
            var gbgm = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(UserId);
            if (gbgm.Hp <= 0)
            {
                StartCoroutineFromController(GvgCharacterDieAsync(1f));
            }
            else
            {
                DeadCheck(false);
            }
        }

        private IEnumerator GvgCharacterDieAsync(float delay)
        {
            // isAlive is checked before the delay and not again afterwards.
            if (!isAlive)
                yield break;
            yield return new WaitForSeconds(delay);
            DeadCheck(true);
        }

        /// <summary>
        /// Sets the Dead flag, plays the death voice when needed and switches the alive state. The
        /// switch happens only when isAlive equals status, for example alive and status true; a
        /// repeated call changes only the animator flag and isMoving.
        /// </summary>
        public override void DeadCheck(bool status)
        {
            animator.SetBool(CharacterState.Dead.ToString(), status);
            if (status)
            {
                // The death voice is skipped if the animator is already in Dead, so a repeated
                // death does not replay it.
                if (!animator.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Dead.ToString()) && isMyCharacter &&
                    !playManager.SpModeCheck)
                {
                    Debug.Log("PlayDead ".WithColor("orange"));
                    CharacterVoiceManager.PlayDead(characterUniqueId);
                }
            }

            // Cancels the movement lock whether the character dies or revives.
            isMoving = false;
            if (isAlive == status)
            {
                if (!status)
                {
                    isAlive = true;
                    spineAvatar.EyeOpen();
                    // A revived enemy becomes clickable again. On death, own characters show
                    // damaged eyes while others lose their collider.
                    if (isEnemy) GetComponent<BoxCollider>().enabled = true;
                    tamasi.SetActive(false);
                }
                else
                {
                    isAlive = false;
                    if (isOwn)
                    {
                        spineAvatar.EyeDamage();
                    }
                    else
                    {
                        GetComponent<BoxCollider>().enabled = false;
                    }

                    tamasi.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Sets BadStatus to true; nothing here sets it back.
        /// </summary>
        public void BadMotion()
        {
            animator.SetBool("BadStatus", true);
        }

        /// <summary>
        /// Plays a death hit, marks the character dead, spawns a pooled death burst at triple scale
        /// raised by three units and hides the object after 0.2 seconds. Nothing happens when
        /// dieCheck is false.
        /// </summary>
        public void CharacterDie(bool dieCheck)
        {
            if (dieCheck)
            {
                animator.SetTrigger(CharacterState.Damage.ToString());
                DeadCheck(true);
                var scale = 3f;
                var effectObj = effectManager.CreateFromPoolOrInstantiate(battleResourceManager.EnemyDeath[0]);
                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, edata) => { controller.OnSetEffect(effectObj); });
                effectObj.transform.localScale = Vector3.one * scale;
                effectObj.transform.position =
                    gameObject.transform.position + new Vector3(0, scale, 0);
                var del = effectObj.GetComponent<EffectDel>();
                if (del != null)
                    del.SetPooling(effectManager);
                StartCoroutine(ObjectActiveChange(0.2f, false));
            }
        }

        /// <summary>
        /// Runs on this object, so the hide happens only while it is still active for the whole
        /// delay.
        /// </summary>
        private IEnumerator ObjectActiveChange(float second, bool isActive)
        {
            yield return new WaitForSeconds(second);
            // Always hides the object; the isActive argument is not used.
            gameObject.SetActive(false);
        }
    }
}
