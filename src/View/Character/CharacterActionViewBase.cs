/*
 * Base view for one character in a battle scene. It drives the character's Animator parameters for
 * stepping back, taking hits, buffs, death, reviving and winning. It picks voice and sound-effect
 * calls from an action flag, a card detail type or a weapon type. It creates effect prefabs,
 * registers each new instance with the controller through IGvgBattlePlayEventHandler.OnSetEffect,
 * then places and scales it. Subclasses supply the Spine event hooks and fill in animator,
 * battleResourceManager, soundConfig and the Spine references, which this class only reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config.Battle;
using Alice.Controller.Common;
using Alice.Data.Mst;
using Alice.EventHandler.GvgBattle;
using Alice.EventHandler.QuestBattle;
using Alice.Manager;
using Alice.Manager.BattleCommon;
using Alice.Manager.GvgBattle;
using Alice.Manager.Se;
using Alice.Manager.Voice;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Mst;
using Alice.Model.Skill;
using Alice.View.Common;
using Aries.Common;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

using Random = UnityEngine.Random;

using Alice.Config.Common;
using Alice.EventHandler.Common;
using Alice.Model.GvgEvent;

using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Manager.Sound;

using Spine;
using Spine.Unity;

namespace Alice.View.Character
{
    /// <summary>
    /// Shared state between subclasses lives in the fields below: side flags (isOwn,
    /// isMyCharacter), position-map indices, and cached Animator and Spine components that every
    /// action method assumes are already set.
    /// </summary>
    public class CharacterActionViewBase : MonoBehaviour
    {
        /// <summary>
        /// Tween durations in seconds. In this class, attackMoveDuration drives
        /// GoJumpOwnPlayerBackPosition, characterMoveDuration drives MoveCharacter and backStepTime
        /// drives the return tween in ComeBackOrientPosition.
        /// </summary>
        protected const float attackMoveDuration = 0.3f;
        protected const float characterMoveDuration = 0.5f;
        protected const float actionMoveBackTime = 1.4f;
        protected const float frontStepTime = 0.5f;
        protected const float backStepTime = 0.5f;
        protected const float normalAttackTime = 0.667f;
        protected const float skillAttackTime = 2f;

        /// <summary>
        /// Numbering starts at 1, so the eight members map to the values 1 through 8.
        /// </summary>
        public enum CharacterType
        {
            Character1 = 1,
            Character2,
            Character3,
            Character4,
            Character5,
            Character6,
            Character7,
            Character8,
        }

        /// <summary>
        /// Stored in attackMode to tell an ordinary attack from a siege attack.
        /// </summary>
        public enum AttackModeCheck
        {
            Normal,
            Siege
        }

        /// <summary>
        /// Member names double as Unity layer names through
        /// LayerMask.NameToLayer(LayerType.X.ToString()), so they must match the layer names in the
        /// project settings exactly; renaming a member changes which layer is looked up.
        /// </summary>
        public enum LayerType
        {
            BackSprite = 0,
            FrontSprite,
        }

        /// <summary>
        /// Source of the effect prefab arrays (HealEffect, BuffEffect, SpecialAttckEffect,
        /// EnemyDeath), the stand-position map and the effect parent slot used throughout this
        /// class.
        /// </summary>
        protected BattleResourceManager battleResourceManager = null;

        [Header("SpineCharacter")]
        protected GameObject spineCharacter = null;


        protected EffectManager effectManager = null;

        [Header("Character Base (Spine Mecanim params)")]
        public SpriteRenderer spineCharacterMagic;
        public GameObject chatPos;
        public GameObject damagePos;
        public GameObject characterPos;
        public GameObject spineCharacterShadow;
        public SpriteRenderer spineCharacterMagicChild;
        public Animator ownTargetAnimt;
        public Animator enemyTargetAnimt;
        [NonSerialized]
        public float unitScale = 1.0f;
        [NonSerialized]
        public Animator animator = null;
        [NonSerialized]
        public SkeletonAnimator skeletonAnim = null;
        /// <summary>
        /// GoJumpOwnPlayerBackPosition resets its sortingOrder to 0 before the jump tween.
        /// </summary>
        [NonSerialized]
        public MeshRenderer spineMesh = null;
        [NonSerialized]
        public SpineAvatar spineAvatar = null;
        [NonSerialized]
        public SpineMecanimEvents spineMecanimEvents = null;
        protected SkeletonAnimation skeletonAnimation = null;
        /// <summary>
        /// Holds the BoneFollower built by AddEffectRootFollower; effectPos below is the GameObject
        /// that carries it.
        /// </summary>
        protected BoneFollower effRootFollower = null;   //소환
        [NonSerialized]
        public GameObject effectPos = null;
        /// <summary>
        /// Charge-effect counterpart of effRootFollower, built by AddChargeEffectRootFollower and
        /// held on chargeEffectPos.
        /// </summary>
        protected BoneFollower chargeEffRootFollower = null;
        [NonSerialized]
        public GameObject chargeEffectPos = null;

        [Header("Player")]
        [NonSerialized]
        public int UserId;
        [NonSerialized]
        public int characterMstId;
        /// <summary>
        /// Key for every voice call in this class; WinningMotion refreshes it from characterMstId
        /// through CharacterMstModelRepository.
        /// </summary>
        protected int characterUniqueId;
        protected string voiceCueSheet;
        [NonSerialized]
        public bool isOwn;
        [NonSerialized]
        public bool isEnemy;
        [NonSerialized]
        public bool isBoss;
        [NonSerialized]
        public bool isMyCharacter = false;
        [NonSerialized]
        public bool isBackView = false;
        [NonSerialized]
        public bool isSelected = false;
        [NonSerialized]
        public bool isAlive = true;
        public CoolTimeOnAvatarView coolTimer;
        public GameObject tamasiEffect;
        public LineRenderer connectedLine;
        public GameObject connectedSelectedMark;

        [NonSerialized]
        public int standPositionNumber;
        /// <summary>
        /// When this is CharacterPositionMap.None, GoJumpOwnPlayerBackPosition toggles isBackView
        /// but moves nothing.
        /// </summary>
        public CharacterPositionMap standMapNumber;

        [NonSerialized]
        public bool howlingAction = false;

        [Header("Movement")]
        protected Vector3 startPosition;

        protected Transform effectContainer = null;
        protected GameObject targetCharacter = null;
        protected Animator targetAnim = null;
        /// <summary>
        /// Set to true on the first Update and never reset in this class.
        /// </summary>
        protected bool firstUpdate = false;
        [NonSerialized]
        public bool isAnimate = false;
        [NonSerialized]
        public WeaponType weaponType;

        [NonSerialized]
        public int checkRewardValue;
        
        //[상태 props]
        public Transform OwnSpineUnitContainer = null;  //Spine Unit 위치를 이동하기 위해 Wrapping하는 Transform
        public ParticleSystem runningDust = null;
        protected ParticleSystem.EmissionModule runningDustParticle;
        protected Vector3 attackTargetPosition;
        protected Vector3 defencerPos = Vector3.zero;
        protected Vector3 siegeTargetPos = Vector3.zero;

        [SerializeField]
        protected GameObject attackerPos = null;
        public Transform centerPos = null;
        [SerializeField]
        protected Transform statusPos = null;
        protected GameObject actionEffect = null;

        //프로퍼티 리턴
        public GameObject AttackerPos
        {
            get { return attackerPos; }
        }
        public GameObject CenterPos
        {
            // centerPos must be assigned, since the getter dereferences it directly.
            get { return centerPos.gameObject; }
        }
        public Transform StatusPos
        {
            get { return statusPos; }
        }

        //스펙전용
        protected AttributeType attributeType;
        public UnityEngine.GameObject waiting = null;
        protected AttackModeCheck attackMode;
        public GameObject buffPos = null;
        public GameObject buffPos2 = null;
        public GameObject buffPos3 = null;
        protected CardAttribute attributeTypeCheck;
        protected int rarityCheck;
        protected int attackDamage = 0;
        protected int addStatus = 0;

        /// <summary>
        /// Supplies the per-side sound cues for skill selection, recovery, buff and debuff; read
        /// but never assigned in this class.
        /// </summary>
        protected ICharacterSoundConfig soundConfig;
        protected int soundEffectNum;
        protected Vector3 cameraGroupOrignalPos;
        protected string soundCV = "";
        protected string soundSE = "";

        /// <summary>
        /// Only flips firstUpdate on the first frame this component updates.
        /// </summary>
        void Update()
        {
            if (!this.firstUpdate)
            {
                this.firstUpdate = true;
            }
        }
        
        /// <summary>
        /// Base version yields nothing, so a coroutine started on it ends at once; subclasses
        /// override it to react to Spine event keys.
        /// </summary>
        public virtual IEnumerator SpineEventKeyCheck(string keyName)
        {
            yield break;
        }

        public virtual void SpineEventKeyCheckInTutorial(string keyName)
        {

        }

        /// <summary>
        /// Hook that CharacterDie calls with true on the non-player path; the base does nothing.
        /// </summary>
        public virtual void DeadCheck(bool status)
        {

        }

        #region ## 이동 ##
        /// <summary>
        /// Starts a DOTween world-position tween of 0.5 seconds and returns at once; the tween is
        /// not kept, so callers cannot wait on it or stop it here.
        /// </summary>
        public void MoveCharacter(GameObject character, Vector3 toPos)
        {
            character.transform.DOMove(toPos, characterMoveDuration);
        }

        /// <summary>
        /// Coroutine form of ComeBackOrientPosition that waits waitTime seconds first.
        /// </summary>
        public IEnumerator BackToMotoPosition(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            ComeBackOrientPosition();
        }
	
        /// <summary>
        /// Sends the character back to its resting pose: fires BackStep, clears every action bool
        /// so the Animator cannot fall back into an attack, skill, recovery or support state, then
        /// tweens the Spine container to local zero and calls AttackEnd when the tween ends.
        /// </summary>
        public void ComeBackOrientPosition()
        {
            animator.SetTrigger ("BackStep");
            //트리거는 알아서 초기화 해줌. 이런경우 다른 애니메이션에서 뻑나는 경우가 생김.
            animator.SetBool("Action", false);
            animator.SetBool("Skill1", false);
            attackDamage = 0;

            // CharacterState names are passed as Animator parameter names through ToString, so
            // each enum name must match a parameter in the controller.
            animator.SetBool(CharacterState.Attack.ToString(), false);
            animator.SetBool(CharacterState.BackAttack.ToString(), false);
            animator.SetBool(CharacterState.Recovery.ToString(), false);
            animator.SetBool(CharacterState.Support.ToString(), false);
            // Tweening OwnSpineUnitContainer rather than this transform moves only the Spine
            // wrapper, so the character's map position stays where it is.
            OwnSpineUnitContainer.DOLocalMove(Vector3.zero, backStepTime).OnComplete(AttackEnd);
        }        
        #endregion

        #region ## ACTION ##
        /// <summary>
        /// Builds the category arguments for CharacterVoiceManager.PlaySkillRandom. Damage maps to
        /// 3 or 5 by card detail type, Recovery maps to 4, and buffs map to 1 (actionValue zero or
        /// above) or 2 (below zero), with optionType 1 for attack buffs and 2 for defence buffs.
        /// For example, MagicDefenceBuff with actionValue -10 gives detailType 2 and optionType 2.
        /// The range enum is passed as its integer value.
        /// </summary>
        protected void PlaySkillVoice(CardDetailType cardDetailType, ActionFlag actionFlag, SkillRange rangeType, int actionValue, bool forcePlay = false, Side side = Side.Center)
        {
            int detailType = 0;
            int optionType = 0;
            int _type = 0;
            switch (actionFlag)
            {
                // attack:
                case ActionFlag.Damage:
                    switch (cardDetailType)
                    {
                        case CardDetailType.Instrument:
                        case CardDetailType.Grimoire:
                        case CardDetailType.Talisman:
                        case CardDetailType.Stick:
                            detailType = 3;
                            break;
                        case CardDetailType.Sword:
                        case CardDetailType.Hammer:
                        case CardDetailType.Gun:
                        case CardDetailType.Spear:
                            detailType = 5;
                            break;
                        default:
                            Debug.Log("No Sound! ".WithColor("yellow") + cardDetailType);
                            break;
                    }
                    break;
                case ActionFlag.Recovery:
                    detailType = 4;
                    break;
                case ActionFlag.AttackBuff:
                case ActionFlag.MagicAttackBuff:
                    // Zero counts as a buff here, unlike GetHitEffectNum and PlayHitSe, where zero
                    // gets no effect or sound.
                    detailType = actionValue < 0 ? 2 : 1;
                    optionType = 1;
                    break;
                case ActionFlag.DefenceBuff:
                case ActionFlag.MagicDefenceBuff:
                    detailType = actionValue < 0 ? 2 : 1;
                    optionType = 2;
                    break;
                default:
                    break;
            }
            _type = (int)rangeType;
            // An unmapped flag or detail type only logs; the voice call still runs with detailType
            // 0.
            if(detailType == 0) Debug.Log("detailType is strange in skill voice ".WithColor("yellow") + actionFlag + " " + cardDetailType);
            CharacterVoiceManager.PlaySkillRandom(characterUniqueId, detailType, _type, optionType, forcePlay, side);
        }
      
        /// <summary>
        /// Groups weapon codes into the sound config's skill-select cues per side. NONE shares the
        /// hammer cue, LAR the sword cue and SIC the spear cue. A weapon type that matches no case
        /// plays nothing.
        /// </summary>
        protected void PlaySkillSe(WeaponType weaponType, Side side = Side.Center)
        {
            switch (weaponType)
            {
                // 書物
                case WeaponType.WHI:
                case WeaponType.HAR:
                case WeaponType.VIO:
                    SoundManager.Instance.Play(this.soundConfig.SeSelectInstrument(side));
                    break;
                case WeaponType.BOK:
                    SoundManager.Instance.Play(this.soundConfig.SeSelectGrimoire(side));
                    break;
                case WeaponType.MUG:
                    SoundManager.Instance.Play(this.soundConfig.SeSelectTalisman(side));
                    break;
                case WeaponType.CAN:
                    SoundManager.Instance.Play(this.soundConfig.SeSelectStick(side));
                    break;
                // 剣
                case WeaponType.SWD:
                case WeaponType.KAT:
                case WeaponType.DAG:
                case WeaponType.LAR:
                    SoundManager.Instance.Play(this.soundConfig.SeSelectSword(side));
                    break;
                // 槌
                case WeaponType.NONE:
                case WeaponType.HAM:
                case WeaponType.CLU:
                case WeaponType.AXE:
                    SoundManager.Instance.Play(this.soundConfig.SeSelectHammer(side));
                    break;
                // 銃 
                case WeaponType.GUN:
                case WeaponType.RIF:
                case WeaponType.BOG:
                case WeaponType.BOW:
                    SoundManager.Instance.Play(this.soundConfig.SeSelectGun(side));
                    break;
                // 転槍
                case WeaponType.SPE:
                case WeaponType.HAL:
                case WeaponType.SIC:
                    SoundManager.Instance.Play(this.soundConfig.SeSelectSpear(side));
                    break;
            }
        }

        /// <summary>
        /// Returns an effect index for a hit: 0, 1 or 2 by weapon group for skill damage, 5 for
        /// recovery, 3 for a positive buff value and 4 for a negative one. Every other case,
        /// including non-skill damage and a buff value of 0, returns -1. For example, a skill hit
        /// with KAT gives 1, while AttackBuff with -5 gives 4.
        /// </summary>
        protected int GetHitEffectNum(ActionFlag actionFlag, ActionType actionType, int actionValue, WeaponType weaponType)
        {
            switch (actionFlag)
            {
                // attack:
                case ActionFlag.Damage:
                    if (actionType == ActionType.Skill)
                    {
                        switch (weaponType)
                        {
                            // 書物
                            case WeaponType.WHI:
                            case WeaponType.HAR:
                            case WeaponType.VIO:
                            case WeaponType.BOK:
                            case WeaponType.MUG:
                            case WeaponType.CAN:
                                return 0;
                            // 銃 
                            case WeaponType.GUN:
                            case WeaponType.RIF:
                            case WeaponType.BOG:
                            case WeaponType.BOW:
                                return 0;
                            // 剣
                            case WeaponType.SWD:
                            case WeaponType.KAT:
                            case WeaponType.DAG:
                                return 1;                                
                            // 転槍
                            case WeaponType.SPE:
                            case WeaponType.HAL:
                                return 1;
                            // 槌
                            case WeaponType.LAR:
                            case WeaponType.HAM:
                            case WeaponType.CLU:
                            case WeaponType.AXE:
                            case WeaponType.SIC:
                                return 2;
                            default:
                                return -1;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                case ActionFlag.Recovery:
                    return 5;
                case ActionFlag.AttackBuff:
                case ActionFlag.DefenceBuff:
                case ActionFlag.MagicAttackBuff:
                case ActionFlag.MagicDefenceBuff:
                    if (actionValue > 0)
                    {
                        return 3;
                    }
                    else if(actionValue < 0)
                    {
                        return 4;
                    }
                    else
                    {
                        return -1;
                    }
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Plays the hit sound matching the action flag; buffs with actionValue 0 and any other
        /// flag stay silent.
        /// </summary>
        protected void PlayHitSe(ActionFlag actionFlag, ActionType actionType, int actionValue, Side side = Side.Center)
        {
            switch (actionFlag)
            {
                // attack:
                case ActionFlag.Damage:
                    // Damage uses the weaponType field, not a parameter, so the sound follows this
                    // character's own weapon.
                    SeManager.PlayHitDamageSe(this.weaponType, actionType, side);
                    break;
                case ActionFlag.Recovery:
                    SoundManager.Instance.Play(this.soundConfig.SeRecovery(side));
                    break;
                case ActionFlag.AttackBuff:
                case ActionFlag.DefenceBuff:
                case ActionFlag.MagicAttackBuff:
                case ActionFlag.MagicDefenceBuff:
                    if (actionValue > 0)
                    {
                        SoundManager.Instance.Play(this.soundConfig.SeBuff(side));
                    }
                    else if(actionValue < 0)
                    {
                        SoundManager.Instance.Play(this.soundConfig.SeDebuff(side));
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Re-reads characterUniqueId from the repository by characterMstId, then sets the
        /// CharacterID integer before firing Win so the win transition can branch on the character.
        /// Only isSelf plays a victory voice.
        /// </summary>
        public void WinningMotion(bool isSelf = false)
        {
            this.characterUniqueId = AriesSingleton<CharacterMstModelRepository>.Instance.GetByCharacterMstId(this.characterMstId).CharacterUniqueId;
            animator.SetInteger("CharacterID", this.characterUniqueId);
            animator.SetTrigger("Win");
            if (isSelf)
            {
                CharacterVoiceManager.PlayWinRandom(characterUniqueId);
            }
        }
        
        /// <summary>
        /// Uses the cached characterUniqueId, so it needs that field set beforehand.
        /// </summary>
        public void PlayRecoveryVoice()
        {
            CharacterVoiceManager.PlayRevive(this.characterUniqueId);
        }

        public void PlayArtVoice()
        {
            CharacterVoiceManager.PlayArt(this.characterUniqueId);
        }
        
        /// <summary>
        /// Clearing the Dead bool lets the Animator leave the death state; the first heal effect is
        /// spawned at this object's position at scale 1.
        /// </summary>
        public void ActionRecovery()
        {
            animator.SetBool(CharacterState.Dead.ToString(), false);
            //[이펙트 소환(HealEffect)]
            int EffectNum = 0;

            //부모 자식간 Transform 문제로 인해 위치 지정방식을 조금 변경함.
            EffectView(battleResourceManager.HealEffect[EffectNum], this.transform.position, 1.0f);
        }

        public void ActionRun(bool action)
        {
            animator.SetBool(CharacterState.Run.ToString(), action);

        }
        /// <summary>
        /// Buff and debuff share the BuffEffect array: index 0 is used for a buff and index 1 for a
        /// debuff.
        /// </summary>
        public void ActionBuff()
        {
            int EffectNum = 0;
            EffectView(battleResourceManager.BuffEffect[EffectNum], this.transform.position, 1.0f);
        }
        public void ActionDebuff()
        {
            int EffectNum = 1;
            EffectView(battleResourceManager.BuffEffect[EffectNum], this.transform.position, 1.0f);
        }
        /// <summary>
        /// Both move-end handlers ignore their argument and only fire the MoveEnd trigger.
        /// </summary>
        protected void AttackMoveEnd(int damage)
        {
            animator.SetTrigger("MoveEnd");
        }
        protected void CastingMoveEnd(int addValue)
        {
            animator.SetTrigger("MoveEnd");
        }

        /// <summary>
        /// Fires Damage only when layer 0 is in Idle or Idle2, so a hit during an attack or skill
        /// animation does not interrupt it.
        /// </summary>
        protected void DamagedMotion(GameObject target)
        {

            AnimatorStateInfo animatorState = animator.GetCurrentAnimatorStateInfo(0);
            if (animatorState.IsName(CharacterState.Idle.ToString()) ||
                animator.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle2.ToString()))
            {
                animator.SetTrigger("Damage");
            }
        }

        /// <summary>
        /// Unlike DamagedMotion, only Idle qualifies here; in Idle2 no Buff trigger fires.
        /// </summary>
        protected void BuffMotion(GameObject target)
        {

            if (animator.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Idle.ToString()))
            {
                animator.SetTrigger("Buff");
            }
        }

        /// <summary>
        /// Instantiates the prefab at the origin and registers it with the controller before
        /// scaling it, turning it 180 degrees about Y and moving it to pos. It then puts it on the
        /// FrontSprite layer and adds an EffectDel with selfcheck on and timerForDelLim 3.
        /// </summary>
        protected void EnemyAttackEffectView(GameObject effect, Vector3 pos, float size)
        {
            var eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) => controller.OnSetEffect(eff)
            );
            eff.transform.localScale = Vector3.one * size;
            eff.transform.localRotation = Quaternion.Euler(0, 180, 0);
            eff.transform.position = pos;
            eff.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
            EffectDel effectDel = eff.AddComponent<EffectDel>();
            effectDel.selfcheck = true;
            effectDel.timerForDelLim = 3;
        }

        /// <summary>
        /// Works on an effect instance the caller has already created. Each guard logs and returns
        /// before any change, so a failed check leaves the instance unregistered and untouched. The
        /// target must carry a QuestCharacterActionView, because two of the three placements read
        /// bone positions from it.
        /// </summary>
        protected void EnemyAttackEffectCreate(GameObject eff, BattleEffectMstModel modelData, Transform targetObject, bool haveTrigger, int type = 0)
        {
            //NOTE: サブ回復が表示されないバグへの全般的な対応としてnullcheckをつけた
            if (eff == null)
            {
                Debug.LogError("EnemyAttackEffectCreate: eff is null");
                return;
            }
            if (eff.transform.GetComponent<SPFX.SPFXInstance>() == null)
            {
                Debug.LogError("EnemyAttackEffectCreate: eff SPFXInstance is null");
                return;
            }
            if (modelData == null)
            {
                Debug.LogError("EnemyAttackEffectCreate: modelData is null");
                return;
            }
            if (targetObject == null)
            {
                Debug.LogError("EnemyAttackEffectCreate: targetObject is null");
                return;
            }
            if (targetObject.GetComponent<QuestCharacterActionView>() == null)
            {
                Debug.LogError("EnemyAttackEffectCreate: QuestCharacterActionView is null");
                return;
            }

            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) => controller.OnSetEffect(eff)
            );

            // MagnificationScale is a percentage: 150 gives a uniform scale of 1.5.
            eff.transform.localScale = Vector3.one * (modelData.MagnificationScale / 100f);
            //NOTE それぞれの元エフェクトがアニメーションの上下が反対の状態で制作されている。
            //統一するとほかの表示がおかしいためひっくり返すための対応
            if (modelData.IsReverseY)
            {
                eff.transform.localRotation = Quaternion.Euler(0, 180, 0);
            }
            else
            {
                eff.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }

            switch (modelData.PositionType)
            {
                // Screen-centre effects use AdditionalPositionX and AdditionalPositionY as
                // absolute world coordinates with z at 0, ignoring the target.
                case BattleEffectMstModel.EffectPositionType.ScreenCenter:
                    //NOTE クエストバトルの場合の対応
                    eff.transform.position = new Vector3(modelData.AdditionalPositionX, modelData.AdditionalPositionY, 0);
                    break;
                case BattleEffectMstModel.EffectPositionType.TargetDamageBone:
                    //NOTE クエストバトルの場合の対応
                    eff.transform.position = targetObject.GetComponent<QuestCharacterActionView>().effectPos.transform.position;
                    break;
                // Any position type not listed falls through to the target's ground position.
                case BattleEffectMstModel.EffectPositionType.TargetGround:
                default:
                    //NOTE クエストバトルの場合の対応
                    eff.transform.position = targetObject.GetComponent<QuestCharacterActionView>().characterPos.transform.position;
                    break;
            }
            // A trigger is kicked only when haveTrigger is set and type is 1, 2 or 3; the default
            // type 0 never triggers.
            if (haveTrigger && type > 0 && type <= 3)//Have Trigger
            {
                eff.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger(type);
            }

            eff.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
            EffectDel effectDel = eff.AddComponent<EffectDel>();
            effectDel.selfcheck = true;
            effectDel.timerForDelLim = 3;
        }

        /// <summary>
        /// Puts the effect anchor on a Spine bone. If the bone is missing it returns and keeps the
        /// previous anchor. Otherwise it destroys the old anchor, creates a child of this transform
        /// with identity local pose and attaches a BoneFollower that tracks the bone's position but
        /// not its rotation. Reset binds the follower to skeletonAnim, which must already be set.
        /// </summary>
        public void AddEffectRootFollower(string boneName)
        {
            Bone bone = skeletonAnim.skeleton.FindBone(boneName);
            if (bone == null)
            {
                return;
            }

            if (this.effectPos != null)
            {
                // Destroy removes the old anchor only at the end of the frame, but the field is
                // replaced at once, so later code sees only the new one.
                GameObject.Destroy(this.effectPos);
            }
            this.effectPos = new GameObject(boneName + "_BoneFollower");
            this.effectPos.transform.SetParent(base.transform, false);
            this.effectPos.transform.localScale = Vector3.one;
            this.effectPos.transform.localPosition = Vector3.zero;
            this.effectPos.transform.localRotation = Quaternion.identity;
            this.effRootFollower = this.effectPos.AddComponent<BoneFollower>();
            this.effRootFollower.boneName = boneName;
            this.effRootFollower.SkeletonRenderer = this.skeletonAnim;
            this.effRootFollower.followBoneRotation = false;
            this.effRootFollower.Reset();
        }

        /// <summary>
        /// Same steps as AddEffectRootFollower, but for chargeEffectPos, so the charge anchor and
        /// the effect anchor can sit on different bones.
        /// </summary>
        public void AddChargeEffectRootFollower(string boneName)
        {
            Bone bone = skeletonAnim.skeleton.FindBone(boneName);
            if (bone == null)
            {
                return;
            }

            if (this.chargeEffectPos != null)
            {
                GameObject.Destroy(this.chargeEffectPos);
            }
            this.chargeEffectPos = new GameObject(boneName + "_BoneFollower");
            this.chargeEffectPos.transform.SetParent(base.transform, false);
            this.chargeEffectPos.transform.localScale = Vector3.one;
            this.chargeEffectPos.transform.localPosition = Vector3.zero;
            this.chargeEffectPos.transform.localRotation = Quaternion.identity;
            this.chargeEffRootFollower = this.chargeEffectPos.AddComponent<BoneFollower>();
            this.chargeEffRootFollower.boneName = boneName;
            this.chargeEffRootFollower.SkeletonRenderer = this.skeletonAnim;
            this.chargeEffRootFollower.followBoneRotation = false;
            this.chargeEffRootFollower.Reset();
        }

        /// <summary>
        /// Turns the effect 180 degrees for own-side characters and always for effect index 2. It
        /// parents the effect under playSceneEffectSlot before setting its world position, kicks
        /// triggerNum on the root SPFXInstance and adds the same EffectDel settings as the other
        /// helpers.
        /// </summary>
        protected void SkillEffectView(int effectNum, Vector3 pos, int triggerNum, float size)
        {
            float angle = 0;

            if (isOwn || effectNum == 2)
            {
                angle = 180;
            }

            var eff = Instantiate(battleResourceManager.SpecialAttckEffect[effectNum], Vector3.zero, Quaternion.identity);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) => controller.OnSetEffect(eff)
            );
            eff.transform.SetParent(battleResourceManager.playSceneEffectSlot, false);
            eff.transform.localScale = Vector3.one * size;
            eff.transform.localRotation = Quaternion.Euler(0, angle, 0);
            eff.transform.position = pos;
            eff.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger(triggerNum);
            eff.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
            EffectDel effectDel = eff.AddComponent<EffectDel>();
            effectDel.selfcheck = true;
            effectDel.timerForDelLim = 3;
        }

        /// <summary>
        /// Plainest helper: it registers, scales and places the effect, with no parent, layer,
        /// rotation or EffectDel.
        /// </summary>
        protected void EffectView(GameObject effectPrefab, Vector3 position, float size)
        {
            var effect = Instantiate(effectPrefab, Vector3.zero, Quaternion.identity);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) => controller.OnSetEffect(effect)
            );
            effect.transform.localScale = new Vector3(size, size, size);
            effect.transform.position = position;
        }

        //マジックアタック
        protected void MagicAttackEffectView(GameObject effectPrefab, Vector3 position, int triggerNum, float size = 1f)
        {
            // Kicks the trigger on the first child's SPFXInstance, so the prefab must keep that
            // component on child 0 rather than on its root.
            var eff = Instantiate(effectPrefab, Vector3.zero, Quaternion.identity);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) => controller.OnSetEffect(eff)
            );
            eff.transform.SetParent(battleResourceManager.playSceneEffectSlot, false);
            eff.transform.localScale = Vector3.one * size;
            eff.transform.position = position;
            eff.transform.GetChild(0).GetComponent<SPFX.SPFXInstance>().KickTrigger(triggerNum);
        }

        //후열 진형에서 공격시 뒤쪽으로 가는 모션
        public void GoJumpOwnPlayerBackPosition()
        {
            isBackView = !isBackView;
            if (standMapNumber != CharacterPositionMap.None)
            {
                spineMesh.sortingOrder = 0;
                Vector3 pos = Vector3.zero;
                if (isBackView) {
                    pos = battleResourceManager.SpineCharacterPositionMap[standMapNumber].LastOrDefault().position;
                }
                else
                {
                    pos = battleResourceManager.SpineCharacterPositionMap[standMapNumber][standPositionNumber - 1].position;
                }
                
                transform.DOMove(pos, attackMoveDuration).OnComplete(AttackEnd);
            }
        }

        /// <summary>
        /// Tween-complete callback for the back step and back jump.
        /// </summary>
        public void AttackEnd()
        {
            isAnimate = false;
        }
        /// <summary>
        /// Show and Hide enable or disable only the SkeletonAnimation component; the GameObject
        /// stays active.
        /// </summary>
        public void Show()
        {
           skeletonAnimation.enabled = true;
        }
        public void Hide()
        {
            skeletonAnimation.enabled = false;
        }
        /// <summary>
        /// Does nothing when dieCheck is false. A player character keeps its object, sets Dead and
        /// turns on the death markers. An enemy takes a Damage trigger, runs the DeadCheck hook,
        /// spawns a death effect and is deactivated 0.2 seconds later.
        /// </summary>
        public void CharacterDie(bool dieCheck, bool isPlayer)
        {
            UnityEngine.Debug.Log("CharacterDie".WithColor("magenta"));
            if (dieCheck)
            {
                if (isPlayer == true)
                {
                    animator.SetBool(CharacterState.Dead.ToString(), dieCheck);
                    tamasiEffect.SetActive(true);
                    waiting.SetActive(true);
                    // SetBool does not change the current state until the Animator next updates,
                    // so this check skips the death voice only when the character was already in
                    // Dead.
                    if (!animator.GetCurrentAnimatorStateInfo(0).IsName(CharacterState.Dead.ToString()))
                    {
                        if (isMyCharacter)
                        {
                            CharacterVoiceManager.PlayDead(characterUniqueId);
                        }

                    }
                }
                else
                {
                    animator.SetTrigger(CharacterState.Damage.ToString());
                    DeadCheck(true);

                    int deathEffectIndex = 0;
                    var effect = Instantiate(battleResourceManager.EnemyDeath[deathEffectIndex], Vector3.zero, Quaternion.identity);
                    ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                        (controller, edata) => controller.OnSetEffect(effect)
                    );
                    effect.transform.localScale = Vector3.one * unitScale;
                    effect.transform.position = gameObject.transform.position + new Vector3(0, unitScale, 0);
                    // The coroutine runs on this object and deactivates it as its final step, so
                    // nothing is cut short.
                    StartCoroutine(ObjectActiveChange(0.2f, false));
                }

            }

        }

        /// <summary>
        /// Boss deaths grant the reward with 1.5 instead of the 1.0 used by ObjectActiveChange, and
        /// deactivate at once with no delay.
        /// </summary>
        public void BossCharacterDie()
        {
            if (checkRewardValue > 0)
            {
                ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                 (controller, edata) => controller.OnGetRewardItem(this.gameObject, checkRewardValue, 1.5f)
                );
            }
            gameObject.SetActive(false);
        }

        //쓰러질때 잠시 연출을 남겨두고 비활성화 할 수 있게함.
        IEnumerator ObjectActiveChange(float second, bool isActive)
        {
            yield return new WaitForSeconds(second);
           
            if (checkRewardValue > 0)
            {
                ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) => controller.OnGetRewardItem(this.gameObject, checkRewardValue, 1.0f)
                );
            }
            gameObject.SetActive(false);
        }

        //캐릭터 진형 번호 입력~
        public void SetStandMapNumber(CharacterPositionMap num)
        {
            standMapNumber = num;
        }

        //전체 끄기 || 적자신 따로
        public void TargetMarkerHide(bool isAll = false)
        {
            if (isAll)
            {
                if (ownTargetAnimt.gameObject.activeSelf)
                {
                    ownTargetAnimt.SetBool("Marked", false);
                }
                if (enemyTargetAnimt.gameObject.activeSelf)
                {
                    enemyTargetAnimt.SetBool("Marked", false);
                }
            }
            else
            {
                if (isOwn)
                    ownTargetAnimt.SetBool("Marked", false);
                else
                    enemyTargetAnimt.SetBool("Marked", false);
            }
        }

        //타겟팅 마커 셋해주기.
        public void UserTargetMarkerShow()
        {
            if (isOwn)
            {
                ownTargetAnimt.SetBool("Marked", true);

            }
            else
            {
                isSelected = true;
                enemyTargetAnimt.SetBool("Marked", true);
            }
        }
        
        /// <summary>
        /// Passes the enumerator to the controller object's ICoroutineEventHandler through
        /// ExecuteEvents rather than starting it on this component.
        /// </summary>
        protected void StartCoroutineFromController(IEnumerator coroutine)
        {
            ExecuteEvents.Execute<ICoroutineEventHandler>(BaseController.Instance.gameObject, null,
                (controller, edata) => controller.OnStartCoroutineFromController(coroutine)
            );
        }
        #endregion
    }
}
