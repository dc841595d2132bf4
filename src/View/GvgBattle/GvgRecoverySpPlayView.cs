/*
 * Runs a minigame that recovers SP. Enemies spawn at up to eight spots in each wave. The player
 * drags across enemies to queue them, and the character runs to each queued enemy in turn,
 * defeating it for SP and special points. Init builds the character and restores a saved
 * special-point total, then OpenSpRecovery resets state and spawns or reuses enemies. Update runs
 * only after AvailablePlay and outside pauses; it handles input through the controller's
 * OnSpRecoveryUpdate callback, starts attack moves and detects a cleared wave. SP gained is capped
 * at spValueMax minus the member's current GvgSp. Reaching the cap sets lastCheck, which closes
 * the mode once the queue is empty. A full special gauge lets a tap on the character start
 * SkillAttack, which hits every occupied spot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Alice.Config.Battle;
using Alice.Config.Common;
using Alice.Controller.Common;
using Alice.Data.GvgBattle;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgBattle;
using Alice.Manager.BattleCommon;
using Alice.Manager.GvgBattle;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.GvgBattle;
using Alice.View.Character;
using Alice.View.Common;
using Aries.Common;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using RenvaNix.Manager.Sound;

namespace Alice.View.GvgBattle
{
    public class GvgRecoverySpPlayView : MonoBehaviour
    {

		/// <summary>
		/// The ordinals double as indexes into skillEffect (skillEffectType is stored as an int),
		/// so this order must match that inspector array.
		/// </summary>
		public enum SkillEffectType{
			MUSIC,
			MAGIC,
			SWORD,
			HAMMER,
			GUN,
			ARROW,
			SPEAR,
		}
		
		/// <summary>
		/// Scale of the character spine; SkillAttack also reuses it as the Lerp factor for the
		/// view's pull-back move.
		/// </summary>
		private const float characterSpineSize = 0.8f;
		private const float enemySpineNormalSize = 0.4f;
		private const float enemySpineRareSize = 0.6f;
		
		
		private GvgBattlePlayManager playManager;
		private BattleResourceManager battleResourceManager;
		private EffectManager effectManager;
		
		
		/// <summary>
		/// Number of spawn slots; EnemyInstantiate draws indexes 0 to 7 into enemyInfo without
		/// repeats, so normal plus rare counts above this would run out of free slots.
		/// </summary>
		private int maxEnemyCount = 8;	//エネミー（スポット）最大数
		[SerializeField]
		private Camera frontSpriteCamera;	//メインカメラ
		[SerializeField]
		private CharacterActionView characterSlot;	//キャラクター
		[SerializeField]
		private GameObject characterSpine;   //キャラクタースパイン
		[SerializeField]
		private Transform skillActionPos;   //SPスキルポジション
		[SerializeField]
		private BattleBackgroundSpriteView backgroundGroup;
		/// <summary>
		/// Filled in drag order; the first entry is the next attack target and is removed in
		/// CharacterMoveEnd.
		/// </summary>
		private List<GvgBattleRecoverySpEnemyInfo> targetEnemy = new List<GvgBattleRecoverySpEnemyInfo>();    //ターゲットた敵リスト
		
		[SerializeField]
		private Transform enemyContainer;
		/// <summary>
		/// A spot whose EnemyViewInfo is null counts as empty throughout this class.
		/// </summary>
		[SerializeField]
		private GvgBattleRecoverySpEnemyInfo[] enemyInfo;
		[SerializeField]
		private GameObject enemySpine;   //エネミースパイン

		[SerializeField]
		private GameObject enemyAppearEffect;   //エネミー出現エフェクト

		private int normalEnemyCount;    //ノーマルエネミー数
		private int rareEnemyCount;     //レアエネミー数

		/// <summary>
		/// Incremented by WaveMoveStart and reset to 1 by ClearEnemy.
		/// </summary>
		private int waveNumCheck = 1;    //何ウェーブ目か
		/// <summary>
		/// These defaults apply only until updateWaveData overwrites them with server wave data.
		/// </summary>
		private int baseGetSpValue = 5;    //エネミーを倒した時に得るSP基礎値
		private int baseGetSpValueRare = 10;    //レアエネミーを倒したときに得るSP値
		private int baseGetSpecialPointValue = 20;	//エネミーを倒した時に得る（得られる）スペシャルポイントの基礎値
		private int specialPointMax = 100;
		/// <summary>
		/// Multiplier on SP from SkillAttack, stored by updateWaveData as a percent times 0.01;
		/// rate 150 gives 1.5, so spPoint 5 yields Ceil(7.5) = 8.
		/// </summary>
		private float specialUp = 5f;
		/// <summary>
		/// SP gained this session; it is added to the member's GvgSp when reported and trimmed so
		/// the total never passes spValueMax.
		/// </summary>
		private int spValue;
		private int spValueWaveStart;
		private int spValueMax;

		/// <summary>
		/// Gates the input block in Update; MenuClickPossible sets it, and reaching the SP cap or
		/// closing clears it.
		/// </summary>
		private bool spModeCheck;   //SP獲得モードか
		
		private CharacterActionView playerCharacter;    //スパインキャラクター
		[SerializeField]
		private GameObject playerTamasi;    //たまし粒
		private GameObject createdTamasi;   //たまし粒作成物

		/// <summary>
		/// True while the character runs to a target or back between waves; it blocks a new attack
		/// move and the special tap.
		/// </summary>
		private bool characterMoveCheck;    //キャラクターの移動用bool
		/// <summary>
		/// Set once a wave's enemies are clickable; when every spot is empty again, Update starts
		/// the next wave.
		/// </summary>
		private bool huntingCheck;
		private Vector3 baseScale;  //拡大値を変えると左右に触れなくなってると思ったので、それの懸念値回避

		/// <summary>
		/// Set when the SP cap is reached; Update closes the mode once the target queue has
		/// drained.
		/// </summary>
		private bool lastCheck;	//最後の敵を処理したかの判定
		/// <summary>
		/// Special gauge points, clamped to specialPointMax; each 20 lights one gauge ball. The
		/// value is saved to Kvs on close.
		/// </summary>
		private int checkSpecialPoint;	//スペシャルポイントのチェック（スペシャルアタックの発動）

		[SerializeField]
		private Sprite[] connectNumber;
		[SerializeField]
		private GameObject[] skillEffect;    //スキルエフェクト
		[SerializeField]
		private GameObject skillReadyEffect;    //スキルレディエフェクト
		[SerializeField]
		private GameObject skillAttackEffect;   //スキルアタックエフェクト
		/// <summary>
		/// True while the gauge is full and the character is tappable; the tap clears it.
		/// </summary>
		private bool specialSkill;


		[SerializeField]
		private GameObject gaugeBallPrefab;//ゲージボール
		[SerializeField]
		private Transform[] gaugeBall;

		/// <summary>
		/// One view per gaugeBall anchor, added by CreateGaugeBall and destroyed by ClearGaugeBall.
		/// </summary>
		private List<GvgBattleRecoverySPGaugeBallView> gaugeBallViewList = new List<GvgBattleRecoverySPGaugeBallView>();

		[SerializeField]
		private Animator animator;  //ウェーブ終了時に実行
		
		/// <summary>
        /// SP獲得させるやつ
        /// </summary>
        private bool spRecoveryPlay;
        
		[SerializeField]
		private ParticleSystem giriEffectFast, giriEffectSlow;	//シフトしたときの残光エフェクト

		/// <summary>
		/// Pool of free spot indexes for the current wave; each spawn removes the index it used.
		/// </summary>
		private List<int> viewPosionRandom = new List<int>();
		
		public SpineAvatar CreatedSpineAvatar { get; private set; }

		private ICharacterSoundConfig soundConfig;

		private int skillEffectType;
		
		/// <summary>
		/// Set during SkillAttack and cleared by AvailablePlay; while true, Update returns at once.
		/// </summary>
		private bool isPause;
		public bool IsPause { get { return isPause; } }
		
		
		/// <summary>
		/// Returns with nothing changed if the own guild member is not found. Enemies left from an
		/// earlier session are kept: their spots are reactivated, and a new wave is spawned only
		/// when every spot is empty.
		/// </summary>
		public void OpenSpRecovery()
		{
			var gvgBattleGuildMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
			if(gvgBattleGuildMember == null)
			{
				return;
			}


			backgroundGroup.BackgroundVisibleSetup(true);

			spValue = 0;
			
			spValueWaveStart = gvgBattleGuildMember.GvgSp;
			spValueMax = gvgBattleGuildMember.GvgSpMax;
			
			viewPosionRandom.Clear();
			targetEnemy.Clear();

			lastCheck = false;
			characterMoveCheck = false;
			
			// The recovery button stays off until MenuClickPossible turns it back on.
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSetSpRecoveryButton(false));
			
			// Attack moves mirror the x scale toward a target, so the unflipped scale captured in
			// Init is restored.
			characterSlot.transform.localScale = baseScale;
			
			characterSlot.SpecialGauge.transform.localScale = Vector3.one;
			
			characterSlot.transform.localPosition = Vector3.zero;
			enemyContainer.localPosition = Vector3.zero;
			
			transform.localPosition = Vector3.zero;
			ResetCamera();
			
			if(!specialSkill)
			{
				// Balls are not rebuilt while the special is armed, because arming already shrank
				// and destroyed them.
				CreateGaugeBall();				
			}
			
			
			// Occupied spots get a random idle pose (Random.Range with ints excludes 4, so 1 to 3)
			// and an enabled collider for the raycast; empty spots lose their collider so drags
			// hit nothing there.
			enemyInfo.ForEach(x => 
			{
				x.gameObject.SetActive(true);
				if(x.EnemyViewInfo != null)
				{
					if(x.gameObject.activeInHierarchy) {
						x.EnemyViewInfo.EnemySpineAnimator.SetInteger("idleType", UnityEngine.Random.Range(1, 4));
					}
					x.SphereColliderInfo.enabled = true;						
				}
				else
				{
					x.SphereColliderInfo.enabled = false;
				}
			});

			//だれもいないところから始める時だけ特殊演出を入れたいと思う
			if(enemyInfo.All(x => x.EnemyViewInfo == null))	//誰も居なかったら
			{
				// An empty field gets a fresh wave with spawn timing; otherwise the existing
				// enemies become clickable after one second.
				StartCoroutineFromController(EnemyInstantiate(1.0f, 0.1f));
			}
			else
			{
				//モンスターが居たら初期位置からスタートのみ
				StartCoroutineFromController(MenuClickPossible(1.0f, true));
			}
			
			
			 SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeStartScene);
			 
			 // Set to 1.1 seconds, just after the one-second coroutines above, so Update starts
			 // processing once the field is ready.
			 StartCoroutineFromController(AvailablePlay(1.1f));
			 
			// Restarts the opening animation from normalized time 0.
			animator.Play("GvgRecoveryView", -1, 0);
			
		}
        
        private IEnumerator AvailablePlay(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);	
			spRecoveryPlay = true;
			isPause = false;
		}

		/// <summary>
		/// When isEnd is true, SpModeEnd skips reporting spValue. The special-point total is saved
		/// keyed by GvgDataId, and Init restores it only for the same id.
		/// </summary>
		public void CloseSpRecovery(bool isEnd)
		{
            spModeCheck = false;
			// Gauge balls are destroyed here; OpenSpRecovery recreates them unless the special is
			// armed.
			ClearGaugeBall();
			SpModeEnd(isEnd);
            spRecoveryPlay = false;

			var gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
			{
				var value = new SpRecoveryValue()
				{
					gvgDataId = gvgBattleModel.GvgDataId,
					checkSpecialPoint = checkSpecialPoint
				};
				AriesSingleton<Kvs>.Instance.SetData(value);
			}
			
			backgroundGroup.BackgroundVisibleSetup(false);
			animator.Play("GvgRecoveryEnd", -1, 0);
		}

		/// <summary>
		/// Must run before OpenSpRecovery, since it sets the managers, baseScale and soundConfig
		/// that the later methods use. Ends with CheckUseSpecialSkillPossible so that a saved full
		/// gauge arms the special at once.
		/// </summary>
		public void Init(GvgBattlePlayManager playManager, BattleResourceManager battleResourceManager, EffectManager effectManager, CharacterActionView playerCharacter)
		{
			this.playManager = playManager;
			this.battleResourceManager = battleResourceManager;
			this.effectManager = effectManager;
			
			this.playerCharacter = playerCharacter;

			var gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
			var loadData = AriesSingleton<Kvs>.Instance.GetDataSync<SpRecoveryValue>();
			if(loadData != null && gvgBattleModel.GvgDataId == loadData.gvgDataId)
			{
				checkSpecialPoint = loadData.checkSpecialPoint;
			}
			// 最初は非表示.
			backgroundGroup.BackgroundVisibleSetup(false);

			viewPosionRandom.Clear();
			targetEnemy.Clear();

			// 自キャラクター情報取得.
			var gvgBattleGuildMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn();
			
			characterSlot.standPositionNumber = gvgBattleGuildMember.MemberRank;
			characterSlot.UserId = gvgBattleGuildMember.UserId;

			// The spine is parented under characterPos and scaled by characterSpineSize before
			// characterSlot.Init receives it.
			var spineChar = Instantiate(characterSpine, characterSlot.transform.position, Quaternion.identity);

			spineChar.name = "SpineCharacter";

			spineChar.transform.SetParent(characterSlot.characterPos.transform);

			spineChar.transform.localScale = Vector3.one * characterSpineSize;
			
			characterSlot.Init(playManager, battleResourceManager, effectManager, spineChar, gvgBattleGuildMember.characterMstId);
			
			// The layer and order make the character draw above the enemy meshes, which use order
			// 8 on their own layer.
			characterSlot.spineMesh.sortingLayerName = "UpperFrontSprite";
			
			characterSlot.spineMesh.sortingOrder = 8;
			var characterModel = AriesSingleton<CharacterModelRepository>.Instance.MakeByCharacterMstId(gvgBattleGuildMember.characterMstId);
			var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(gvgBattleGuildMember.cardMstId);
			characterSlot.spineAvatar.Initialize(characterModel, cardModel);

			spineChar.GetComponent<SpineMecanimEvents>().characterUseType = SpineMecanimEvents.GameType.Gvg;
			
			// The card's weapon type picks which skill effect prefab and which special sound are
			// used.
			SetSkillEffectType(cardModel.WeaponType);
			
			// Captured after Init as the unflipped reference; flips multiply or rebuild from this
			// value.
			baseScale = characterSlot.transform.localScale;
			
			SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_special", false);
			soundConfig = DefaultContainer.Resolve<ICharacterSoundConfig>();
			
			CheckUseSpecialSkillPossible();
		}

		/// <summary>
		/// Processes nothing until spRecoveryPlay is set and while isPause holds. The blocks after
		/// the input callback run every frame on the queue and closing flags.
		/// </summary>
		private void Update()
		{
			if(!spRecoveryPlay)
			{
				//表示が終わってない段階でAvailableにしないようにしよう、みたいな感じ
				return;
			}
			if(isPause)
			{
				return;
			}
			if (spModeCheck)
			{
				// The input logic is wrapped in an Action and handed to the controller's
				// OnSpRecoveryUpdate, which decides when to run it.
				Action updateAct = () => 
				{					
					if(characterSlot.gameObject.activeInHierarchy) {
						characterSlot.SpineAnimator.SetBool("NoBackStep", true);					
					}
					
					//画面be、移動、スペシャルが選択されたか
					if (Input.GetMouseButtonDown(0) && !characterMoveCheck && specialSkill)
					{
						// The mask 1 << 12 lets the raycast hit only colliders on layer 12. The
						// character's BoxCollider is turned on only by CanUseSpecialAttack, and
						// this tap counts only on the press frame while the character is idle and
						// the special is armed.
						int layerMask = 1 << 12;
						Ray ray = default(Ray);
						RaycastHit hit = default(RaycastHit);

						ray = frontSpriteCamera.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, layerMask))
						{

							string objName = hit.collider.gameObject.name;
							
							if (objName == "CharacterSlot")
							{
								// The special is consumed: points reset to 0, and the aura and
								// collider are turned off so a second tap cannot trigger it again.
								specialSkill = false;
								checkSpecialPoint = 0;
								characterSlot.EffAura.SetActive(false);
								characterSlot.transform.GetComponent<BoxCollider>().enabled = false;
								StartCoroutineFromController(SkillAttack(2.0f));
							}
						}
					}

					// While the button is held, each enemy the pointer crosses is queued. Its
					// collider is turned off so it is not hit again on later frames.
					if (Input.GetMouseButton(0))
					{
						int layerMask = 1 << 12;

						Ray ray = default(Ray);
						RaycastHit hit = default(RaycastHit);

						ray = frontSpriteCamera.ScreenPointToRay(Input.mousePosition);
						if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, layerMask))
						{
							if(hit.collider.transform.tag == "Enemy")
							{
								var targetObj = hit.collider.GetComponent<GvgBattleRecoverySpEnemyInfo>();
								
								targetObj.EnemyViewInfo.Selected.SetActive(true);
								targetObj.SphereColliderInfo.enabled = false;
								
								if(targetEnemy.Count() > 0 && !targetEnemy.Contains(targetObj))
								{
									// A line is drawn from the previous last target to the new one
									// before the new one is appended.
									targetEnemy.LastOrDefault().EnemyViewInfo.Line.enabled = true;
									targetEnemy.LastOrDefault().EnemyViewInfo.Line.SetPosition(0, targetEnemy.LastOrDefault().EnemyViewInfo.Selected.transform.position);
									targetEnemy.LastOrDefault().EnemyViewInfo.Line.SetPosition(1, targetObj.EnemyViewInfo.Selected.transform.position);
									targetEnemy.Add(targetObj);
								}
								else
								{
									targetEnemy.Add(targetObj);								
								}
								var count = targetEnemy.Count();
								
								// Counts 1 to 8 each have their own sound; other counts play
								// nothing.
								PlayTargetSound(count);
							}
						}
						
					}

					if(huntingCheck)
					{
						// All spots are empty after hunting started, so the wave is cleared;
						// characterMoveCheck blocks input during the move to the next wave.
						if(enemyInfo.All(x => x.EnemyViewInfo == null))
						{
							huntingCheck = false;
							UnityEngine.Debug.Log("Wave Clear, Go to next Wave");
							characterMoveCheck = true;
							ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSetSpRecoveryButton(false));
							StartCoroutineFromController(WaveMoveStart(0.3f));
						}
					}
				};
				
				ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSpRecoveryUpdate(updateAct));
            }
            
			// Waits until queued targets are finished before SpFullClose sends
			// OnSpRecoveryMode(false).
			if(lastCheck && targetEnemy.Count() == 0)
			{
				lastCheck = false;
				//1秒待たないと勝手に一回目のスペシャルゲージが発動する
				StartCoroutineFromController(SpFullClose(1.0f));
			}

			//クリックした後の機能
			if(!characterMoveCheck && targetEnemy.Count() > 0)
			{
				// Starts one attack move on the head of the queue; characterMoveCheck stays true
				// until the move tween's OnComplete calls CharacterMoveEnd, so each target is
				// started only once.
				ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSetSpRecoveryButton(false));
				ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetSpModeCloseButton(false));
				
				//重複してしまうので排除
				characterMoveCheck = true;
				
				// Multiplying by the spot's x scale turns the character toward that spot; the
				// gauge gets the same factor so it flips in step.
				characterSlot.transform.localScale = new Vector3(targetEnemy.FirstOrDefault().transform.localScale.x * baseScale.x, baseScale.y, baseScale.z);

				characterSlot.SpecialGauge.transform.localScale = new Vector3(targetEnemy.FirstOrDefault().transform.localScale.x, 1.0f, 1.0f);
				
				float distance;
				
				distance = Vector3.Distance(targetEnemy.FirstOrDefault().EnemyViewInfo.MotionPos.transform.position, characterSlot.transform.position);

				// The attack animation starts 0.2 seconds before arrival. A distance of 10 gives a
				// 1.0-second move with the attack at 0.8 seconds. A distance of 2 gives 0, which
				// is clamped to 0.05 with no run pose because the target is near.
				var time = distance * 0.1f - 0.2f;

				if(time <= 0.05f)
				{
					time = 0.05f;
				}
				else
				{
					characterSlot.SpineAnimator.SetBool("Run", true);
				}

				StartCoroutineFromController(AttackMotionPlay(time));

				characterSlot.transform.DOMove(targetEnemy.FirstOrDefault().EnemyViewInfo.MotionPos.transform.position, distance * 0.1f).SetEase(Ease.OutSine)
					.OnComplete(() =>
					{
						CharacterMoveEnd();
					});
			}
			
			// The recovery button stays hidden while targets are queued and is shown only when
			// hunting and idle.
			if(targetEnemy.Count() > 0)
			{
				//画面クリック時のSP画面終了の文字表示確認不可
				ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSetSpRecoveryButton(false));
			}
			else if(huntingCheck && !characterMoveCheck)
			{
				ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSetSpRecoveryButton(true));
			}
			
		}

        /// <summary>
        /// Adds to the session total without the cap check used elsewhere.
        /// </summary>
        public void AddSpValue(int val) {
            spValue += val;
        }
		
		/// <summary>
		/// Cycles Attack01, Attack02 and Attack03; attackType reaches 4 after the third and is
		/// reset to 1 before the next play.
		/// </summary>
		private IEnumerator AttackMotionPlay(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);

			characterSlot.SpineAnimator.SetBool("Run", false);

			if (attackType > 3) {
				attackType = 1;
			}
			characterSlot.SpineAnimator.Play("Attack0" + attackType, -1, 0);
			attackType++;
		}

		private IEnumerator SpFullClose(float waitTime)
		{
            yield return new WaitForSeconds(waitTime);
            
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSpRecoveryMode(false));
		}
        
        /// <summary>
        /// effectNum indexes skillEffect, and triggerNum picks the SPFX trigger. The effect is
        /// parented to this view so it moves with the camera shifts, and an added EffectDel returns
        /// it to the pool after 4 seconds.
        /// </summary>
        private void SpecialSkillEffectView(int effectNum, Vector3 pos, int triggerNum, float size) {
			var eff = effectManager.CreateFromPoolOrInstantiate(skillEffect[effectNum]);
			
			eff.transform.position = pos;
			eff.transform.rotation = Quaternion.identity;
			eff.transform.SetParent(transform);
			eff.transform.localScale = Vector3.one * size;
			eff.transform.localRotation = Quaternion.Euler(10.0f, 180.0f, 0.0f);
			eff.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger(triggerNum);

			eff.layer = LayerMask.NameToLayer("FrontSprite");
			
			EffectDel EDel = eff.AddComponent<EffectDel>();
			EDel.selfcheck = true;
			EDel.timerForDelLim = 4.0f;
			EDel.SetPooling(effectManager);
		}

		/// <summary>
		/// Order with waitTime 2.0: 0.5 seconds running to skillActionPos while the enemy container
		/// slides to x 4, then 0.2 seconds zooming to field of view 18, then 1.5 seconds of
		/// effects, then each occupied spot hit 0.1 seconds apart. isPause keeps Update idle
		/// throughout.
		/// </summary>
		private IEnumerator SkillAttack(float waitTime)
		{
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetSpModeCloseButton(false));
			isPause = true;
			SpecialSkillEffectView(skillEffectType, characterSlot.transform.position + new Vector3(0, 0, 2.0f), 1, 0.5f);
            
            // Built from baseScale.y so the magnitude stays positive whatever sign x had after the
            // last attack move; the negative x mirrors the character for the run.
            characterSlot.transform.localScale = new Vector3(-baseScale.y, baseScale.y, baseScale.z);
			
			characterSlot.SpecialGauge.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
			
			characterSlot.SpineAnimator.SetBool("Run", true);
        
            characterSlot.transform.DOMove(skillActionPos.position, 0.5f).SetEase(Ease.OutSine);
			enemyContainer.transform.DOLocalMove(new Vector3(4.0f, 0.0f, 0.0f), 0.5f).SetEase(Ease.OutSine);
			
			PlaySkillSound();
			
			yield return new WaitForSeconds(0.5f);
			
			characterSlot.transform.localScale = new Vector3(baseScale.y, baseScale.y, baseScale.z);
			
			characterSlot.SpecialGauge.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			characterSlot.SpineAnimator.SetBool("Run", false);
			Vector3 first = characterSlot.CenterPos.transform.position;


			// Moves the view so the character centre's x is mirrored across the origin.
			Vector3 second = new Vector3(-first.x, transform.position.y, transform.position.z);
			transform.DOMove(second, 0.2f).SetEase(Ease.OutSine);
			frontSpriteCamera.GetComponent<Camera>().DOFieldOfView(18f, 0.2f).SetEase(Ease.OutSine);
			
			characterSlot.SpineAnimator.Play("SkillAttack1", -1, 0);

			yield return new WaitForSeconds(0.2f);
			
			SpecialSkillEffectView(skillEffectType, characterSlot.transform.position + new Vector3(0, 0, 2.0f), 2, 3.0f);
			SpecialSkillEffectView(skillEffectType, characterSlot.transform.position - new Vector3(0, 0, 2.0f), 3, 2.0f);

			var homeLocalPos = transform.localPosition;
			var backUpLocalPos = new Vector3(-enemyContainer.transform.localPosition.x, transform.localPosition.y,transform.localPosition.z);
			
			// A factor of 0.8 moves 80 percent of the way toward the mirror of the enemy
			// container's x. With the container at 4 and home x at 0, the target is x -3.2.
			transform.DOLocalMove(Vector3.Lerp(homeLocalPos, backUpLocalPos, characterSpineSize), 1f).SetDelay(0.5f).SetEase(Ease.OutSine);
			frontSpriteCamera.GetComponent<Camera>().DOFieldOfView(30f, 1f).SetDelay(0.5f).SetEase(Ease.OutSine);
			
			yield return new WaitForSeconds(waitTime - 0.5f);
			
			frontSpriteCamera.GetComponent<Camera>().DOFieldOfView(22.000f, 1f).SetEase(Ease.OutSine);
			
			
			for(int i = 0; i < enemyInfo.Count(); ++i)
			{
				var targetEnemyObj = enemyInfo[i];
				
				// Every spot loses its collider so nothing can be dragged while the skill runs.
				targetEnemyObj.SphereColliderInfo.enabled = false;
				
				if(targetEnemyObj.EnemyViewInfo != null)
				{
					
					var spPoint = targetEnemyObj.SpPoint;
					
					var typeSize = targetEnemyObj.TypeSize;

					switch((SkillEffectType)skillEffectType)
					{
						case SkillEffectType.MAGIC:
						case SkillEffectType.ARROW:
						SpecialSkillEffectView(skillEffectType, targetEnemyObj.transform.position + new Vector3(0, 0, 2.0f), 4, 1f);
						SpecialSkillEffectView(skillEffectType, targetEnemyObj.transform.position - new Vector3(0, 0, 2.0f), 5, 2f);
						break;
						case SkillEffectType.MUSIC:
						case SkillEffectType.SWORD:
						case SkillEffectType.HAMMER:
						case SkillEffectType.GUN:
						case SkillEffectType.SPEAR:
						SpecialSkillEffectView(skillEffectType, targetEnemyObj.transform.position - new Vector3(0, 0, 0), 4, 2f);
						break;
					}
					var myMemberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
					// SP from the skill is scaled by specialUp and rounded up, then trimmed at the
					// cap like normal kills. Special points are not added here.
					if(myMemberModel.GvgSp + spValue < spValueMax)
					{
						spValue += (int)Mathf.Ceil(spPoint * specialUp);
						if(myMemberModel.GvgSp + spValue >= spValueMax)
						{
							spValue = spValueMax - myMemberModel.GvgSp;
							
							lastCheck = true;
							spModeCheck = false;
						}
						ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSpRecoveryModeGetSp(myMemberModel.GvgSp + spValue));
					}
					else
					{
						lastCheck = true;
						spModeCheck = false;
					}

					// The floating label always shows the full scaled amount, not the trimmed one.
					string numUp = "+" + (int)Mathf.Ceil(spPoint * specialUp) + "SP";
					playManager.SpRecoveryGetSp(targetEnemyObj.EnemyViewInfo.Selected, numUp, typeSize);

					yield return new WaitForSeconds(0.1f);

					// Reset runs after a short pause, so the label appears before the enemy is
					// cleared.
					targetEnemyObj.Reset();
				}
			}

			
			
			
			// Rebuilds the gauge balls destroyed when the gauge filled. checkSpecialPoint is 0
			// now, so all show empty.
			CreateGaugeBall();
			// Undoes the slide to x 4 applied at the start of the skill.
			enemyContainer.transform.localPosition = Vector3.zero;
			
			transform.DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.5f).SetEase(Ease.InQuad).SetDelay(0.3f)
				.OnComplete(() => 
				{
					ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetSpModeCloseButton(true));
				});
			 ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnCameraMoveSpRecovery());
			 
			 // Unpaused while the return tween is still running; the close button comes back only
			 // when that tween completes.
			 isPause = false;
		}



		/// <summary>
		/// Resets the field of view, then reports spValue through OnEndSpRecovery unless isEnd is
		/// true.
		/// </summary>
		public void SpModeEnd(bool isEnd = false)
		{
			Debug.LogWarning("SpModeEnd " + isEnd);
			ResetCamera();
			if(!isEnd)
			{
				ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnEndSpRecovery(spValue));	
			}
		}

		/// <summary>
		/// Calls SpModeEnd with its default, so every wave change also reports spValue. It then
		/// slides the background, spawns the next wave with 0.02-second spacing and runs the
		/// character back to the origin, and WaveMoveEnd clears characterMoveCheck on arrival.
		/// </summary>
		private IEnumerator WaveMoveStart(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
            SpModeEnd();
            
            backgroundGroup.SlideBackground(0.5f);
			
			StartCoroutineFromController(EnemyInstantiate(enemySpineNormalSize, 0.02f));
			
			characterSlot.transform.DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.InQuad)
				.OnComplete(() =>
				{
					WaveMoveEnd();
				});

			waveNumCheck++;
			
			characterSlot.transform.localScale = baseScale;
			
			characterSlot.SpecialGauge.transform.localScale = Vector3.one;
						
			characterSlot.SpineAnimator.SetBool("Run", true);
		}

		private void WaveMoveEnd()
		{
			characterMoveCheck = false;
			characterSlot.SpineAnimator.SetBool("Run", false);
		}


		/// <summary>
		/// Runs when an attack move tween completes. The local spValue is the enemy's points and
		/// this.spValue is the session total. Special points are added only while under the cap.
		/// Example: 35 plus 20 is 55, and Floor(55 / 20) = 2 balls lit.
		/// </summary>
		private void CharacterMoveEnd()
		{
			characterMoveCheck = false;
			var targetEnemyObj = targetEnemy.FirstOrDefault();
			if(targetEnemyObj == null)
			{
				return;
			}

			EffectView(battleResourceManager.OtherEnemyDeath, targetEnemyObj.EnemyViewInfo.Selected.transform.position, 0.7f, true);

			var spValue = targetEnemyObj.SpPoint;
			var specialValue = targetEnemyObj.SpecialPoint;
			var typeSize = targetEnemyObj.TypeSize;
			var myMemberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
			if(myMemberModel.GvgSp + this.spValue < spValueMax)
			{
								
				this.spValue += spValue;
				if(myMemberModel.GvgSp + this.spValue >= spValueMax)
				{
					this.spValue = spValueMax - myMemberModel.GvgSp;
					lastCheck = true;
					spModeCheck = false;
				}
				
				checkSpecialPoint += specialValue;
				CheckUseSpecialSkillPossible();
				
				GaugeBallFill((int)Mathf.Floor(checkSpecialPoint/20.0f));
				
				ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSpRecoveryModeGetSp(myMemberModel.GvgSp + this.spValue));
				ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetSpModeCloseButton(true));
			}
			else
			{
				lastCheck = true;
				spModeCheck = false;
			}

			// The label uses the enemy's own point value.
			string numUp = "+" + spValue + "SP";
			
			playManager.SpRecoveryGetSp(targetEnemyObj.EnemyViewInfo.Selected, numUp, typeSize);
			targetEnemyObj.Reset();
			// Removing the head lets the next Update start the move to the following target.
			targetEnemy.Remove(targetEnemyObj);
			
		}

		/// <summary>
		/// Clamps the gauge at specialPointMax and arms the special. ClearGaugeBall is attached to
		/// every ball's shrink tween; the first one to finish destroys all balls and empties the
		/// list.
		/// </summary>
		private void CheckUseSpecialSkillPossible()
		{
			if(checkSpecialPoint >= specialPointMax)
			{
				checkSpecialPoint = specialPointMax;
				specialSkill = true;
				
				SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeGuageMax);
				
				UnityEngine.Debug.Log("Skill ready OK!");
				
				for(int j = 0; j < gaugeBall.Count(); ++j)
				{
					foreach (Transform Cube in gaugeBall[j].transform) {
						Cube.transform.DOLocalMove(Vector3.zero, 0.5f);
						Cube.transform.DOScale(Vector3.zero, 0.5f)
							.OnComplete(() => 
							{
								ClearGaugeBall();
							});
					}
				}
				CanUseSpecialAttack();
			}
		}
		
		private void CanUseSpecialAttack()
		{
			characterSlot.EffAura.SetActive(true);
			characterSlot.transform.GetComponent<BoxCollider>().enabled = true;
		}

		/// <summary>
		/// Each ball starts at the character centre at 0.1 scale and flies to its anchor after a
		/// 1-second delay plus 0.1 seconds per index, so ball 2 starts at 1.2 seconds. Views are
		/// appended to gaugeBallViewList.
		/// </summary>
		private void CreateGaugeBall()
		{
			gaugeBall.For((elem, index) =>
			{
				var GaugeBall = Instantiate(gaugeBallPrefab, elem.position, Quaternion.identity);
				gaugeBallViewList.Add(GaugeBall.GetComponent<GvgBattleRecoverySPGaugeBallView>());
				GaugeBall.name = "GaugeBall";
				GaugeBall.transform.SetParent(elem.transform);
				GaugeBall.transform.localScale = Vector3.one * 0.1f;
				GaugeBall.transform.position = characterSlot.CenterPos.transform.position;
				GaugeBall.transform.DOScale(Vector3.one, 0.5f).SetDelay(index * 0.1f + 1.0f);
				GaugeBall.transform.DOLocalMove(Vector3.zero, 0.5f).SetDelay(index * 0.1f + 1.0f);
			});
			
			if(!specialSkill)
			{
				// With 45 points, two balls are lit.
				GaugeBallFill((int)Mathf.Floor(checkSpecialPoint/20.0f));
			}
		}
		
		/// <summary>
		/// Lights the first count balls and turns off the rest; a count above the list length
		/// lights them all.
		/// </summary>
		private void GaugeBallFill(int count)
		{
			gaugeBallViewList.Take(count).ForEach(x => 
			{
				x.GaugeFill.SetActive(true);
			});
			
			gaugeBallViewList.Skip(count).ForEach(x => 
			{
				x.GaugeFill.SetActive(false);
			});
		}
		
		private void ClearGaugeBall()
		{
			gaugeBallViewList.ForEach(x => 
			{
				Destroy(x.gameObject);
			});
			
			gaugeBallViewList.Clear();
		}
		
		/// <summary>
		/// Unlike SpecialSkillEffectView, this method only sets up an EffectDel that the prefab
		/// already has. withChild applies the same scale to each direct child.
		/// </summary>
		private void EffectView(GameObject effectType, Vector3 pos, float size, bool withChild)
		{
			var eff = effectManager.CreateFromPoolOrInstantiate(effectType);

			eff.transform.position = pos;
			eff.transform.rotation = Quaternion.identity;
			eff.transform.SetParent(transform);
			eff.transform.localScale = Vector3.one * size;

			var EDel = eff.GetComponent<EffectDel>();
			if (EDel != null)
			{
				EDel.SetPooling(effectManager);
			}
			
			if(withChild)
			{
				foreach (Transform cube in eff.transform) {
					cube.transform.localScale = Vector3.one * size;
				}
			}
		}

		/// <summary>
		/// Waits until the controller's callback reports wave info, which sets the counts through
		/// updateWaveData. It then places normal enemies and then rare ones, each at a random free
		/// spot. Rare ones get a 2.0 factor, a larger scale and the Fire colour.
		/// </summary>
		private IEnumerator EnemyInstantiate(float waitTime, float delay)
		{
			UnityEngine.Debug.Log("EnemyInstantiate".WithColor("yellow"));
			
			bool isGotInfo = false;
			getSpRecoveryWaveInfo(
				()=>{
						isGotInfo = true;
					}
			);
			
			yield return new WaitUntil(() => isGotInfo);

			viewPosionRandom.Clear();
			
			for(int i = 0; i < maxEnemyCount; i++)
			{
				viewPosionRandom.Add(i);
			}
			
			for(int i = 0; i < normalEnemyCount; i++)
			{
				var enemySetArrayNum = UnityEngine.Random.Range(0, viewPosionRandom.Count());
				var realPosNum = viewPosionRandom[enemySetArrayNum];
				var spot = enemyInfo[realPosNum];
				spot.SphereColliderInfo.enabled = true;

				var Enemy = Instantiate(enemySpine, spot.transform.position, Quaternion.identity);

				Enemy.name = "Enemy" + realPosNum;

				Enemy.transform.SetParent(spot.transform);

				Enemy.transform.localScale = Vector3.one * enemySpineNormalSize;

				var enemyView = Enemy.GetComponent<EnemyView>();
				spot.SetEnemy(enemyView, 1.0f, baseGetSpValue, baseGetSpecialPointValue);
				enemyView.EnemySpineEnemy.SetColorTypeForSp(BattleConfig.AttributeType.Void);
				enemyView.EnemySpineAnimator.SetInteger("idleType", UnityEngine.Random.Range(1, 4));
				enemyView.EnemyMeshRenderer.sortingOrder = 8;
				// Gives the enemy's animation events a back-reference to this view.
				enemyView.EnemyMecanimEvents.SpRecoveryController = gameObject.GetComponent<GvgRecoverySpPlayView>();

				enemyView.Line.material.shader = Shader.Find(enemyView.Line.material.shader.name);

				// Removing the used index keeps later draws from landing on the same spot.
				viewPosionRandom.RemoveAt(enemySetArrayNum);

				yield return new WaitForSeconds(delay);
			}

			if(rareEnemyCount > 0)
			{
				for(int i = 0; i < rareEnemyCount; i++)
				{
					var enemySetArrayNum = UnityEngine.Random.Range(0, viewPosionRandom.Count());
					var realPosNum = viewPosionRandom[enemySetArrayNum];
					var spot = enemyInfo[realPosNum];
					spot.SphereColliderInfo.enabled = true;
	
					var Enemy = Instantiate(enemySpine, spot.transform.position, Quaternion.identity);
	
					Enemy.name = "Enemy" + realPosNum;
	
					Enemy.transform.SetParent(spot.transform);
	
					Enemy.transform.localScale = Vector3.one * enemySpineRareSize;
	
					var enemyView = Enemy.GetComponent<EnemyView>();
					spot.SetEnemy(enemyView, 2.0f, baseGetSpValueRare, baseGetSpecialPointValue);
					enemyView.EnemySpineEnemy.SetColorTypeForSp(BattleConfig.AttributeType.Fire);
					enemyView.EnemySpineAnimator.SetInteger("idleType", UnityEngine.Random.Range(1, 4));
					enemyView.EnemyMeshRenderer.sortingOrder = 8;
					enemyView.EnemyMecanimEvents.SpRecoveryController = gameObject.GetComponent<GvgRecoverySpPlayView>();
	
					enemyView.Line.material.shader = Shader.Find(enemyView.Line.material.shader.name);
					
					viewPosionRandom.RemoveAt(enemySetArrayNum);

					yield return new WaitForSeconds(delay);
				}
			}

			//クリックフレーズ移動
			StartCoroutineFromController(MenuClickPossible(0.01f, true));
		}
		
		/// <summary>
		/// The point where input begins: it turns the button on and sets huntingCheck and
		/// spModeCheck together.
		/// </summary>
		private IEnumerator MenuClickPossible(float waitTime, bool isClickPossible)
		{
			yield return new WaitForSeconds(waitTime);
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnSetSpRecoveryButton(isClickPossible));	
			huntingCheck = isClickPossible;
			spModeCheck = true;
		}

		/// <summary>
		/// The effect goes to the controller through OnSetEffect before it is scaled to 0.5 and
		/// moved to createPos. An added EffectDel returns it to the pool after 1 second.
		/// </summary>
		public void EnemyAppearEffect(Vector3 createPos)
		{
			var eff = effectManager.CreateFromPoolOrInstantiate(enemyAppearEffect);

			eff.transform.position = Vector3.zero;
			eff.transform.rotation = Quaternion.identity;
			
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetEffect(eff));
			
			eff.transform.localScale = Vector3.one * 0.5f;
			eff.transform.position = createPos;

			eff.layer = LayerMask.NameToLayer("UpperFrontSprite");
			
			var EDel = eff.AddComponent<EffectDel>();
			EDel.selfcheck = true;
			
			EDel.timerForDelLim = 1.0f;
			
			EDel.SetPooling(effectManager);
		}
		
		/// <summary>
		/// Only deactivates spots; enemies stay attached, so the next OpenSpRecovery reactivates
		/// them instead of spawning a new wave.
		/// </summary>
		public void ClearEnemy()
		{
			waveNumCheck = 1;
			huntingCheck = false;
			
			enemyInfo.ForEach(x => 
			{
				x.gameObject.SetActive(false);
			});
		}

		/// <summary>
		/// Next attack animation number, 1 to 3; AttackMotionPlay wraps it.
		/// </summary>
		private int attackType = 1;

		/// <summary>
		/// Spawns at characterSlot's Tamasi point. After 0.5 seconds it flies to the centre of
		/// playerCharacter (the character passed to Init) while shrinking and rotating.
		/// createdTamasi holds only the most recent one.
		/// </summary>
		public void CreateMoveTamasi()
		{
			var Tamasi = Instantiate(playerTamasi, characterSlot.Tamasi.transform.position, Quaternion.identity);
			
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetEffect(Tamasi));
			
			Tamasi.transform.localScale = Vector3.one * 0.5f;
			
			Tamasi.name = "Tamasi";
			
			createdTamasi = Tamasi;
			
			StartCoroutineFromController(TamasiMovingStart(0.5f));
		}
		
		private IEnumerator TamasiMovingStart(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
			// Stops if the object was destroyed during the wait.
			if(createdTamasi == null)
			{
				yield break;
			}
			createdTamasi.transform.DOScale(Vector3.one * 0.2f, 0.5f).SetEase(Ease.InQuad).OnComplete(() =>
			{
				TamasiDestroy();
			});
			createdTamasi.transform.DOMove(playerCharacter.CenterPos.transform.position, 0.5f).SetEase(Ease.InQuad);
			createdTamasi.transform.DORotate(new Vector3(0,0,270), 0.5f).SetEase(Ease.InQuad);
			
		}

		/// <summary>
		/// Spawns the weapon-change effect at the target character's centre, then destroys the
		/// moving object.
		/// </summary>
		private void TamasiDestroy()
		{
			var effect = Instantiate(battleResourceManager.WeaponChangeEffect, Vector3.zero, Quaternion.identity);
			
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetEffect(effect));
			
			effect.transform.localScale = Vector3.one;
			effect.transform.position = playerCharacter.CenterPos.transform.position;
			
			Destroy(createdTamasi);
		}

		/// <summary>
		/// The controller receives the callback and is expected to invoke it once the wave data has
		/// been applied.
		/// </summary>
		private void getSpRecoveryWaveInfo(Action callback)
		{
			ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => controller.OnGetSpRecoveryWaveInfo(callback));
		}
		
		/// <summary>
		/// Takes the bonus rate as a percent; 150 becomes a specialUp of 1.5.
		/// </summary>
		public void updateWaveData(GvgBattleSpRecoveryWaveData data)
		{
			UnityEngine.Debug.Log(data);
			normalEnemyCount = data.normalEnemyCount;
			rareEnemyCount = data.rareEnemyCount;
			baseGetSpValue = data.normalEnemySpRecoveryValue;
			baseGetSpValueRare = data.rareEnemySpRecoveryValue;
			baseGetSpecialPointValue = data.specialAttackAdditionValue;
			specialUp = data.specialAttackBonusRate * 0.01f;
		}
		
		private void PlayTargetSound(int targetEnemyCount)
		{
			switch(targetEnemyCount)
			{
				case 1:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeTarget01);
					break;
				case 2:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeTarget02);
					break;
				case 3:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeTarget03);
					break;
				case 4:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeTarget04);
					break;
				case 5:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeTarget05);
					break;
				case 6:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeTarget06);
					break;
				case 7:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeTarget07);
					break;
				case 8:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeTarget08);
					break;
			}
		}
		
		/// <summary>
		/// The sound numbering does not follow the enum order: GUN uses SeSpecial07, ARROW uses 05
		/// and SPEAR uses 06.
		/// </summary>
		private void PlaySkillSound()
		{
			switch((SkillEffectType)skillEffectType)
			{
				case SkillEffectType.MUSIC:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeSpecial01);
					break;
				case SkillEffectType.MAGIC:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeSpecial02);
					break;
				case SkillEffectType.SWORD:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeSpecial03);
					break;
				case SkillEffectType.HAMMER:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeSpecial04);
					break;
				case SkillEffectType.GUN:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeSpecial07);
					break;
				case SkillEffectType.ARROW:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeSpecial05);
					break;
				case SkillEffectType.SPEAR:
					SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeSpecial06);
					break;
			}
		}
		
		/// <summary>
		/// Groups weapon types into the seven effect sets; an unknown type logs an error and falls
		/// back to MUSIC.
		/// </summary>
		private void SetSkillEffectType(WeaponType weaponType)
		{
			switch(weaponType)
			{
				case WeaponType.WHI://フルート
				case WeaponType.HAR://ハープorコントラバス
				case WeaponType.VIO://バイオリン
					skillEffectType = Convert.ToInt32(SkillEffectType.MUSIC);
					break;
				case WeaponType.BOK://魔導書
				case WeaponType.MUG://魔杖
				case WeaponType.CAN://カンテラ
					skillEffectType = Convert.ToInt32(SkillEffectType.MAGIC);
					break;
				case WeaponType.SWD://剣
				case WeaponType.KAT://刀
				case WeaponType.DAG://短剣
				case WeaponType.LAR://ランス
					skillEffectType = Convert.ToInt32(SkillEffectType.SWORD);
					break;
				case WeaponType.HAM://ハンマー
				case WeaponType.CLU://棍棒
				case WeaponType.AXE://斧
					skillEffectType = Convert.ToInt32(SkillEffectType.HAMMER);
					break;
				case WeaponType.GUN://銃
				case WeaponType.RIF://ライフル
					skillEffectType = Convert.ToInt32(SkillEffectType.GUN);
					break;
				case WeaponType.BOG://弓
				case WeaponType.BOW://ボウガン
					skillEffectType = Convert.ToInt32(SkillEffectType.ARROW);
					break;
				case WeaponType.SPE://槍
				case WeaponType.HAL://ハルバード
				case WeaponType.SIC://大鎌
					skillEffectType = Convert.ToInt32(SkillEffectType.SPEAR);
					break;
				default:
					Debug.LogError("WeaponType NotFound");
					skillEffectType = Convert.ToInt32(SkillEffectType.MUSIC);
					break;
			}
		}
		
		/// <summary>
		/// 22 is also the field of view SkillAttack returns to at its end.
		/// </summary>
		private void ResetCamera()
		{
			frontSpriteCamera.GetComponent<Camera>().fieldOfView = 22.0f;
		}

		/// <summary>
		/// Coroutines are handed to BaseController through ICoroutineEventHandler instead of this
		/// component's StartCoroutine.
		/// </summary>
		private void StartCoroutineFromController(IEnumerator coroutine)
		{
            ExecuteEvents.Execute<ICoroutineEventHandler>(BaseController.Instance.gameObject, null, (controller, edata)=>controller.OnStartCoroutineFromController (coroutine));
		}

		/// <summary>
		/// Replaces the prefab used for enemies spawned afterwards; enemies already placed are
		/// unchanged.
		/// </summary>
		public void SetSpRecoverEnemySpine(GameObject spine)
		{
			enemySpine = spine;
		}
    }
}
