/*
 * Stages the quest battle scene. It spawns player-side (Lhs) and enemy-side (Rhs) character views,
 * keeps one QuestStageCharacterData record per spawned character, and plays the camera zooms,
 * shakes, effects and UI events that battle responses call for. Awake hands this instance to the
 * controller through ExecuteEvents. Start records the resting camera positions that the shake and
 * zoom tweens return to. StartStageInit builds both sides, waits for the avatar loads and an
 * external load check, then plays the intro zoom. OnWaveChange removes the enemies, spawns the
 * next wave and slides the background. Three zoom flags stop overlapping camera moves and are
 * cleared together when a zoom tween finishes returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SPFX;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Manager.Sound;
using Aries.Common;
using DG.Tweening;
using Alice.AssetBundle.Background;
using Alice.Config.Battle;
using Alice.Config.QuestBattle;
using Alice.Controller.Common;
using Alice.Data.QuestBattle;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.BattleCommon;
using Alice.Manager.Common;
using Alice.Manager.GvgBattle;
using Alice.Manager.Se;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Chat;
using Alice.Model.QuestBattle;
using Alice.Model.QuestOutBattle;
using Alice.Model.Skill;
using Alice.Model.User;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Quest;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.Manager.QuestBattle
{
	public class QuestBattlePlayManager : MonoBehaviour
	{
		/// <summary>
		/// Uniform local scale applied to each player-side Spine instance in LhsMemberInit.
		/// </summary>
		private const float characterSpineSize = 0.65f;
		/// <summary>
		/// Some of these values are also used outside timing: showRecoveryDelay sets the join
		/// effect's scale, and showBuffDuration is the local Y lift given to the main character's
		/// buff anchor.
		/// </summary>
		private const float showDamageDuration = 0.4f;
		private const float showRecoveryDuration = 0.6f;
		private const float showBuffDuration = 0.3f;
		private const float showDamageDelay = 0.6f;
		private const float showRecoveryDelay = 0.8f;
		private const float showBuffDelay = 1.0f;
		private const float showDamageDomoveYposition = 60f;
		private const float showRecoveryDomoveYposition = 30f;
		private const float showBuffDomoveYposition = 30f;

		/// <summary>
		/// Used by ZoomEnd as the time the camera takes to move and widen back to rest.
		/// </summary>
		private const float doPunchScaleDuration = 0.2f;
		private const int doPunchScaleVibrate = 3;
		private const int doPunchScaleElasticy = 1;

		[SerializeField]
		private BattleResourceManager	battleResourceManager;

		[SerializeField]
		private GameObject				enemyPositionSlot;
		[SerializeField]
		private Transform               ownSpineContainer;
		[SerializeField]
		private Transform               enemySpineContainer;
		[SerializeField]
		private GameObject              characterSpine;		// スパインプレハブ

		[SerializeField]
		private Camera					frontSpriteCamera;
		[SerializeField]
		private Camera					backSpriteCamera;
		public bool						ChangeBackgroundRandom;

		[SerializeField]
		private GameObject              characterPositionSlot;	// キャラスパインの親オブジェクト
		[SerializeField]
		private Transform				cameraGroup;

		[SerializeField]
		private Transform				backSpriteRoot;			// 背景スプライト
		[SerializeField]
		private Transform				sceneEffectRoot;	// シーン中のエフェクトのルート
		[SerializeField]
		private Transform				frontSpriteRoot;		// キャラクター等スプライト
		[SerializeField]
		private Transform				summonContainer;

		[SerializeField]
		private BattleBackgroundSpriteView		backgroundGroup;
		[SerializeField]
		private CharacterPositionMap			unitPositionMap;

		[SerializeField]
		private Sprite[]				baseBakgroundImage;
		[SerializeField]
		private SpriteRenderer[]		backgroundSprite;
		[SerializeField]
		private GameObject				particleGroup;

		/// <summary>
		/// Set by the own player's card-skill zoom and by the intro zoom in StartStageCameraInit.
		/// While this flag or zoomBossActCheck is set, OnUserActImplement skips all camera and
		/// skill-name presentation.
		/// </summary>
		private bool					zoomPlayerActCheck		= false;
		/// <summary>
		/// Set by the boss skill zoom in OnUserActImplement.
		/// </summary>
		private bool					zoomBossActCheck		= false;
		/// <summary>
		/// Guards the boss appear, boss change and boss death zooms; each of them returns early
		/// while it is set. CameraZoomingEnd clears all three flags at once, whichever zoom set
		/// them.
		/// </summary>
		private bool					zoomBossGeneralCheck	= false;
		/// <summary>
		/// Holds one record per spawned character on either side, looked up by userId, memberRank,
		/// side flags or status view. ClearEnemyObject removes the enemy records, while
		/// ShowJoinRoomMember rewrites own-side records in place.
		/// </summary>
		private List<QuestStageCharacterData>		stageCharacterDataList = new List<QuestStageCharacterData>();

		/// <summary>
		/// shake is the remaining shake time. Update lowers it by deltaTime * decreaseFactor each
		/// frame, so a term of 1 with a factor of 2 lasts about 0.5 seconds. shakeAmount is the
		/// jitter radius.
		/// </summary>
		public	float	shakeAmount = 0.5f;
		public	float	shake;
		public	float	decreaseFactor = 2f;
		/// <summary>
		/// Captured in Start. Shake snaps the cameras back to these positions, and every zoom
		/// tweens cameraGroup back to cameraGroupOrignalPos.
		/// </summary>
		private Vector3 originalPosCameraFront;
		private Vector3 originalPosCameraBackground;
		private Vector3 cameraGroupOrignalPos;

		/// <summary>
		/// Root slot of the member for which IsOwn() is true, set in LhsMemberInit and read by
		/// ViewCharacterCoolTimeGauge.
		/// </summary>
		private GameObject myCharacter;		//お気に入りキャラ

		/// <summary>
		/// Rebuilt for each action group. An entry is null when a receiver has no record in
		/// stageCharacterDataList, because it comes from FirstOrDefault.
		/// </summary>
		private List<QuestStageCharacterData> stageCharacterTargetList = new List<QuestStageCharacterData>();

		private IQuestBattleSoundConfig soundConfig;
		/// <summary>
		/// BossAppearZoomUp waits until this is true. EnemyZoomUpStartFlag sets it, and StageInit
		/// clears it on a wave move.
		/// </summary>
		private bool enemyAppearCheck = false;

		/// <summary>
		/// True while SummonStartAffect is running, so OnArtAct ignores further art data until the
		/// effect finishes.
		/// </summary>
		private bool artViewCheck = false;
		/// <summary>
		/// Toggles on every buff popup so consecutive popups alternate between buffPos and
		/// buffPos2. ActionValueTargetObject and ViewCharacterActionValue share this toggle.
		/// </summary>
		private bool buffType;

		void Awake()
		{
			// Passes this manager to the IQuestBattlePlayEventHandler on BaseController's object.
			// This runs in Awake, before Start has captured the camera positions.
			ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
				{
					// インスタンスを渡す
					controller.OnSendInstance(this);
				});

		}

		void Start ()
		{
			// Resting positions used by shake recovery and by every zoom return.
			this.originalPosCameraFront 			= this.frontSpriteCamera.transform.localPosition;
			this.originalPosCameraBackground 		= this.backSpriteCamera.transform.localPosition;
			this.cameraGroupOrignalPos				= this.cameraGroup.position;

			// Resolved here, so any sound call made before Start runs would find it unset.
			soundConfig = DefaultContainer.Resolve<IQuestBattleSoundConfig>();
		}

		public	void Init ()
		{
			SetupBackground();
		}

		public void PreloadEffect()
		{
			// Instantiates each special-attack effect once, calls Load on it, and leaves the
			// instance inactive. This class keeps no reference to these instances.
			foreach (var t in this.battleResourceManager.SpecialAttckEffect)
			{
				GameObject go	= Instantiate(t, Vector3.zero, Quaternion.identity);
				SPFXInstance spfx = go.GetComponent<SPFXInstance>();
				spfx.Load();
				go.SetActive(false);
			}
		}

		public	void SetupBackground()
		{
			// The stage master for the current quest stage supplies the texture name and particle
			// types. The texture is applied to every background sprite when the loader's callback
			// fires.
			QuestStageMstModel questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(AriesSingleton<QuestBattleDataManager>.Instance.QuestBattle.questStageMstId);
			StartCoroutine(AriesSingleton<BackgroundAssetLoader>.Instance.LoadQuestBackgroundTexture(questStageMstModel.BackgroundImageResourceName, res =>
				{
					foreach (var sp in backgroundSprite)
					{
						sp.sprite = res;
					}
					GameObject groundParticle = null;
					GameObject backgroundParticle = null;
					// Particle types are 1-based and 0 means none. For example, type 2 with a list
					// of Count 2 passes the check and uses index 1. Each entry's List holds the
					// ground prefab at [0] and the background prefab at [1], and a null slot is
					// skipped.
					if (this.battleResourceManager.BackgroundGroundParticle.Count >= questStageMstModel.BackgroundGroundParticleType && questStageMstModel.BackgroundGroundParticleType > 0)
					{
						if (this.battleResourceManager.BackgroundGroundParticle[questStageMstModel.BackgroundGroundParticleType - 1].List[0] != null)
						{
							groundParticle = GameObject.Instantiate(this.battleResourceManager.BackgroundGroundParticle[questStageMstModel.BackgroundGroundParticleType - 1].List[0]);
							groundParticle.transform.SetParent(this.particleGroup.transform);
						}
						if (this.battleResourceManager.BackgroundGroundParticle[questStageMstModel.BackgroundGroundParticleType - 1].List[1] != null)
						{
							backgroundParticle = GameObject.Instantiate(this.battleResourceManager.BackgroundGroundParticle[questStageMstModel.BackgroundGroundParticleType - 1].List[1]);
							backgroundParticle.transform.SetParent(this.particleGroup.transform);
						}
					}
					// パーティクル
					this.backgroundGroup.Init(groundParticle, backgroundParticle);

					// Same 1-based lookup as above. This particle is only parented to
					// particleGroup and is not passed to backgroundGroup.
					if (this.battleResourceManager.BackgroundParticleB.Length >= questStageMstModel.BackgroundParticleTypeB && questStageMstModel.BackgroundParticleTypeB > 0)
					{
						var particleObj = GameObject.Instantiate(this.battleResourceManager.BackgroundParticleB[questStageMstModel.BackgroundParticleTypeB - 1]);
						particleObj.transform.SetParent(this.particleGroup.transform);
					}
				}
			));
		}

		void Update()
		{
			// One-shot switch for rebuilding the background. It is reset before the call, so each
			// set causes exactly one SetupBackground.
			if (this.ChangeBackgroundRandom)
			{
				this.ChangeBackgroundRandom = false;
				SetupBackground();
			}
			// Each frame, both cameras are jittered inside a sphere of radius shakeAmount around
			// their resting positions. Once the timer drops below zero they snap back. For
			// example, a term of 0.5 with decreaseFactor 2 shakes for about 0.25 seconds.
			if (shake > 0)
			{
				frontSpriteCamera.transform.localPosition 		= originalPosCameraFront + UnityEngine.Random.insideUnitSphere * shakeAmount;
				backSpriteCamera.transform.localPosition 		= originalPosCameraBackground + UnityEngine.Random.insideUnitSphere * shakeAmount;
				shake -= Time.deltaTime * decreaseFactor;

				if (shake < 0)
				{
					shake 									= 0.0f;
					frontSpriteCamera.transform.localPosition 	= originalPosCameraFront;
					backSpriteCamera.transform.localPosition 	= originalPosCameraBackground;
				}
			}
		}

		/// <summary>
		/// Overwrites the remaining time instead of adding to it, so a new call replaces any shake
		/// still running.
		/// </summary>
		public	void ScreenCameraShakeWithTime(float term)
		{
			shake = term;
		}

        /// <summary>
        /// Uses the front sprite camera, which renders the characters, so touch rays hit the
        /// character colliders.
        /// </summary>
        public Ray TouchPositionRay(Vector3 position)
        {
            return frontSpriteCamera.ScreenPointToRay(position);
        }

        public Vector3 FrontspriteWorldToScreen(Vector3 pos)
        {
            return frontSpriteCamera.WorldToScreenPoint(pos);
        }

		/// <summary>
		/// Returns at once on an empty influence, without invoking callbackUi. Otherwise the
		/// influences are grouped by questHistoryId, one group per action, and each group goes to
		/// OnUserActImplement in turn. callbackUi runs after that.
		/// </summary>
		public IEnumerator OnUserAct(QuestBattleUserActRes data, Action callbackUi = null)
        {
            if (data.influence.Length == 0)
            {
                yield break;
            }
            //行動回数分回す
            var informationsList = data.influence.GroupBy(r =>
                {
                    return r.questHistoryId;
                });

            yield return informationsList.Where(x => x != null && x.Count() > 0)
                .ForEach(x =>
                {
                    this.OnUserActImplement(x);
                    return null;
                });

            if (callbackUi != null)
            {
                callbackUi();
            }
        }

		/// <summary>
		/// The first entry supplies the actor id, card id and skill id for the whole group, so all
		/// entries with one questHistoryId are treated as one action.
		/// </summary>
		private void OnUserActImplement(IEnumerable<QuestBattleUserActInfluenceData> informations)
		{
			// アクション実行側のキャラのidを取得しておく
			var first = informations.FirstOrDefault();
			var actionUserId = first.actionUserId;

			// 死亡やリタイヤしていたらリアクションを表示しない
			var membercount = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Lhs).Count(x => x.UserId == actionUserId && x.IsRetire);
			if (membercount > 0)
			{
				return;
			}

			// アクション実行するキャラクター及びターゲットキャラクターの情報収集
			var stagecharacterData = this.stageCharacterDataList.FirstOrDefault(x => x.userId == actionUserId);
			if (stagecharacterData == null)
			{
				return;
			}
			var actionUserCharacterAction = stagecharacterData.characterAction;

			// 受け手の処理
			this.stageCharacterTargetList = informations.Select(x => x.receivedUserId).Distinct().Select(x => this.stageCharacterDataList.FirstOrDefault(y => y.userId == x)).ToList();

			// The action animation runs before the zoom check below, so a zoom in progress
			// suppresses only the camera move and the skill-name UI, not the action itself.
			actionUserCharacterAction.ActionCheck(informations, stagecharacterData, stageCharacterTargetList);

			// カメラZOOMアクション中は処理を飛ばす
			if (this.zoomPlayerActCheck || zoomBossActCheck)
			{
				return;
			}
			// A positive cardMstId marks a card skill. Only the local player's own card skills get
			// the zoom and the name display.
			if (first.cardMstId > 0)
			{
				// カードスキルが発動された場合
				var questmemberModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();

				// 対象が自分でない場合は抜ける
				if (actionUserId != questmemberModel.UserId)
				{
					return;
				}

				// アクション実行キャラをアップ
				if (BattleConfig.QuestCameraZoom)
				{
					this.zoomPlayerActCheck=true;
					Vector3 attackerPos=actionUserCharacterAction.AttackerPos.transform.position;
					Vector3 playerActPos=new Vector3(attackerPos.x, attackerPos.y, this.cameraGroupOrignalPos.z);
					this.cameraGroup.DOMove(playerActPos, showBuffDuration)
						.SetEase(Ease.OutSine)
						.OnComplete(() =>
						{
							// 規定時間後ゲームを戻す
							this.ZoomEnd(1f);
						});
					foreach (Transform child in this.cameraGroup.transform)
					{
						child.GetComponent<Camera>().DOFieldOfView(18f, showBuffDuration).SetEase(Ease.OutSine);
					}
				}

				QuestBattleUserActInfluenceData infomation = first;
				// The card master gives questSkillMstId, which resolves the skill whose name is
				// shown along with the card rarity.
				CardMstModel cardMstRecord = AriesSingleton<CardMstModelRepository>.Instance.GetByCardMstId(infomation.cardMstId);
				var cardMst = cardMstRecord.cardMstRecord;
				var skillModel=AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(cardMst.questSkillMstId);
				ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
					{
						controller.OnSkillNameView(true, cardMst.rarity, skillModel.Name);
					});
			}
			else if (actionUserCharacterAction.isBoss)
			{
				// A boss skill with an empty name logs a warning and skips the zoom.
				// zoomBossActCheck is set only after this check.
				var skillModel=AriesSingleton<SkillMstModelRepository>.Instance.GetBySkillId(first.skillMstId);
				if (string.IsNullOrEmpty(skillModel.Name))
				{
					Debug.LogWarning("empty skill name");
					return;
				}
				this.zoomBossActCheck=true;
				{
					ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
						{
							controller.OnSkillNameView(false, 0, skillModel.Name);
						});
				}
				Vector3 attackerPos=actionUserCharacterAction.AttackerPos.transform.position;
				// Halving x and y puts the camera halfway between the world origin and the boss;
				// for example, a boss at (4, 2) gives (2, 1). The FOV of 20 is wider than the
				// player zoom, and the return starts after 0.6 seconds.
				Vector3 oPos=new Vector3(attackerPos.x*0.5f, attackerPos.y*0.5f, this.cameraGroupOrignalPos.z);
				this.cameraGroup.DOMove(oPos, showBuffDuration)
					.SetEase(Ease.OutSine)
					.OnComplete(() =>
					{
						ZoomEnd(0.6f);
					});
				foreach (Transform child in this.cameraGroup.transform)
				{
					child.GetComponent<Camera>().DOFieldOfView(20f, showBuffDuration).SetEase(Ease.OutSine);
				}
			}
		}

		// 参加者が増えたとき
		public IEnumerator ShowJoinRoomMember(int newMemberUserId)
		{
			// The new member does not get a new slot. The existing own-side record with the same
			// memberRank is reused, and if there is none a warning is logged and the coroutine
			// stops.
			yield return new WaitForSeconds(0.1f);

			// 新規appearのキャラクター
			var newMember = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserIdAndSide(newMemberUserId, SideType.Lhs);
			var changeUserQuestStageCharacterData = this.stageCharacterDataList.FirstOrDefault(x => x.memberRank == newMember.MemberRank && x.characterAction.isOwn);

			if (changeUserQuestStageCharacterData == null)
			{
				Debug.LogWarning("null member information");
				yield break;
			}
			else
			{
				Debug.LogWarning(newMember.Dump());
			}

			// 入場登場エフェクト生成
			var trans=Instantiate(this.battleResourceManager.JoinMemberAppearEffect);
			trans.transform.SetParent(this.ownSpineContainer.transform);
			trans.transform.localScale		=Vector3.one*showRecoveryDelay;
			trans.transform.localRotation	=Quaternion.Euler(0f, 180f, 0f);
			trans.transform.localPosition	=changeUserQuestStageCharacterData.characterAction.transform.localPosition;
			trans.layer						=LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
			var eff							= trans.AddComponent<EffectDel>();
			eff.selfcheck					= true;
			eff.timerForDelLim				= 3f;
			yield return new WaitForSeconds(1f);
			// NOTE: replace
			{
				// マスタデータ入れ替え
				changeUserQuestStageCharacterData.userId=newMember.UserId;
				var changeMemberActionView=changeUserQuestStageCharacterData.characterAction;
				changeMemberActionView.SetOwnerInfomation(newMember);

				// バーのオーナー情報替え
				var statusBarNum = 0;
				// Index of the reused record within stageCharacterDataList, using the same
				// predicate as the slot lookup. The UI treats this index as the status bar number,
				// and it stays 0 if nothing matches.
				for (int i = 0;i < this.stageCharacterDataList.Count(); i++)
				{
					if (this.stageCharacterDataList[i].memberRank == newMember.MemberRank
						&& this.stageCharacterDataList[i].characterAction.isOwn)
					{
						statusBarNum = i;
						break;
					}
				}
				CharacterModel characterModel;
				// A member without a positive character master id falls back to character master
				// id 1.
				if (newMember.CharacterMstId > 0)
				{
					characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(newMember.CharacterMstId);
				}
				else
				{
					characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(1);
				}

				// avatar変更
				var cardModel=AriesSingleton<CardModelRepository>.Instance.GetCardModel(newMember.CardMstId);
				changeUserQuestStageCharacterData.characterAction.spineAvatar.ReInitialize(characterModel, cardModel, null);
				changeUserQuestStageCharacterData.characterAction.spineMecanimEvents.characterUseType=SpineMecanimEvents.GameType.Quest;

				// MEMO:ステータス表示更新
				ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
					{
						controller.OnInitCharacterStatus(statusBarNum, newMember.UserId, changeUserQuestStageCharacterData.characterAction, SideType.Lhs);
					});

				this.JoinMemberNameInit(changeUserQuestStageCharacterData.characterAction.CenterPos, newMember.Name);
				// Appear is held for 1.5 seconds in total. ReCreateBoneFollow is called 0.5
				// seconds in, after the animation has started.
				changeMemberActionView.animator.SetBool("Appear", true);
				yield return new WaitForSeconds(0.5f);
				changeMemberActionView.ReCreateBoneFollow();
				yield return new WaitForSeconds(1f);
				changeMemberActionView.animator.SetBool("Appear", false);
			}
		}

		private void JoinMemberNameInit(GameObject target, string name)
		{
			// Forwards the name and the anchor object to the play event handler, which displays
			// the joining member's name.
			ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
				(controller, data) => controller.OnViewJoinMemberName(target, name));
		}

		/// <summary>
		/// Waveが変わり新しいユニットを出すとき
		/// </summary>
		/// <param name="callback">Callback.</param>
		public IEnumerator OnWaveChange(Action callback = null)
		{
			// The enemy records are removed first, so the list holds only the player side before
			// the new wave is added. RhsMemberInit runs with startSize 0, so the new enemies stay
			// invisible until NormalEnemyAppear scales them up at the end of the dash.
			this.ClearEnemyObject();

			var isInitEnemy = false;
			// isWaveMove
			{
				// NOTE: addEnemy
				this.StartCoroutine(this.RhsMemberInit(true, 0f, () =>
					{
						isInitEnemy = true;
					}));
			}
			// RhsMemberInit sets this flag through its callback once every alive enemy has been
			// created.
			yield return new WaitUntil(() => isInitEnemy);

			var isStageInitFinish=false;
			// NOTE: 更新
			{
				this.StartCoroutine(this.StageInit(true, () =>
					{
						isStageInitFinish = true;
					}));
			}
			yield return new WaitUntil(() => isStageInitFinish);

			// Short pause before notifying the caller.
			yield return new WaitForSeconds(0.1f);

			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// 戦闘が始まった時の初期化
		/// </summary>
		/// <returns>The stage init.</returns>
		/// <param name="userModel">User model.</param>
		/// <param name="loadEndFunc">Load end func.</param>
		public IEnumerator StartStageInit(UserModel userModel, Func<bool> loadEndFunc)
		{
			// Gives the handler a delegate that converts a world object to a front-camera screen
			// point.
			ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
				{
					controller.OnSetTargetPositionAtFrontCameraDelegate(this.GetTargetPositionAtFrontCamera);
				});

			var isAvatarLoaded = false;
			// LhsMemberInit returns once the slots are built. The avatar loads run on afterwards
			// and only signal isAvatarLoaded when the chain finishes.
			yield return this.StartCoroutine(this.LhsMemberInit(() =>
				{
					isAvatarLoaded = true;
				}));
			// NOTE: 出現時はスケールないので、指定しない
			yield return this.StartCoroutine(this.RhsMemberInit(false, 0f));
			// 敵やボスプレイヤーが出現するSE
			RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(this.soundConfig.SeEnemyAppear);

			// WaveBar対応により、毎Wave表示に変更
			{
				// NOTE: addEnemy時
				var isRequireEnemyAppear=true;
				if (isRequireEnemyAppear)
				{
					this.NormalEnemyAppear();
				}
			}
			// 全キャラモデルの読み込みの完了待ち
			yield return new WaitUntil(() => isAvatarLoaded && loadEndFunc());
			// enemyも初期化する必要があるためこの位置
			this.StartStageCameraInit(1f);
			var isFinishStageInit = false;
			{
				// MEMO: startQuestで呼ばれる
				StartCoroutine(this.StageInit(false, () =>
					{
						isFinishStageInit = true;
					}));
			}
			yield return new WaitUntil(() => isFinishStageInit);
		}

		/// <summary>
		/// Sets zoomPlayerActCheck so that action zooms stay suppressed during the intro. The
		/// camera snaps to the own character at FOV 12, holds for stayZoomTime, and then eases back
		/// over 0.6 seconds, after which the flags are cleared.
		/// </summary>
		private void StartStageCameraInit(float stayZoomTime)
		{
			this.zoomPlayerActCheck = true;
			var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();

			var stageCharacterData = this.stageCharacterDataList.Find(x => x.userId == ownModel.UserId);
			//プレイヤー
			Vector3 characterPos=stageCharacterData.characterAction.transform.position;
			// x comes from the character's root and y from its center anchor, so the framing is
			// centered on the body rather than the feet.
			Vector3 playerPos=new Vector3(characterPos.x, stageCharacterData.characterAction.centerPos.position.y, this.cameraGroupOrignalPos.z);
			this.cameraGroup.transform.position=playerPos;
			foreach (Transform child in this.cameraGroup.transform)
			{
				child.GetComponent<Camera>().fieldOfView=12f;
			}
			StartStageZoomEnd(stayZoomTime, 0.6f);
			RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Tips);

			//プレイヤー出現SE
			SeManager.PlayQuestPlayerAppearSe();

			// ジャンプメッセージ初期化
			if (ownModel.MemberRank > 1)
			{
				ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
					{
						controller.OnViewJoinMemberCheck(stageCharacterData.characterAction.buffPos2);
					});
			}

			{
				// メインキャラクタアピールエフェクト
				var effectDark=Instantiate(battleResourceManager.AttackChargeEffect[0], Vector3.zero, Quaternion.identity);
				ScreenAroundDarkEffect(effectDark, stageCharacterData.characterAction.transform.position);

				// 味方入場エフェクト
				var trans=Instantiate(battleResourceManager.TransportCharacterEffect);
				trans.transform.SetParent(this.battleResourceManager.playSceneEffectSlot.transform);
				trans.transform.position	=stageCharacterData.characterAction.transform.position;
				trans.transform.localScale	=Vector3.one;
			}

		}

		/// <summary>
		/// SetUpdate(true) makes these tweens run on unscaled time, so the return still completes
		/// when Time.timeScale is changed. The resting FOV is 22.
		/// </summary>
		private void StartStageZoomEnd(float delay, float movingTime)
		{
			//プレイヤー-カメラ位置復帰
			this.cameraGroup.DOMove(this.cameraGroupOrignalPos, movingTime)
				.SetEase(Ease.InQuad)
				.SetDelay(delay)
				.OnComplete(() =>
				{
					// 規定時間後ゲームを戻す
					this.CameraZoomingEnd();
				})
				.SetUpdate(true);
			foreach (Transform child in this.cameraGroup.transform)
			{
				child.GetComponent<Camera>().DOFieldOfView(22f, movingTime).SetDelay(delay).SetEase(Ease.InQuad).SetUpdate(true);
			}
		}

		/// <summary>
		/// Each Lhs member gets a slot at SpineCharacterPositionMap[NormalFront][MemberRank - 1],
		/// so ranks are 1-based. Under the slot goes a Spine child scaled to 0.65, with RoleType 1
		/// and the FrontSprite sorting layer.
		/// </summary>
		private IEnumerator LhsMemberInit(Action callback)
		{
			Debug.Log("LhsMemberInit start".WithColor("yellow"));
			var ownUnitModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Lhs);

			yield return ownUnitModel.ForEach(x =>
				{
					var temppos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalFront][x.MemberRank - 1].position;
					var tempCharacterModel = Instantiate(this.characterPositionSlot, temppos, Quaternion.identity);
					tempCharacterModel.name=("Own" + x.MemberRank.ToString());
					var characterData	=tempCharacterModel.GetComponent<QuestCharacterActionView>();
					tempCharacterModel.transform.SetParent(this.ownSpineContainer);
					tempCharacterModel.transform.localScale=Vector3.one;
					characterData.SetOwnerInfomation(x);
					characterData.unitScale=1f;
					characterData.characterMstId=x.CharacterMstId;
					var character	=Instantiate(characterSpine, temppos, Quaternion.identity);
					character.name	="SpineCharacter";
					character.transform.SetParent(characterData.OwnSpineUnitContainer);
					// 初期スケール指定
					character.transform.localScale=Vector3.one*characterSpineSize;
					character.transform.GetComponent<Animator>().SetInteger("RoleType", 1);
					character.GetComponent<MeshRenderer>().sortingLayerName=LayerType.FrontSprite.ToString();

					var characterModel = AriesSingleton<CharacterModelRepository>.Instance.MakeByCharacterMstId(x.CharacterMstId);
					var cardModel=AriesSingleton<CardModelRepository>.Instance.GetCardModel(x.CardMstId);
					// Avatar loads are not started here. Each one is queued as a closure, and the
					// closures are chained after the loop so the loads run one after another.
					this.avatarInitActList.Add(act =>
						{
							character.transform.GetComponent<SpineAvatar>().Initialize(characterModel, cardModel, y =>
									{
										act();
									}, false);
						});

					character.transform.GetComponent<SpineMecanimEvents>().characterUseType=SpineMecanimEvents.GameType.Quest;
					QuestCharacterStatusUiView characterStatus = null;
					ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
						{
							// characterStatus is set only if the handler invokes the callback
							// before Execute returns. Otherwise null is stored in the record.
							controller.OnInstantiateCharacterStatusUi(x, characterData, y => characterStatus = y);
						});
					if (x.IsOwn())
					{
						this.myCharacter = tempCharacterModel;
						characterData.spineCharacterMagic.gameObject.SetActive(true);
					}
					characterData.Init(this.battleResourceManager, null, character, true);

					this.AddQuestStageCharacterDataList(characterData, characterStatus, x.UserId, x.MemberRank);
					return null;
				});

			// Starts the chain. With three members, load 0 finishes and starts load 1 with its
			// continuation, then load 2, whose continuation calls callback.
			this.avatarInitActList.FirstOrDefault().Invoke(this.SetAvatarInit(this.avatarInitActList.FirstOrDefault(), callback));
			Debug.Log("LhsMemberInit end".WithColor("yellow"));
		}

		private IEnumerator RhsMemberInit(bool isWaveMove, float startSize, Action callback = null)
		{
			Debug.Log("RhsMemberInit start".WithColor("yellow"));
			// If there are no enemies, the callback fires at once and the coroutine ends. Only
			// alive enemies are spawned, and requiredDownloadCount counts their outstanding
			// factory callbacks.
			var enemyUnitModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Rhs);
			var rewardRecord = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleEnemyReward;

			var enemyCount = enemyUnitModel.Count();
			if (enemyCount <= 0)
			{
				if (callback != null)
				{
					callback();
				}
				yield break;
			}

			var aliveEnemyUnitModels = enemyUnitModel.Where(x => !x.IsDead());
			var requiredDownloadCount = aliveEnemyUnitModels.Count();
			yield return aliveEnemyUnitModels.ForEach(x =>
				{
					// エネミー構成DBから
					var enemy = AriesSingleton<QuestEnemyMstModelRepository>.Instance.GetByQuestEnemyMstId(x.QuestEnemyMstId);
					// The position map is indexed by the total enemy count, dead ones included,
					// and then by rank. For example, 3 enemies with rank 2 use
					// enemyCharacterPositionMap[3].positions[1].
					var temppos = this.battleResourceManager.enemyCharacterPositionMap[enemyCount].positions[x.MemberRank - 1].position;
					RenvaNix.Core.Common.SingletonMonoBehaviour<EnemySpineObjectFactory>.Instance.CreateEnemy(enemy.Kind, enemy.KindDetail, (BattleConfig.AttributeType)enemy.Attribute, enemy.ModeType, false, true, EnemySpineShader.SkeletonSparkGear, (res) =>
						{
							var character = res.gameObject;
							res.InitForQuestBattleEnemy(this.battleResourceManager.EnemyTargetMarker);
							GameObject tempCharacterModel = Instantiate(this.enemyPositionSlot, temppos, Quaternion.identity);
							tempCharacterModel.name=("Enemy" + x.MemberRank.ToString());
							var characterData=tempCharacterModel.transform.GetComponent<QuestCharacterActionView>();
							tempCharacterModel.transform.SetParent(this.enemySpineContainer);
							tempCharacterModel.transform.localScale=Vector3.one;
							// The Spine object's collider is copied onto the slot and then
							// destroyed, so hits register on the slot, which carries
							// QuestCharacterActionView.
							var boxCollider1=character.GetComponent<BoxCollider>();
							var boxCollider2=tempCharacterModel.AddComponent<BoxCollider>();
							boxCollider2.size=boxCollider1.size;
							boxCollider2.center=boxCollider1.center;
							Destroy(boxCollider1);
							characterData.isEnemy					=true;
							characterData.isBoss					=x.IsBoss;
							characterData.SetOwnerInfomation(x);
							// Size 1 gives 1, Size 2 gives 1.5 and Size 3 gives 2.
							// NormalEnemyAppear and BossView scale the Spine container to this
							// value.
							characterData.unitScale = 1f + (x.Size - 1) * 0.5f;
							character.name					="CharacterPos";
							character.transform.SetParent(tempCharacterModel.transform);
							character.transform.localPosition	=Vector3.zero;
							// The Spine object starts at startSize and later grows to unitScale,
							// because it becomes OwnSpineUnitContainer below.
							character.transform.localScale		=Vector3.one*startSize;
							characterData.centerPos	=character.GetComponent<EnemySpineManager>().enemyTargetMarker.transform;
							characterData.EnemyInit(this.battleResourceManager, null, res);
							QuestCharacterStatusUiView characterStatus = null;
							ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
								{
									controller.OnInstantiateEnemyStatusUi(x, startSize, characterData, y => characterStatus = y);
								});
							var characterStatusData = characterStatus.GetComponent<QuestCharacterStatusUiView>();
							var questBattleEnemyReward = rewardRecord.Where(y => y.enemyDataId == x.UserId);
							// Every reward entry for this enemy assigns treasureType, so the last
							// matching entry wins.
							questBattleEnemyReward.ForEach(y => characterData.checkRewardValue = y.treasureType);
							characterData.OwnSpineUnitContainer=character.transform;
							characterData.statusGroupManagerQuest=characterStatusData;
							// Decremented inside the factory callback. The WaitUntil below
							// therefore waits for every asynchronous enemy creation, not just for
							// the loop to finish.
							requiredDownloadCount--;
							this.AddQuestStageCharacterDataList(characterData, characterStatusData, x.UserId, x.MemberRank);
							characterStatusData.AuraCheck();
						}, LayerType.FrontSprite.ToString(), enemy.SpineAssetBundleName, enemy.SpineResourceName);
					return null;
					});
			yield return new WaitUntil(() => requiredDownloadCount == 0);
			// On a wave change, the background slide and dash start 0.1 seconds later and take the
			// configured wave change duration.
			if (isWaveMove)
			{
				var duration = DefaultContainer.Resolve<IQuestBattleConfig>().WaveChangeDuration;
				StartCoroutine(MoveBackground(duration, 0.1f));
			}
			Debug.Log("RhsMemberInit end".WithColor("yellow"));

			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// Builds the continuation for the given queued load. The current position is found with
		/// IndexOf on the delegate. Every entry but the last continues with the next load; the last
		/// continues with endAct.
		/// </summary>
		private Action SetAvatarInit(Action<Action> act, Action endAct)
		{
			var crrentIndex = this.avatarInitActList.IndexOf(act);
			if (crrentIndex < this.avatarInitActList.Count - 1)
			{
				return () =>
				{
					this.avatarInitActList[crrentIndex + 1].Invoke(this.SetAvatarInit(this.avatarInitActList[crrentIndex + 1], endAct));
				};
			}
			else
			{
				// For the last entry, the continuation invokes endAct once its load completes.
				return () =>
					{
						endAct();
					};
			}
		}

		private IEnumerator StageInit(bool isWaveMove, Action finishCallback)
		{
			// On a wave move, enemyAppearCheck is cleared and the coroutine waits one frame.
			// Otherwise the callback runs synchronously.
			if (isWaveMove)
			{
				this.enemyAppearCheck	=false;

				yield return null;
			}

			if (finishCallback != null)
			{
				finishCallback();
			}
		}

		public void BossAppearZoomUpStart(int targetID)
		{
			// Runs the boss appear zoom as a coroutine on this manager.
			StartCoroutine(this.BossAppearZoomUp(targetID));
		}

		public void EnemyZoomUpStartFlag()
		{
			// Releases a pending BossAppearZoomUp.
			this.enemyAppearCheck=true;
		}

		private IEnumerator BossAppearZoomUp(int targetID)
		{
			UnityEngine.Debug.LogWarning("[Enemy Zoom Up]");
			// Only one boss zoom can run at a time. The flag is set before waiting, so later
			// requests are dropped until CameraZoomingEnd clears it.
			if (this.zoomBossGeneralCheck)
			{
				yield break;
			}
			this.zoomBossGeneralCheck=true;
			yield return new WaitUntil(() => this.enemyAppearCheck == true);

			var stageCharacterData = this.stageCharacterDataList.Find(x => x.userId == targetID);
			Vector3 characterPos=stageCharacterData.characterAction.transform.position;
			// The camera moves to the boss's root x and center y and narrows to FOV 18 over 0.5
			// seconds. When the move ends, the boss appear effect and scale-up start.
			Vector3 zoomUpPos=new Vector3(characterPos.x, stageCharacterData.characterAction.centerPos.position.y, this.cameraGroupOrignalPos.z);
			this.cameraGroup.DOMove(zoomUpPos, 0.5f).SetEase(Ease.OutSine).OnComplete(() =>
			{
				this.BossUnitAppear(stageCharacterData, 0.5f);
			});
			foreach (Transform child in this.cameraGroup.transform)
			{
				child.GetComponent<Camera>().DOFieldOfView(18f, 0.5f).SetEase(Ease.OutSine);
			}
		}

		/// <summary>
		/// Drops the request while another boss zoom is active. The target is the midpoint of the
		/// root and the center anchor; for example, a root at y 0 and a center at y 2 give y 1. The
		/// tweens run on unscaled time.
		/// </summary>
		public void BossChangeOrDieZoomUp(int userId, float inTime, float backTime)
		{
			if (this.zoomBossGeneralCheck)
			{
				return;
			}
			this.zoomBossGeneralCheck=true;
			var stageCharacterData = this.stageCharacterDataList.Find(x => x.userId == userId);
			Vector3	pos		=Vector3.Lerp(stageCharacterData.characterAction.transform.position, stageCharacterData.characterAction.CenterPos.transform.position, 0.5f);
			Vector3 zoomUpPos=new Vector3(pos.x, pos.y, this.cameraGroupOrignalPos.z);
			this.cameraGroup.DOMove(zoomUpPos, inTime).SetEase(Ease.OutSine).OnComplete(() =>
			{
				// backTime is the hold before the return. ZoomEnd also resets Time.timeScale to 1.
				this.ZoomEnd(backTime);
			}).SetUpdate(true);
			foreach (Transform child in this.cameraGroup.transform)
			{
				child.GetComponent<Camera>().DOFieldOfView(14f, inTime).SetEase(Ease.OutSine).SetUpdate(true);
			}
		}

		public void ScreenAroundDarkEffect(GameObject effectBlack, Vector3 pos)
		{
			// Places AttackChargeEffect[0] at pos, flipped on Y, and fires trigger 5. It deletes
			// itself after 3 seconds.
			var trans=Instantiate(battleResourceManager.AttackChargeEffect[0], Vector3.zero, Quaternion.identity);
			trans.transform.localScale		=Vector3.one;
			trans.transform.localRotation	=Quaternion.Euler(0f, 180f, 0f);
			trans.transform.position		=pos;
			trans.transform.GetComponent<SPFXInstance>().KickTrigger(5);
			trans.layer						=LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
			var eff							=trans.AddComponent<EffectDel>();
			eff.selfcheck					=true;
			eff.timerForDelLim				=3f;
		}

		public void QuestCharacterDie(bool isOwn, int userId)
		{
			// Matches on the action view's side flag and UserId, not on the record's userId field.
			var stagecharacterData = this.stageCharacterDataList.Find(x => x.characterAction.isOwn == isOwn && x.characterAction.UserId == userId);
			if (stagecharacterData == null)
			{
				return;
			}
			stagecharacterData.characterAction.QuestCharacterDie(false, this.sceneEffectRoot);
		}

		/// <summary>
		/// Clears the death state: marks the character alive, hides the soul and waiting objects,
		/// and resets the dead check.
		/// </summary>
		public void QuestCharacterLive(bool isOwn, int userId)
		{
			var stagecharacterData = stageCharacterDataList.Find(x => x.characterAction.isOwn == isOwn && x.characterAction.UserId == userId);
			if (stagecharacterData == null)
			{
				return;
			}
			stagecharacterData.characterAction.isAlive=true;
			stagecharacterData.characterAction.tamasiEffect.SetActive(false);
			stagecharacterData.characterAction.waiting.SetActive(false);
			stagecharacterData.characterAction.DeadCheck(false);
		}

		public void ConversationEnd(int userId)
		{
			// Only a boss record with this UserId starts the boss death sequence.
			var stagecharacterData = this.stageCharacterDataList.Find(x => x.characterAction.isBoss && x.characterAction.UserId == userId);
			if (stagecharacterData == null)
			{
				return;
			}
			StartCoroutine(stagecharacterData.characterAction.BossDeathStart(false, this.sceneEffectRoot));
		}

		public void SetEffect(GameObject effObj)
		{
			// worldPositionStays false keeps the effect's local position, rotation and scale
			// relative to the new parent.
			effObj.transform.SetParent(this.sceneEffectRoot, false);
		}

		// 魅惑や狂乱時のボスの演出
		public void QuestBossModeChangeEffect(QuestCharacterStatusUiView characterStatus, int modeType)
		{
			var stageCharacterData = this.stageCharacterDataList.Find(x => x.characterStatus == characterStatus);
			stageCharacterData.characterAction.howlingAction = true;
			stageCharacterData.characterAction.animator.SetTrigger("Howling");
			var effFore = Instantiate(battleResourceManager.QuestBossModeChangeEffectOmen, Vector3.zero, Quaternion.identity);
			effFore.transform.SetParent(stageCharacterData.characterAction.transform, false);
			effFore.transform.localPosition=stageCharacterData.characterAction.centerPos.localPosition;
			effFore.transform.GetComponent<SPFXInstance>().KickTrigger(modeType + 1);
			effFore.layer		=LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
			var eff				=effFore.AddComponent<EffectDel>();
			eff.selfcheck		=true;
			eff.timerForDelLim	=2f;
			StartCoroutine(this.HowlingEnd(stageCharacterData, 2.5f));
		}

		private IEnumerator HowlingEnd(QuestStageCharacterData thisStageCharacterData, float waitTime)
		{
			// コルーチンとユニットが非同期に削除されているのでオブジェクト存在チェック入れておく
			yield return new WaitForSeconds(waitTime);
			// Unity's overloaded equality makes a destroyed manager compare equal to null, so the
			// flag is not touched after teardown.
			if (this == null)
			{
				yield break;
			}
			thisStageCharacterData.characterAction.howlingAction = false;
		}

		// ボスのオーラを消して新たなオーラを付与
		public void QuestBossAuraEffect(QuestCharacterStatusUiView characterStatus, int modeType)
		{
			var stageCharacterData = this.stageCharacterDataList.Find(x => x.characterStatus == characterStatus);
			foreach (Transform child in stageCharacterData.characterAction.auraContainer.transform)
			{
				Destroy(child.gameObject);
			}

						var effFore = Instantiate(battleResourceManager.QuestBossModeChangeEffect, Vector3.zero, Quaternion.identity);
						effFore.transform.SetParent(stageCharacterData.characterAction.auraContainer.transform, false);
						effFore.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
						effFore.transform.GetComponent<SPFXInstance>().KickTrigger(modeType);
						effFore.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
		}

		private void BossUnitAppear(QuestStageCharacterData target, float delay)
		{
			// Spawns the boss appear effect at the boss position, then grows the boss for 1 second
			// after the given delay and zooms back afterwards.
			var effFore = Instantiate(battleResourceManager.QuestBossInit, new Vector3(), Quaternion.identity);
			effFore.transform.SetParent(this.sceneEffectRoot);
			effFore.transform.localScale = Vector3.one;
			effFore.transform.position = target.characterAction.transform.position;
			this.BossView(target.userId, 1f, delay, true);
		}

		/// <summary>
		/// Does nothing if the boss record is missing. The Spine container grows to unitScale and
		/// the status UI to 1. With isZoom, ZoomEnd(1f) follows the growth; in either case the boss
		/// howl motion starts after the status UI finishes scaling.
		/// </summary>
		public void BossView(int targetID, float animTime, float delayTime, bool isZoom)
		{
			var stageCharacterData = this.stageCharacterDataList.Find(x => x.userId == targetID);
			if (stageCharacterData == null)
			{
				UnityEngine.Debug.Log("Error:Boss Enemy Not Found.".WithColor("red"));
				return;
			}
			float size = stageCharacterData.characterAction.unitScale;
			if (isZoom)
			{
				stageCharacterData.characterAction.OwnSpineUnitContainer.DOScale(Vector3.one * size, animTime).SetEase(Ease.InQuad).SetDelay(delayTime).OnComplete(() =>
				{
					ZoomEnd(1f);
				});
			}
			else
			{
				stageCharacterData.characterAction.OwnSpineUnitContainer.DOScale(Vector3.one * size, animTime).SetEase(Ease.InQuad).SetDelay(delayTime);
			}
			stageCharacterData.characterStatus.transform.DOScale(Vector3.one, animTime).SetEase(Ease.InQuad).SetDelay(delayTime).OnComplete(() =>
			{
				StartCoroutine(stageCharacterData.characterAction.HowlingBossMotion(0.1f));
			});
		}

		/// <summary>
		/// Restores Time.timeScale to 1 immediately. After the delay, the camera returns to rest
		/// over 0.2 seconds at FOV 22 on unscaled time, and then every zoom flag is cleared.
		/// </summary>
		public void ZoomEnd(float delay)
		{
			Time.timeScale = 1;
			this.cameraGroup.DOMove(this.cameraGroupOrignalPos, doPunchScaleDuration)
				.SetEase(Ease.InQuad)
				.SetDelay(delay)
				.OnComplete(() =>
				{
					// 規定時間後ゲームを戻す
					this.CameraZoomingEnd();
				})
				.SetUpdate(true);
			// ズーム
			foreach (Transform child in this.cameraGroup.transform)
			{
				child.GetComponent<Camera>().DOFieldOfView(22f, doPunchScaleDuration).SetDelay(delay).SetEase(Ease.InQuad).SetUpdate(true);
			}
		}

		// ズーム終了
		private void CameraZoomingEnd()
		{
			// All three flags are cleared together, so the end of any one zoom also releases the
			// guards set by the others.
			this.zoomPlayerActCheck		=false;
			this.zoomBossActCheck		=false;
			this.zoomBossGeneralCheck	=false;
		}

		public Vector3 GetTargetPositionAtFrontCamera(GameObject obj)
		{
			// Screen point of the object's world position as seen by the front sprite camera.
			return frontSpriteCamera.WorldToScreenPoint(obj.transform.position);
		}

		/// <summary>
		/// Counts enemy records whose objects are active in the hierarchy. The isAlive flag is not
		/// checked.
		/// </summary>
		public int LiveEnemyCount()
		{
			var count=0;
			foreach (var t in stageCharacterDataList)
			{
				var qcAction=t.characterAction;
				if (qcAction.isEnemy && t.characterAction.gameObject.activeInHierarchy)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Iterates from the end so that removing an entry does not shift the indices still to be
		/// visited. The UI destroy event is sent before the objects are destroyed.
		/// </summary>
		private void ClearEnemyObject()
		{
			// リストの最後から見て、敵キャラすべて削除
			for (var index = this.stageCharacterDataList.Count() - 1;index >= 0;index--)
			{
				if (this.stageCharacterDataList[index].characterAction.isEnemy)
				{
					ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
						{
							controller.OnDestroyCharacterStatus(stageCharacterDataList[index].characterStatus);
						});
					Destroy(this.stageCharacterDataList[index].characterAction.gameObject);
					Destroy(this.stageCharacterDataList[index].characterStatus.gameObject);
					this.stageCharacterDataList.Remove(this.stageCharacterDataList[index]);
				}
			}
		}

		// ダッシュ演出
		private void CharacterMoveNextWave(float dashTime)
		{
			foreach (var t in this.stageCharacterDataList)
			{
				var characterActionView = t.characterAction;
				StartCoroutine(characterActionView.DashToNextWaveWithDelay(dashTime));
			}
		}

		/// <summary>
		/// Only own-side characters start the dash.
		/// </summary>
		private void CharacterDashStart()
		{
			foreach (var t in this.stageCharacterDataList)
			{
				var characterActionView = t.characterAction;
				if (characterActionView.isOwn)
				{
					characterActionView.DashStart();
				}
			}
		}

		/// <summary>
		/// After delay, own-side characters stop dashing, and 0.5 seconds later the enemies appear.
		/// MoveBackground passes duration - 0.5, so for a duration of 3 the enemies appear at 2.5 +
		/// 0.5 = 3, when the slide ends.
		/// </summary>
		private IEnumerator CharacterDashEnd(float delay, bool enemyAppear, bool isPlayApperSe = false)
		{
			yield return new WaitForSeconds(delay);
			foreach (var t in this.stageCharacterDataList)
			{
				var characterActionView = t.characterAction;
				if (characterActionView.isOwn)
				{
					characterActionView.DashEnd();
				}
			}

			yield return new WaitForSeconds(0.5f);
			if (enemyAppear)
			{
				if (isPlayApperSe)
				{
					RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(this.soundConfig.SeEnemyAppear);
				}
				this.NormalEnemyAppear();
				yield break;
			}
		}

		/// <summary>
		/// Normal enemies are the records that are neither boss nor own side. Bosses grow through
		/// BossView instead.
		/// </summary>
		private void NormalEnemyAppear()
		{
			foreach (var t in this.stageCharacterDataList)
			{
				var characterActionView = t.characterAction;
				if (!characterActionView.isBoss && !characterActionView.isOwn)
				{
					//敵湧き演出
					var effFore = Instantiate(this.battleResourceManager.QuestNormalEnemyInit, new Vector3(), Quaternion.identity);
					effFore.transform.SetParent(this.sceneEffectRoot);
					effFore.transform.localScale = Vector3.one;
					effFore.transform.position = t.characterAction.transform.position;
					t.characterAction.OwnSpineUnitContainer.DOScale(Vector3.one * characterActionView.unitScale, 0.5f).SetDelay(0.1f).SetEase(Ease.InQuad);
					t.characterStatus.transform.DOScale(Vector3.one, 0.5f).SetDelay(0.1f).SetEase(Ease.InQuad);
				}
			}
		}

		/// <summary>
		/// After delay, the stage's background effect is started. Its callback begins the dash,
		/// schedules the dash end and enemy appearance, and slides the background over duration.
		/// The appear sound is passed as enabled only when the current wave is not the last one.
		/// </summary>
		private IEnumerator MoveBackground(float duration, float delay)
		{
			yield return new WaitForSeconds(delay);

			var questStageMstId = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattle.questStageMstId;
			var questStageMstModel = AriesSingleton<QuestStageMstModelRepository>.Instance.GetByQuestStageMstId(questStageMstId);

			RenvaNix.Core.Common.SingletonMonoBehaviour<BackgroundEffectParts>.Instance.InitiateEffect(this.battleResourceManager, questStageMstModel.BackgroundEffectResourceName, () =>
				{
					//プレイヤーダッシュ開始
					this.CharacterDashStart();
					//ダッシュ終了と敵出現
					this.StartCoroutine(this.CharacterDashEnd(duration - 0.5f, true, !(AriesSingleton<QuestBattleDataManager>.Instance.QuestBattle.currentWaveNum == AriesSingleton<QuestBattleDataManager>.Instance.QuestBattle.totalWaveNum)));
					//背景スライド
					this.backgroundGroup.SlideBackground(duration);
				});
		}

		/// <summary>
		/// ステージ内でチャットを表示する
		/// </summary>
		/// <param name="userID">User identifier.</param>
		/// <param name="val">Value.</param>
		/// <param name="stampModel">Stamp model.</param>
		/// <param name="type">Type.</param>
		public void ViewChatTextInStage(int userID, string val, ChatStampMstModel stampModel, int type)
		{
			// Logs a warning and returns if the user has no record. Otherwise the chat text or
			// stamp is shown at that character's chatPos.
			var findTarget = this.stageCharacterDataList.Find(x => x.userId == userID);
			if(findTarget==null)
			{
				Debug.LogWarning("<color=red>「警告」QuestBattlePlayManagerのViewChatTextInStage：findTargetはnull(userID " + userID + ")</color>");
				return;
			}
			ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
				{
					controller.OnViewChatTextInStage(val, stampModel, type, findTarget.characterAction.chatPos);
				});
		}

		public void OnArtAct(QuestBattleStartArtData data)
		{
			// Ignored when there is no influence data or a previous art effect is still running.
			if (data.artInfluence.Length > 0 && !this.artViewCheck)
			{
				this.artViewCheck=true;
				// 召喚開始の効果
				this.StartCoroutine(this.SummonStartAffect(data.artInfluence));
			}
		}

		/// <summary>
		/// 召喚開始時の効果を表示する
		/// </summary>
		/// <returns>The start affect.</returns>
		public IEnumerator SummonStartAffect(QuestBattleArtInfluenceData[] artData)
		{
			// Waits 2 seconds before showing anything. A receiver is handled only if the
			// repository knows it and its view is alive.
			yield return new WaitForSeconds(2f);
			yield return artData.ForEach(x =>
				{
					var questmemberModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindByUserId(x.receivedUserId);
					if (questmemberModel != null)
					{
						var stageCharacterData = stageCharacterDataList.Find(y => y.userId == x.receivedUserId);
						var characterActionView = stageCharacterData.characterAction;
						Debug.LogWarning(characterActionView.name);
						if (characterActionView.isAlive)
						{
							// Selects the SpecialAttckEffect prefab index: Damage gives 1,
							// Recovery gives 5, a buff with a positive value gives 3 and with a
							// negative value 4. A zero-valued buff or any other flag uses 0.
							int spriteType = 0;
							switch (x.ActionFlag)
							{
								case ActionFlag.Damage:
									spriteType = 1;
									break;

								case ActionFlag.Recovery:
									spriteType = 5;
									break;

								case ActionFlag.AttackBuff:
								case ActionFlag.DefenceBuff:
								case ActionFlag.MagicAttackBuff:
								case ActionFlag.MagicDefenceBuff:
									if (x.actionValue > 0)
									{
										spriteType = 3;
									}
									else if (x.actionValue < 0)
									{
										spriteType = 4;
									}
									break;
							}
							// バフ
							GameObject effectUi = Instantiate(this.battleResourceManager.SpecialAttckEffect[spriteType], Vector3.zero, Quaternion.identity);
							effectUi.transform.SetParent(this.sceneEffectRoot);
							effectUi.transform.localScale = Vector3.one;
							effectUi.transform.position = characterActionView.effectPos.transform.position;
							effectUi.transform.GetComponent<SPFXInstance>().KickTrigger(1);
							effectUi.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
							var effectDel = effectUi.AddComponent<EffectDel>();
							effectDel.selfcheck = true;
							effectDel.timerForDelLim = 3f;

							// Only damage also plays the hit motion. Every handled influence shows
							// its value popup with property 0, size 1 and isOwns true.
							if (x.ActionFlag == ActionFlag.Damage)
							{
								characterActionView.DamagedMotion(stageCharacterData.characterAction, x.receivedUserId, x.actionValue);
							}
							ViewCharacterActionValue(stageCharacterData.characterAction, x.actionValue, x.ActionFlag, 0, 1f, true);
						}
					}
					return null;
				});
			// The guard is released 1 second after the last popup, so another art effect can play.
			yield return new WaitForSeconds(1f);
			this.artViewCheck=false;
		}

		public void PlayArtVoice()
		{
			// Plays the art voice on the record marked as the local player's character.
			this.stageCharacterDataList.Find(x => x.characterAction.isMyCharacter).characterAction.PlayArtVoice();
		}

		public void ViewCharacterCoolTimeGauge(float cooltime)
		{
			// Sets the cool time gauge on the local player's own character, stored by
			// LhsMemberInit.
			this.myCharacter.GetComponent<QuestCharacterActionView>().coolTimer.SetTimeGauge(cooltime);
		}

		public void ClearStageWinningMotion()
		{
			// Only own-side characters play the win motion; the flag tells each one whether it is
			// the local player's character.
			foreach (var t in this.stageCharacterDataList)
			{
				var characterActionView = t.characterAction;
				if (characterActionView.isOwn)
				{
					characterActionView.WinningMotion(characterActionView.isMyCharacter);
				}
			}
		}

		public void ChangeOwnTarget(int memberRank, bool isOwn)
		{
			// memberRank 0 means no target and leaves the markers unchanged.
			if (memberRank == 0)
			{
				return;
			};

			// Hides every marker on the chosen side. When the target is on the enemy side, every
			// other enemy is also deselected before the chosen one shows its marker.
			this.stageCharacterDataList.Where(x => x.characterAction.isOwn == isOwn)
				.ForEach(x => x.characterAction.TargetMarkerHide(true));

			this.stageCharacterDataList
				.Where(x => !isOwn && !x.characterAction.isOwn && !(x.characterStatus.myMemberRank == memberRank))
				.ForEach(x => x.characterAction.isSelected = false);

			this.stageCharacterDataList
				.FirstOrDefault(x => x.characterAction.isOwn == isOwn && x.characterStatus.myMemberRank == memberRank)
				.characterAction.UserTargetMarkerShow();
		}

		/// <summary>
		/// rewardValue 1, 2 and 3 are bronze, silver and gold. The effect plays trigger rewardValue
		/// and the matching sound, and the counter UI updates 1 second later. A value above 3 still
		/// shows the effect but plays no sound and updates nothing.
		/// </summary>
		public void GetRewardItem(GameObject target, int rewardValue, float viewSize)
		{
			if (rewardValue > 0)
			{
				// 1(bronze) - 2(silver) - 3(gold)
				var trans = Instantiate(battleResourceManager.getRewardItem);
				trans.transform.SetParent(this.sceneEffectRoot);
				trans.transform.localScale = Vector3.one * viewSize;
				trans.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				trans.transform.position = target.transform.position;
				trans.transform.GetComponent<SPFXInstance>().KickTrigger(rewardValue);
				trans.layer = LayerMask.NameToLayer(LayerType.FrontSprite.ToString());
				var eff = trans.AddComponent<EffectDel>();
				eff.selfcheck = true;
				eff.timerForDelLim = 2f;
				switch (rewardValue)
				{
					case 3: RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(this.soundConfig.SeTreasureBoxOpenGold); break;
					case 2: RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(this.soundConfig.SeTreasureBoxOpenSilver); break;
					case 1: RenvaNix.Core.Common.SingletonMonoBehaviour<SoundManager>.Instance.Play(this.soundConfig.SeTreasureBoxOpenBronze); break;
				}
				StartCoroutine(this.RefreshRewardView(rewardValue, 1f));
			}
		}

		private IEnumerator RefreshRewardView(int rewardValue, float delay)
		{
			yield return new WaitForSeconds(delay);
			// The tier's count goes into the OnUpdateReward argument in gold, silver, bronze
			// order; for example, 3 sends (1, 0, 0).
			switch (rewardValue)
			{
				case 0:
					break;
				case 1:
					ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
						{
							controller.OnUpdateReward(0, 0, 1);
						});
					break;
				case 2:
					ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
						{
							controller.OnUpdateReward(0, 1, 0);
						});
					break;
				case 3:
					ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
						{
							controller.OnUpdateReward(1, 0, 0);
						});
					break;
			}
		}

		/// <summary>
		/// A value of 0 only destroys the mark. Otherwise type - 3 selects the sprite, so type 3
		/// maps to 0. The image fades in over 0.3 seconds, fades out over 0.4 seconds after 0.6,
		/// and is then destroyed.
		/// </summary>
		private void BuffSpriteMove(Transform mark, Transform fallow, int type, int value)
		{
			if (value == 0)
			{
				Destroy(mark.gameObject);
				return;
			}
			var ver = mark.GetComponent<BattleBuffView>();
			if (value > 0)
			{
				ver.SetBuffSprite(type - 3);
			}

			if (value < 0)
			{
				ver.SetDebuffSprite(type - 3);
			}
			var effFore = ver.BuffImage;

			effFore.DOFade(1, showBuffDuration);
			effFore.DOFade(0, showDamageDuration).SetDelay(showDamageDelay)
				.OnComplete(() =>
					{
						Destroy(mark.gameObject);
					});
		}

		/// <summary>
		/// パラメーターが表示されるオブジェクトを返す
		/// </summary>
		/// <returns>The value target object.</returns>
		/// <param name="characterActionView">Character action view.</param>
		/// <param name="actionflag">Actionflag.</param>
		public GameObject ActionValueTargetObject(QuestCharacterActionView characterActionView, ActionFlag actionflag, bool isMainCharacter = false)
		{
			GameObject targetObj = null;
			switch (actionflag)
			{
				case ActionFlag.Damage:
					targetObj = characterActionView.damagePos;
					break;

				case ActionFlag.Recovery:
					targetObj = characterActionView.damagePos;
					break;

				default:
					if (this.buffType)
					{
						this.buffType = false;
						targetObj = characterActionView.buffPos;

						// メインキャラクターのみバーにかぶらないように
						if (isMainCharacter)
						{
							targetObj.transform.localPosition = new Vector3(characterActionView.buffPos.transform.localPosition.x, characterActionView.buffPos.transform.localPosition.y + showBuffDuration, characterActionView.buffPos.transform.localPosition.z);
						}
					}
					else
					{
						this.buffType = true;
						targetObj = characterActionView.buffPos2;
					}

					break;
			}
			return targetObj;
		}

		/// <summary>
		/// ステージでパラメーターを表示する
		/// </summary>
		/// <param name="characterActionView">Character action view.</param>
		/// <param name="damage">Damage.</param>
		/// <param name="actionflag">Actionflag.</param>
		/// <param name="property">Property.</param>
		/// <param name="typeSize">Type size.</param>
		/// <param name="isOwns">If set to <c>true</c> is owns.</param>
		public void ViewCharacterActionValue(QuestCharacterActionView characterActionView, int damage, ActionFlag actionflag, int property, float typeSize, bool isOwns)
		{
			GameObject targetObj = null;
			switch (actionflag)
			{
				case ActionFlag.Damage:
				case ActionFlag.Recovery: targetObj = characterActionView.damagePos; break;

				default:
					if (this.buffType)
					{
						this.buffType = false;
						targetObj = characterActionView.buffPos;
					}
					else
					{
						this.buffType = true;
						targetObj = characterActionView.buffPos2;
					}
					break;
			}
			ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
				{
					controller.OnViewCharacterActionValue(damage, actionflag, property, typeSize, targetObj, isOwns);
				});
		}

		public bool CheckAnyCameraZoom()
		{
			// True while any of the three zoom guards is set.
			return zoomPlayerActCheck || zoomBossActCheck || zoomBossGeneralCheck;
		}

		/// <summary>
		/// Own-side status bars reinitialize after 0.1 seconds and their dead state is cleared.
		/// Only the local player's character plays the recovery voice.
		/// </summary>
		public void CharacterAllRevival()
		{
			this.stageCharacterDataList.ForEach(x =>
				{
					if (x.characterAction.isOwn)
					{
						x.characterStatus.ReInitWithDelay(0.1f);
						x.characterAction.DeadCheck(false);
					}
					if(x.characterAction.isMyCharacter)
					{
						x.characterAction.PlayRecoveryVoice();
					}
				});
		}

		/// <summary>
		/// Records are added in spawn order. That order sets the status bar index used by
		/// ShowJoinRoomMember.
		/// </summary>
		private void AddQuestStageCharacterDataList(QuestCharacterActionView characterAction, QuestCharacterStatusUiView characterStatus, int userId, int memberRank)
		{
			var questStageCharacterData = new QuestStageCharacterData()
				{
					userId			= userId,
					memberRank		= memberRank,
					characterAction	= characterAction,
					characterStatus = characterStatus
				};
			this.stageCharacterDataList.Add(questStageCharacterData);
		}
		/// <summary>
		/// Queued avatar loads from LhsMemberInit. Each takes the continuation to run when its own
		/// load completes, and SetAvatarInit finds an entry's position by IndexOf.
		/// </summary>
		private List<Action<Action>> avatarInitActList = new List<Action<Action>>();
	}
}
