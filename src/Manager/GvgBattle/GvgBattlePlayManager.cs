/******************************
対人戦スケジュールに応じてキャラクターが動く処理
*******************************/

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config.Battle;
using Alice.Controller.Common;
using Alice.Data.GvgBattle;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgBattle;
using Alice.Manager.BattleCommon;
using Alice.Manager.Se;
using Alice.Model.Card;
using Alice.Model.Chat;
using Alice.Model.Character;
using Alice.Model.GvgBattle;
using Alice.Model.User;
using Alice.View.Background;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.GvgBattle;
using Aries.Common;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Extension;
using Random = UnityEngine.Random;

namespace Alice.Manager.GvgBattle {
	/// <summary>
	/// Drives the characters and camera of a guild-versus-guild battle stage. It builds one Spine
	/// character slot per member ranked 1 to 15, then moves, shows and hides those characters as
	/// the battle switches between field, siege and recovery modes. It plays the effects for user
	/// acts, ultimate arts and SP mode, and passes UI work to the controller as
	/// IGvgBattlePlayEventHandler or IGvgBattleUiEventHandler events on BaseController.Instance.
	/// stageCharacterDataList is the roster that nearly every method searches by userId. OnPlay
	/// fills it and sets userModel, so OnPlay must run before the methods that read either of them.
	/// </summary>
	public class GvgBattlePlayManager : MonoBehaviour {
		/// <summary>
		/// One entry per displayed member, added only by SetCharacter through
		/// AddStageCharacterDataList. Lookups use List.Find, which returns null for a userId that
		/// has no entry, for example a member ranked above viewMemberCount.
		/// </summary>
		public List<StageCharacterData> stageCharacterDataList = new List<StageCharacterData> ();
		/// <summary>
		/// Highest MemberRank that gets a character. SetCharacter skips rank 16 and above, and
		/// CharacterPositionCheck, CharacterPositionReset and CounterShieldEffectSetup apply the
		/// same filter, so their Find calls only look for members that were built.
		/// </summary>
		const int viewMemberCount = 15;
		[SerializeField] BattleResourceManager battleResourceManager;
		/// <summary>
		/// Uniform scale of every spawned Spine body. Enemy bodies get the same size with x
		/// negated, so they face the other way.
		/// </summary>
		const float characterSpineSize = 0.7f;
		/// <summary>
		/// Seconds of delay passed to the background transitions, and the duration of the tweens
		/// that return each characterPos to its local origin after a mode change.
		/// </summary>
		const float backgroundChangeDelayTime = 0.4f;

		const float PlayArtDirectionDelayTime = 3f;
		const float actionDelayTime = 4f;
		/// <summary>
		/// Set together with enemyGuildId from the current GvgBattleModel by OnPlay,
		/// CharacterPositionCheck and CharacterPositionReset. The shield setup, ultimate-art branch
		/// and result motion read them.
		/// </summary>
		int ownGuildId;
		int enemyGuildId;
		/// <summary>
		/// The logged-in user, stored by OnPlay. HideCharacter, the comrade transition sequences
		/// and OnUserActField compare entries against its UserId.
		/// </summary>
		UserModel userModel;

		[SerializeField] Transform cameraGroup;
		[SerializeField] Transform backSpriteRoot;
		[SerializeField] Transform frontSpriteRoot;
		[SerializeField] Transform sceneEffectRoot;
		[SerializeField] Transform backgroundRevival;
		[SerializeField] Transform OwnSpineContainer;
		[SerializeField] Transform EnemySpineContainer;
		[SerializeField] Transform SummonContainer;
		[SerializeField] Transform spModeContainerRoot;
		[SerializeField] GameObject characterSpine;
		[SerializeField] Camera backSpriteCamera;
		[SerializeField] Camera frontSpriteCamera;
		[SerializeField] GameObject characterPositionSlot;
		[SerializeField] GameObject characterPositionSlotEnemy;
		/// <summary>
		/// SP recovery view. OnPlay activates it, and SetCharacter initializes it with the
		/// logged-in user's CharacterActionView.
		/// </summary>
		[SerializeField] GvgRecoverySpPlayView spRecoveryMode;

		[SerializeField] BackgroundBase background;
		[SerializeField] GvgBattleSiegeEnemyManager gvgSiegeEnemyManager;
		/// <summary>
		/// Second siege-enemy manager, used as the guild ship in recovery mode: it is activated
		/// when entering recovery and paused when leaving it.
		/// </summary>
		[SerializeField] GvgBattleSiegeEnemyManager gvgRivivalShip;
		/// <summary>
		/// Current key into battleResourceManager.SpineCharacterPositionMap. Every mode-change
		/// entry point sets it before starting its sequences, and those sequences read it when
		/// choosing each character's target slot.
		/// </summary>
		[SerializeField] CharacterPositionMap unitPositionMap;
		[SerializeField] EffectManager effectManager;

		[SerializeField] GvgBattleUltimateSummonPlayView summonContainer;
		/// <summary>
		/// Revival background renderers; Init swaps in their sprites asynchronously.
		/// </summary>
		[SerializeField] SpriteRenderer[] revivalSprite;
		[SerializeField] SpriteRenderer[] spRecoverySprite;

		/// <summary>
		/// Seconds of shake left. Update subtracts decreaseFactor per second, so a value of 0.5
		/// with decreaseFactor 2 shakes for about 0.25 s.
		/// </summary>
		public float shake = 0f;

		/// <summary>
		/// Radius of the random offset applied to both sprite cameras on each shaking frame.
		/// </summary>
		public float shakeAmount = 0.5f;
		public float decreaseFactor = 2f;

		public bool SpModeCheck {
			get{ return spModeCheck; }
		}

		public Transform SiegeDamagePos {
			get { return gvgSiegeEnemyManager.AttackerPos; }
		}

		/// <summary>
		/// Rest positions captured in Start. Update puts the cameras back here when the shake ends.
		/// </summary>
		Vector3 originalPosCameraFront;
		Vector3 originalPosCameraBackground;
		/// <summary>
		/// Stays false until one second after Start. While false, the three OnUserAct coroutines
		/// return without playing anything.
		/// </summary>
		bool effectViewCheck = false;
		/// <summary>
		/// True between OpenSpRecovery and CloseSpRecovery. While set, the transport effects, the
		/// recovery voice and CounterShieldEffectSetup are skipped, and the flag is passed to the
		/// background transitions.
		/// </summary>
		bool spModeCheck = false;
		/// <summary>
		/// Index into SpecialAttckEffect chosen per influence in SummonStartAffect. It is reset to
		/// 0 only at the start of each call, so a buff with value 0 reuses the previous index.
		/// </summary>
		int effectNum;

		/// <summary>
		/// Display flag that SummonStartAffect converts from the raw actionFlag number. It keeps
		/// its last value when a flag outside 1–6 arrives.
		/// </summary>
		ActionFlag flagCheck;

		/// <summary>
		/// Set when a CameraZoom starts and cleared when the return tween finishes. It blocks a
		/// second zoom and holds WaitActionAsync.
		/// </summary>
		bool isZooming = false;

		/// <summary>
		/// Toggled on every buff-value display, so buff numbers alternate between two anchor points
		/// across all characters.
		/// </summary>
		bool buffType = false;

		/// <summary>
		/// Set by ResultMotion. Nothing in this class reads it.
		/// </summary>
		public bool isEndBattle = false;

		/// <summary>
		/// Hands this instance to the controller at load, so the controller can call back into it
		/// before Start runs.
		/// </summary>
		void Awake()
		{
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler> (BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnSendInstance(this);	
			});
		}

		/// <summary>
		/// Records the camera rest positions that Update restores; a shake started before this runs
		/// would restore zero vectors.
		/// </summary>
		void Start()
		{
			originalPosCameraFront = frontSpriteCamera.transform.localPosition;
			originalPosCameraBackground = backSpriteCamera.transform.localPosition;

			// Starts the one-second timer that enables effectViewCheck.
			StartCoroutine(EffectHideOnStart());
		}

		/// <summary>
		/// Instantiates the background prefab at index backgroundType, parents it under
		/// backSpriteRoot keeping its local values, and starts its async setup; callback is passed
		/// to that setup. It then starts loading the replacement sprites and registers the
		/// front-camera projection with the controller.
		/// </summary>
		public void Init(int backgroundType, Action callback = null)
		{
			var backgroundPrefab = Instantiate (battleResourceManager.BackgroundPrefabs [backgroundType]);
			backgroundPrefab.transform.SetParent (backSpriteRoot, false);
			background = backgroundPrefab.GetComponent<BackgroundBase>();
			StartCoroutine (background.SetupAsync (this.battleResourceManager, backgroundType, callback));

			// gvg_background_rev3　spriteの差し替え
			this.revivalSprite.For((elem, index) => {
				// Each revival renderer gets the sprite numbered index+1, so element 0 loads 1 and
				// element 2 loads 3. The sprite is assigned when the loader calls back, not during
				// Init.
				StartCoroutine(AriesSingleton<Alice.AssetBundle.Background.GvgBackgroundAssetLoader>.Instance.LoadGvgRevivalBackgroundSprite(0,index+1, y=>	{
					elem.sprite = y;
				}));
			});

			// gvg_background_rev6　spriteの差し替え
			this.spRecoverySprite.For((elem, index) => {
				// Unlike the revival sprites, every SP recovery renderer requests the same pair
				// (0, 1).
				StartCoroutine(AriesSingleton<Alice.AssetBundle.Background.GvgBackgroundAssetLoader>.Instance.LoadGvgSpRecoveryBackgroundSprite(0,1, y=>	{
					elem.sprite = y;
				}));
			});

			ExecuteEvents.Execute<IGvgBattlePlayEventHandler> (BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnSetTargetPositionAtFrontCameraDelegate(GetTargetPositionAtFrontCamera);	
			});
		}

		/// <summary>
		/// Pans the camera group to local x -15 over 2 s after a 0.5 s delay. On completion it pans
		/// back to 0 over 2 s after a further 1 s delay, for about 5.5 s in total.
		/// </summary>
		void BeforeStartShowBackMember()
		{
			cameraGroup.transform.DOLocalMoveX (-15, 2).SetDelay (0.5f).SetEase (Ease.InQuad).OnComplete (() => {
				BeforeStartShowMemberEnd();
			});
		}

		void BeforeStartShowMemberEnd()
		{
			cameraGroup.transform.DOLocalMoveX (0, 2).SetDelay (1f).SetEase (Ease.InQuad);
		}

		public void BackgroundOpenDisable(bool enable)
		{
			// Passes the flag straight to the background.
			background.DisableOpening (enable);
		}

		public void BackgroundOpen()
		{
			// StartStageDisplay runs only when the background reports that its opening has
			// finished.
			background.PlayOpening (StartStageDisplay);
		}

		/// <summary>
		/// Starts the stage once the opening ends: a 0.5 shake (about 0.25 s with decreaseFactor
		/// 2), then the character scale-up. The scale-up is needed because SetCharacter creates
		/// every slot at scale zero. After the camera pan starts, the controller is told that the
		/// start animation has finished.
		/// </summary>
		void StartStageDisplay()
		{
			// この時点ではキャラはまだ出てきてないので
			this.ScreenCameraShakeWithTime(0.5f);
			this.CharacterScaleUp();
			this.BeforeStartShowBackMember();
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnFinishStartAnimation();	
			});
		}

		IEnumerator EffectHideOnStart()
		{
			// Effects are suppressed for the first second of the scene.
			yield return new WaitForSeconds(1f);
			effectViewCheck = true;
		}

		public bool EffectHideTimeCheck()
		{
			return effectViewCheck;
		}

		/// <summary>
		/// While shake is positive, each camera is offset from its stored origin by a random point
		/// inside a sphere of radius shakeAmount. When the subtraction takes shake below zero, it
		/// is clamped to 0 and both cameras go back exactly to their origins.
		/// </summary>
		void Update()
		{
			if (shake > 0) 
			{
				// Both cameras get independent random offsets, so the front and background layers
				// jitter separately.
				frontSpriteCamera.transform.localPosition = originalPosCameraFront + Random.insideUnitSphere * shakeAmount;
				backSpriteCamera.transform.localPosition = originalPosCameraBackground + Random.insideUnitSphere * shakeAmount;
				shake -= Time.deltaTime * decreaseFactor;
				if (shake < 0) {
					shake = 0f;
					frontSpriteCamera.transform.localPosition = originalPosCameraFront;
					backSpriteCamera.transform.localPosition = originalPosCameraBackground;
				}
			}
		}

		/// <summary>
		/// キャラクター表示等の他カメラのアクティべーション
		/// </summary>
		/// <param name="set">If set to <c>true</c> set.</param>
		public void ActivateOtherCameras(bool set)
		{
			cameraGroup.gameObject.SetActive (set);
		}

		/// <summary>
		/// パーティ順序、攻撃陣営から、自身の誰を見せるかを判定
		/// </summary>
		/// <param name="direction">Direction.</param>
		public void HideCharacter(Direction direction) {
			Debug.Log("HideCharacter".WithColor("cyan"));
			this.stageCharacterDataList.ForEach(x => x.SetDirection(direction));
			switch (direction) {
				case Direction.Center://常時表示される物
					this.stageCharacterDataList.ForEach(x => {
						if( x.userId == userModel.UserId){//ログイン者
							x.ShowCharacter();
						} else if (x.partySequence == PartySequenceType.Front) {//自身フロント
							x.ShowCharacter();
						} else if (x.partySequence == PartySequenceType.Back) {//自身バック
							x.HideCharacter();
						}
					});
					break;
				case Direction.Left://左向きに表示される物
					this.stageCharacterDataList.ForEach(x => {
						if( x.userId == userModel.UserId){//userIdが自分自身だったら
							x.ShowCharacter();
						} else if (x.side == GvgBattleGuildSide.Rhs && x.partySequence == PartySequenceType.Back) {//攻撃陣営が自分なら
							x.ShowCharacter();
						} else {
							x.HideCharacter();
						}
					});
					break;
				case Direction.Right://右向きに表示される物
					this.stageCharacterDataList.ForEach(x => {
						if( x.userId == userModel.UserId){//userIdが自分自身だったら
							x.ShowCharacter();
						} else if (x.side == GvgBattleGuildSide.Lhs && x.partySequence == PartySequenceType.Back) {//攻撃陣営が自分なら
							x.ShowCharacter();
						} else {
							x.HideCharacter();
						}

					});
					break;
			}
		}

		/// <summary>
		/// Shows every Lhs entry and the Front entries of the other side; the remaining entries,
		/// Rhs non-Front, are hidden.
		/// </summary>
		public void ShowOwnCharacter(){
			this.stageCharacterDataList.ForEach(x => {
				if (x.side == GvgBattleGuildSide.Lhs) {
					x.ShowCharacter();
				} else if (x.partySequence == PartySequenceType.Front) {//相手のフロント
					x.ShowCharacter();
				} else {
					x.HideCharacter();
				}
			});
		}
			
		/// <summary>
		/// Overwrites rather than adds to the remaining time, so a shorter call can cut a running
		/// shake short.
		/// </summary>
		public void ScreenCameraShakeWithTime(float term) {
			this.shake = term;
		}

		/// <summary>
		/// カメラからタッチしたところのRayを取得(通常の三次倍参照でRaycastを取る場合、backCAmeraとfrontCameraの値が同じなので、位置を判定できないので、frontCAmera限定)
		/// </summary>
		/// <returns>タッチしたPositionからRayを取得します</returns>
		/// <param name="position">Position.</param>
		public Ray TouchPositionRay(Vector3 position){
			return this.frontSpriteCamera.ScreenPointToRay (position);
		}
			

		/// <summary>
		/// お互いのシステム指令の技発動を受けた時🌟
		/// </summary>
		/// <param name="res">Res.</param>
		public void OnSystemScheduleInfo(Net.Socket.GvgBattle.Response.GvgBattleSystemScheduleInfoRes res, GvgBattleSiegeMode siegeMode)
		{
			CharacterPositionCheck (siegeMode);

			// A null or empty influence array skips all three act coroutines.
			if (res.systemAiAct.influence != null && res.systemAiAct.influence.Length > 0) {
				switch (siegeMode) {
				case GvgBattleSiegeMode.Field:
					StartCoroutine(OnUserActField(res.systemAiAct));
					break;
				case GvgBattleSiegeMode.Siege:
					StartCoroutine(OnUserActSiege(res.systemAiAct));
					break;
				case GvgBattleSiegeMode.Recovery:
					StartCoroutine(OnUserActRecovery(res.systemAiAct));
					break;
				}
			}

			if (siegeMode == GvgBattleSiegeMode.Field) {
				OnArtAct (res.artHistory);
			}

			//神魔攻撃
			StartCoroutine(OnUltimateArtAct(res.ultimateArtHistory));

			// Status DefaultIndex hides the ultimate buff icon on every entry.
			if (res.gvgSituationHistory.ultimateArt.status == (int)GvgBattleUltimateArtStatusType.DefaultIndex) {
				this.stageCharacterDataList.ForEach(x => x.characterAction.UltimateBuffVisible(false, res.gvgSituationHistory.ultimateArt.status));
			}

			//蘇生モードで、神魔の表示は消える
			if (siegeMode == GvgBattleSiegeMode.Recovery) {
				this.stageCharacterDataList.ForEach(x => x.characterAction.UltimateBuffVisible(false, res.gvgSituationHistory.ultimateArt.status));
			}else if (res.gvgSituationHistory.ultimateArt.status == (int)GvgBattleUltimateArtStatusType.InTime){	//神魔攻撃中
				//自分の値表示
				if( this.ownGuildId == res.gvgSituationHistory.ultimateArt.winGuildDataId){
					this.stageCharacterDataList.ForEach(x => {
						GvgBattleGuildMemberModel gvgGuildMemberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId);
						if( gvgGuildMemberModel.IsOurSide()){
							//自分の表示
							x.characterAction.UltimateBuffVisible(true, res.gvgSituationHistory.ultimateArt.status);
						}
						else{
							//相手は非表示
							x.characterAction.UltimateBuffVisible(false, res.gvgSituationHistory.ultimateArt.status);
						}
					});
				}else{	//自分が相手のギルドを攻撃中
					this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsEnemySide()).ForEach(x => {
						if(siegeMode == GvgBattleSiegeMode.Siege){	//攻城戦
							//攻城戦では相手に表示しない
							x.characterAction.UltimateBuffVisible(false, res.gvgSituationHistory.ultimateArt.status);
						}else{
							//自分以外に表示
							x.characterAction.UltimateBuffVisible(true, res.gvgSituationHistory.ultimateArt.status);
						}
					});					
				}
			}

			// Runs after the mode-specific work so shields match the refreshed isFront values; it
			// does nothing in SP mode.
			CounterShieldEffectSetup (siegeMode);
		}

		/// <summary>
		/// Waits 0.5 s only when there are influences. Each influence is matched to an entry by
		/// receivedUserId, and only targets with isFront set react. Each plays DamagedMotion and
		/// then shows the value at 1.5 size. actionFlag values 1–6 map to Damage, Recovery,
		/// AttackBuff, DefenceBuff, MagicAttackBuff and MagicDefenceBuff; any other value shows no
		/// number.
		/// </summary>
		private IEnumerator OnUltimateArtAct(GvgBattleStartUltimateArtData data){
			if (data.ultimateArtInfluence.Length > 0) {
				yield return new WaitForSeconds (0.5f);
				data.ultimateArtInfluence.ForEach (x => {
					Debug.Log ( ("神魔の攻撃！！！ --> target userid : " + x.receivedUserId.ToString () + ", Damage : " + x.actionValue.ToString ()).WithColor("red") );
					var target = this.stageCharacterDataList.Find (y => y.userId == x.receivedUserId);
					if ( target != null ) {
						var characterAction = target.characterAction;
						if (characterAction.isFront) {
							//攻撃のモーション
							characterAction.DamagedMotion(characterAction, x.receivedUserId, x.actionValue);

							//フロントにいないと攻撃を受けない
							var size = 1.5f;
							switch (x.actionFlag) {
							case 1:
								ViewCharacterActionValue(characterAction, x.actionValue, ActionFlag.Damage, size, true);
								break;
							case 2:
								ViewCharacterActionValue(characterAction, x.actionValue, ActionFlag.Recovery, size, true);
								break;
							case 3:
								ViewCharacterActionValue(characterAction, x.actionValue, ActionFlag.AttackBuff, size, true);
								break;
							case 4:
								ViewCharacterActionValue(characterAction, x.actionValue, ActionFlag.DefenceBuff, size, true);
								break;
							case 5:
								ViewCharacterActionValue(characterAction, x.actionValue, ActionFlag.MagicAttackBuff, size, true);
								break;
							case 6:
								ViewCharacterActionValue(characterAction, x.actionValue, ActionFlag.MagicDefenceBuff, size, true);
								break;
							}
						}
					}
				});
			}
		}

		/// <summary>
		/// ユーザーArt発動⚡
		/// </summary>
		/// <param name="data">Data.</param>
		public void OnArtAct(GvgBattleStartArtData data){
			// Forwards the art influences to the controller only when there is at least one.
			if (data.artInfluence.Count () > 0) {
				ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
					controller.OnShowNightmareWithAffect(data.artInfluence);
				});
			}
		}
			

		/// <summary>
		/// 観賞モードのユーザーアートの時一斉にエフェクトが発動
		/// </summary>
		/// <returns>The start affect.</returns>
		public IEnumerator SummonStartAffect(GvgBattleArtInfluenceData[] artData)
		{
			yield return new WaitForSeconds (2);
			this.effectNum = 0;
			artData.ForEach(x => {
				Debug.LogWarning("Ultimate Art target = " + x.receivedUserId.ToString() + ", " + x.actionFlag.ToString() + "//" + x.actionValue.ToString());
				var target = this.stageCharacterDataList.Find (y => y.userId == x.receivedUserId);
				if(target == null || target.characterAction == null)
				{
					return;
				}
				var characterAction = target.characterAction;
				if(characterAction.isAlive){
					// Effect index: 1 for damage, 5 for recovery, 3 for a positive buff, 4 for a
					// negative buff.
					switch(x.actionFlag)
					{
					case 1://ダメージ時はヒット
						this.effectNum = 1;
						break;
					case 2://回復はエフェクトなし
						this.effectNum = 5;
						break;
					case 3://バフ系はバフの色と音が同じ、デバフはヒット
					case 4:
					case 5:
					case 6:
						if(x.actionValue > 0)
						{
							this.effectNum = 3;
						}
						else if(x.actionValue < 0)
						{
							this.effectNum = 4;
						}
						break;
					}
					//フラグを変換（gvgに合わせるため※ArtのActionFlagと　Ultimateのフラグの意味が違うため
					switch(x.actionFlag)
					{
		
					case 1://ダメージ時はヒット
						this.flagCheck = ActionFlag.Damage;
						break;
					case 2://回復はエフェクトなし
						this.flagCheck = ActionFlag.Recovery;
						break;
					case 3://バフ系はバフの色と音が同じ、デバフはヒット
						this.flagCheck = ActionFlag.AttackBuff;
						break;
					case 4:
						this.flagCheck = ActionFlag.DefenceBuff;
						break;
					case 5:
						this.flagCheck = ActionFlag.MagicAttackBuff;
						break;
					case 6:
						this.flagCheck = ActionFlag.MagicDefenceBuff;
						break;
					}

					// SPFXエフェクトの生成
					var effectPrefab = Instantiate(this.battleResourceManager.SpecialAttckEffect[this.effectNum], Vector3.zero, Quaternion.identity);
					effectPrefab.transform.SetParent(this.sceneEffectRoot);
					effectPrefab.transform.localScale = Vector3.one;
					effectPrefab.transform.position = characterAction.buffPos2.transform.position;
					effectPrefab.transform.GetComponent<SPFX.SPFXInstance>().KickTrigger(1);

					//Sortingorderの指定
					effectPrefab.layer = LayerMask.NameToLayer (LayerType.FrontSprite.ToString ());

					//一定時間経つと削除
					var effectDel = effectPrefab.AddComponent<EffectDel>();
					effectDel.selfcheck = true;
					effectDel.timerForDelLim = 3f;

					// Only damage plays the hit motion, and it passes 0 as the value.
					if(x.actionFlag == 1){
						characterAction.DamagedMotion(target.characterAction, x.receivedUserId, 0);
					}

					//ダメージ値表示
					ViewCharacterActionValue(target.characterAction, x.actionValue, this.flagCheck, 1f, true);
				}
			});
		}

		/// <summary>
		/// 主人公の声の再生
		/// </summary>
		public void PlayArtVoice()
		{
			// Uses the first entry whose action is flagged isMyCharacter; SetCharacter sets that
			// flag only for the logged-in member.
			this.stageCharacterDataList.Find (x => x.characterAction.isMyCharacter).characterAction.PlayArtVoice ();
		}

		/// <summary>
		/// Chooses the field layout without moving anyone: NormalFront when the logged-in member is
		/// front, otherwise NormalBack.
		/// </summary>
		public void SetBattleModeFieldInitializable()
		{
			this.unitPositionMap = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(this.userModel).IsFront() ? CharacterPositionMap.NormalFront : CharacterPositionMap.NormalBack;
		}

		/// <summary>
		/// Entry into siege at start-up. Durations and delays of 0 make the camera, background and
		/// character changes immediate. The comrade sequence waits for the background, and the
		/// callback waits only for the comrade sequence; the enemy sequence is not awaited.
		/// </summary>
		public IEnumerator SetBattleModeSiegeInitializable(Action callback = null)
		{
			this.unitPositionMap = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(this.userModel).IsFront() ? CharacterPositionMap.NormalFront : CharacterPositionMap.NormalBack;
			bool isSequenceCompleted = false;
			StartCoroutine(CameraChangeFieldToSiegeSequence(0));
			gvgSiegeEnemyManager.Activate(battleResourceManager, 0, enemyGuildId);
			bool isBackgroundCompleted = false;
			StartCoroutine(background.ChangeFieldToSiegeSequence(0, 0, 0, spModeCheck, () => { isBackgroundCompleted = true; }));
			StartCoroutine(ComradeChangeFieldToSiegeSequence(() => isBackgroundCompleted, () => { isSequenceCompleted = true; }));
			StartCoroutine(EnemyChangeFieldToSiegeSequence());
			yield return new WaitUntil(() => isSequenceCompleted);
			if (callback != null) {
				callback();
			}
		}

		/// <summary>
		/// Entry into recovery at start-up, all with zero timing. The guild ship, the comrades and
		/// the enemies each wait for the background to finish; the callback waits only on the
		/// comrade sequence.
		/// </summary>
		public IEnumerator SetBattleModeRecoveryInitializable(Action callback = null)
		{
			this.unitPositionMap = CharacterPositionMap.Recovery;
			bool isSequenceCompleted = false;
			bool isBackgroundCompleted = false;
			StartCoroutine(this.background.ChangeFieldToRecoverySequence(0, 0, spModeCheck, () => { isBackgroundCompleted = true; }));
			StartCoroutine(this.gvgRivivalShip.ActivateWaitAsync(this.battleResourceManager, 0, this.ownGuildId, () => isBackgroundCompleted));
			StartCoroutine(ComradeChangeFieldToRecoverySequence(() => isBackgroundCompleted, () => { isSequenceCompleted = true; }));
			StartCoroutine(EnemyChangeFieldToRecoverySequence(() => isBackgroundCompleted));
			yield return new WaitUntil(() => isSequenceCompleted);
			if (callback != null) {
				callback();
			}
		}

		/// <summary>
		/// Field to siege during play. It waits 1.5 s, then runs a 2 s camera change alongside the
		/// background change delayed by backgroundChangeDelayTime. The callback runs once both the
		/// comrade and the enemy sequences report back. The siege sound is skipped in SP mode.
		/// </summary>
		public IEnumerator SetBattleModeSiegeFromField(Action callback = null)
		{
			this.unitPositionMap = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(this.userModel).IsFront() ? CharacterPositionMap.NormalFront : CharacterPositionMap.NormalBack;
			Debug.Log("通常モードから攻城戦になる場合".WithColor("white"));
			yield return new WaitForSeconds (1.5f);
			bool isComradeCompleted = false;
			bool isEnemyCompleted = false;
			StartCoroutine(CameraChangeFieldToSiegeSequence(2));
			this.gvgSiegeEnemyManager.Activate (this.battleResourceManager, 0, this.enemyGuildId);
			bool isBackgroundCompleted = false;
			StartCoroutine(this.background.ChangeFieldToSiegeSequence(2, 1, backgroundChangeDelayTime, spModeCheck, () => { isBackgroundCompleted = true; }));
			StartCoroutine(ComradeChangeFieldToSiegeSequence(() => isBackgroundCompleted, () => { isComradeCompleted = true; }));
			StartCoroutine(EnemyChangeFieldToSiegeSequence(() => { isEnemyCompleted = true; }));

			//セリフの再生
			if( !SpModeCheck ) {
				SeManager.PlayFieldToSiegeSe ();
			}

			yield return new WaitUntil(() => isEnemyCompleted && isComradeCompleted);
			if (callback != null) {
				callback();
			}
		}


		/// <summary>
		/// Field to recovery during play. The ship, comrade and enemy sequences all start now but
		/// each waits for the background; the callback needs both the comrade and the enemy
		/// sequence to finish.
		/// </summary>
		public IEnumerator SetBattleModeRecoveryFromField(Action callback = null)
		{
			this.unitPositionMap = CharacterPositionMap.Recovery;
			Debug.Log("通常モードから蘇生モードになる場合".WithColor("white"));
			bool isComradeCompleted = false;
			bool isEnemyCompleted = false;

			bool isBackgroundCompleted = false;
			StartCoroutine(this.background.ChangeFieldToRecoverySequence(0, backgroundChangeDelayTime, spModeCheck, () => { isBackgroundCompleted = true; }));
			StartCoroutine(this.gvgRivivalShip.ActivateWaitAsync(this.battleResourceManager, 0, this.ownGuildId, () => isBackgroundCompleted));

			StartCoroutine(ComradeChangeFieldToRecoverySequence(() => isBackgroundCompleted, () => { isComradeCompleted = true; }));
			StartCoroutine(EnemyChangeFieldToRecoverySequence(() => isBackgroundCompleted, () => { isEnemyCompleted = true; }));
			yield return new WaitUntil(() => isEnemyCompleted && isComradeCompleted);
			if (callback != null) {
				callback();
			}
		}

		/// <summary>
		/// Siege to field. The position map is updated first, but characters are not moved here. It
		/// waits until the siege enemy is ready. The background's first callback releases the
		/// guild-ship pause, and its second releases the comrade and enemy sequences. The callback
		/// needs comrades, enemies and ship.
		/// </summary>
		public IEnumerator SetBattleModeFieldFromSiege(Action callback = null)
		{
			//キャラの所属位置を更新、画像の場所はここで変更しない
			this.unitPositionMap = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(this.userModel).IsFront() ? CharacterPositionMap.NormalFront : CharacterPositionMap.NormalBack;
			Debug.Log("攻城戦から通常モードになる場合".WithColor("white"));

			yield return new WaitUntil(() => this.gvgSiegeEnemyManager.IsEnemyReady );

			bool isComradeCompleted = false;
			bool isEnemyCompleted = false;
			bool isSiegePause = false;
			bool isBackgroundCompleted = false;
			bool isGuildShipCompleted = false;
			StartCoroutine(this.background.ChangeSiegeToFieldSequence(2, backgroundChangeDelayTime, spModeCheck,
				() => {
					isSiegePause = true;
				}, () => {
					isBackgroundCompleted = true;
				}));
			StartCoroutine(this.gvgSiegeEnemyManager.PauseWaitAsync(() => isSiegePause, () => { isGuildShipCompleted = true; }));
			StartCoroutine(CameraChangeSiegeToFieldSequence(2));
			StartCoroutine(ComradeChangeSiegeToFieldSequence(() => isBackgroundCompleted, () => { isComradeCompleted = true; }));
			StartCoroutine(EnemyChangeSiegeToFieldSequence(() => isBackgroundCompleted, () => { isEnemyCompleted = true; }));
			yield return new WaitUntil(() => isEnemyCompleted && isComradeCompleted && isGuildShipCompleted);
			if (callback != null) {
				callback();
			}
		}

		/// <summary>
		/// Recovery to field. The revival ship is paused at once rather than moved. The comrade
		/// sequence uses a 2 s gap between the transport-out and revive effects.
		/// </summary>
		public IEnumerator SetBattleModeFieldFromRecovery(Action callback = null)
		{
			this.unitPositionMap = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(this.userModel).IsFront() ? CharacterPositionMap.NormalFront : CharacterPositionMap.NormalBack;
			Debug.Log("蘇生モードから通常モードになる場合".WithColor("white"));
			bool isComradeCompleted = false;
			bool isEnemyCompleted = false;

			this.gvgRivivalShip.Pause(null);	//蘇生のギルドシップは移動でなくポーズ
			bool isBackgroundCompleted = false;
			StartCoroutine(this.background.ChangeRecoveryToFieldSequence(1, backgroundChangeDelayTime, spModeCheck, () => { isBackgroundCompleted = true; }));
			StartCoroutine(ComradeChangeRecoveryToFieldSequence(2, () => isBackgroundCompleted, () => { isComradeCompleted = true; }));
			StartCoroutine(EnemyChangeRecoveryToFieldSequence(() => isBackgroundCompleted, () => { isEnemyCompleted = true; }));
			yield return new WaitUntil(() => isEnemyCompleted && isComradeCompleted);
			if (callback != null) {
				callback();
			}
		}

		/// <summary>
		/// Moves the front camera to (1.5, 1.5, -70) and scales both sprite roots to 0.8 over
		/// delayTime. The coroutine ends at once while the tweens keep running, so callers do not
		/// wait on it.
		/// </summary>
		IEnumerator CameraChangeFieldToSiegeSequence(float delayTime)
		{
			this.frontSpriteCamera.transform.DOLocalMove(new Vector3(1.5f, 1.5f, -70), delayTime).SetEase(Ease.InQuad);
			this.backSpriteRoot.DOScale(Vector3.one * 0.8f, delayTime).SetEase(Ease.InExpo);
			this.frontSpriteRoot.DOScale(Vector3.one * 0.8f, delayTime).SetEase(Ease.InExpo);
			yield break;
		}

		/// <summary>
		/// 主人公側の通常モードから攻城戦切り替えの動き
		/// </summary>
		/// <param name="waitFunc"></param>
		/// <param name="callback"></param>
		/// <returns></returns>
		IEnumerator ComradeChangeFieldToSiegeSequence(Func<bool> waitFunc, Action callback = null)
		{
			var comradeStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsOurSide());
			//見えるユーザー
			var showStageCharacterItr = comradeStageCharacterItr.Where(x => x.characterAction.standPositionNumber <= 5 || x.userId == userModel.UserId);
			//消すユーザー
			var hideStageCharacterItr = this.stageCharacterDataList.Except(showStageCharacterItr);
			//見えたユーザーを消して動かす。ステータスバーも非表示にする
			hideStageCharacterItr.ForEach(x => x.characterAction.VisualizeCharacter(false));
			showStageCharacterItr.ForEach(x => {
				x.characterAction.ActionRun(true);
			});
			yield return new WaitUntil(waitFunc);

			showStageCharacterItr.ForEach(x => {
				x.characterAction.ActionRun(false);
			});
			showStageCharacterItr.ForEach(x => x.characterStatus.ReInit());
			hideStageCharacterItr.ForEach(x => x.characterStatus.gameObject.SetActive(false));

			// One flag per walk. Each walk gets the index of its own flag (Count - 1 right after
			// Add), so the first mover sets flag 0. When nobody walks, the list is empty and the
			// wait ends immediately.
			var checkList = new List<bool>();
			showStageCharacterItr.For((elem, index) => {
				if (elem.characterAction.standPositionNumber <= 5) {
					checkList.Add(false);
					// Stand positions are 1-based: position 3 walks to element 2 of the current
					// map.
					Vector3 unitPos = this.battleResourceManager.SpineCharacterPositionMap[this.unitPositionMap][elem.characterAction.standPositionNumber - 1].position;
					elem.characterAction.MoveCharacter(unitPos, x => checkList[x] = true, checkList.Count - 1);
					elem.characterStatus.ReInit();
				} else if (elem.userId == userModel.UserId) {
					// A logged-in user outside positions 1–5 walks to the last slot of the map,
					// except under NormalFront.
					if (this.unitPositionMap != CharacterPositionMap.NormalFront){
						checkList.Add(false);
						Vector3 unitPos = this.battleResourceManager.SpineCharacterPositionMap[this.unitPositionMap].Last().position;
						elem.characterAction.MoveCharacter(unitPos, x => checkList[x] = true, checkList.Count - 1);
					}
				}
				elem.characterAction.standMapNumber = this.unitPositionMap;
			});
			yield return new WaitWhile(() => checkList.Any(x => !x));

			// After the walks, every comrade's inner characterPos is tweened back to its local
			// origin so the body lines up with its slot again.
			comradeStageCharacterItr.ForEach(x => x.characterAction.characterPos.transform.DOLocalMove(Vector3.zero, backgroundChangeDelayTime).SetEase(Ease.OutQuad));
			if( callback != null ) {
				callback();
			}
		}

		/// <summary>
		/// 敵側の通常モードから攻城戦切り替えの動き
		/// </summary>
		/// <param name="callback"></param>
		/// <returns></returns>
		IEnumerator EnemyChangeFieldToSiegeSequence(Action callback = null)
		{
			var enemyStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsEnemySide() && x.characterAction.isFront);
			bool isChanged = false;
			enemyStageCharacterItr.ForEach(x => {
				StartCoroutine(x.characterAction.DeadDisappearToSiegeSequence(() => isChanged = true));
				x.characterStatus.gameObject.SetActive(false);
				x.characterAction.standMapNumber = this.unitPositionMap;
			});
			yield return new WaitUntil(() => isChanged);

			enemyStageCharacterItr.ForEach(x => {
				x.characterAction.spineMesh.enabled = false;
				x.characterAction.spineCharacterShadow.SetActive(false);
				x.characterAction.characterPos.transform.DOLocalMove(Vector3.zero, backgroundChangeDelayTime).SetEase(Ease.OutQuad);
			});
			if (callback != null) {
				callback();
			}
		}
		/// <summary>
		/// フェイルセーフ時のキャラを出さないような実装
		/// </summary>
		public void EnemyHideForFailSafe(){
			var enemyStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsEnemySide() && x.characterAction.isFront);
			enemyStageCharacterItr.ForEach(x => {
				x.characterAction.spineMesh.enabled = false;
				x.characterAction.spineCharacterShadow.SetActive(false);
			});
		}

		/// <summary>
		/// 主人公側通常モードから蘇生モードの動き
		/// </summary>
		/// <param name="waitFunc"></param>
		/// <param name="callback"></param>
		/// <returns></returns>
		IEnumerator ComradeChangeFieldToRecoverySequence(Func<bool> waitFunc, Action callback = null)
		{
			var comradeStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsOurSide());
			var showStageCharacterItr = comradeStageCharacterItr.Where(x => x.characterAction.standPositionNumber <= 5 || x.userId == userModel.UserId);
			var hideStageCharacterItr = this.stageCharacterDataList.Except(showStageCharacterItr);
			//見えたユーザーを消して動かす。ステータスバーも非表示にする
			hideStageCharacterItr.ForEach(x => x.characterAction.VisualizeCharacter(false, true));
			//見えなかったものを表示
			showStageCharacterItr.ForEach(x => x.characterAction.VisualizeCharacter(true, true));
			yield return new WaitUntil(waitFunc);

			var checkList = new List<bool>();
			comradeStageCharacterItr.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsLhs()).For((elem, index) => {
				if (elem.characterAction.standPositionNumber <= 5) {
					checkList.Add(false);
					Vector3 unitPos = this.battleResourceManager.SpineCharacterPositionMap[this.unitPositionMap][elem.characterAction.standPositionNumber - 1].position;
					elem.characterAction.MoveCharacter(unitPos, x => checkList[x] = true, checkList.Count - 1);
					elem.characterStatus.ReInit();
				} else if (elem.userId == userModel.UserId) {
					if (this.unitPositionMap != CharacterPositionMap.NormalFront) {
						checkList.Add(false);
						Vector3 unitPos = this.battleResourceManager.SpineCharacterPositionMap[this.unitPositionMap].Last().position;
						elem.characterAction.MoveCharacter(unitPos, x => checkList[x] = true, checkList.Count - 1);
					}

				}
				elem.characterAction.standMapNumber = this.unitPositionMap;
			});
			yield return new WaitWhile(() => checkList.Any(x => !x));

			comradeStageCharacterItr.ForEach(x => x.characterAction.characterPos.transform.DOLocalMove(Vector3.zero, backgroundChangeDelayTime).SetEase(Ease.OutQuad));
			if( callback != null ) {
				callback();
			}
		}
		/// <summary>
		/// 敵側通常時から蘇生モード時の動き
		/// </summary>
		/// <param name="waitFunc"></param>
		/// <param name="callback"></param>
		/// <returns></returns>
		IEnumerator EnemyChangeFieldToRecoverySequence(Func<bool> waitFunc, Action callback = null)
		{
			var enemyStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsEnemySide());
			enemyStageCharacterItr.ForEach(x => x.characterAction.standMapNumber = this.unitPositionMap);
			yield return new WaitUntil(waitFunc);

			enemyStageCharacterItr.ForEach(x => {
				x.characterAction.characterPos.transform.DOLocalMove(Vector3.zero, backgroundChangeDelayTime).SetEase(Ease.OutQuad);
				x.characterAction.VisualizeCharacter(false);
			});
			if( callback != null ) {
				callback();
			}
		}

		/// <summary>
		/// After waitTime, returns the front camera to (0, 0, -70) and both roots to scale 1 over
		/// 0.5 s, undoing CameraChangeFieldToSiegeSequence.
		/// </summary>
		IEnumerator CameraChangeSiegeToFieldSequence(float waitTime, Action callback = null)
		{
			yield return new WaitForSeconds(waitTime);
			this.frontSpriteCamera.transform.DOLocalMove(new Vector3(0f, 0f, -70), 0.5f).SetEase(Ease.InQuad);
			this.backSpriteRoot.DOScale(Vector3.one, 0.5f).SetEase(Ease.InExpo);
			this.frontSpriteRoot.DOScale(Vector3.one, 0.5f).SetEase(Ease.InExpo);
		}

		/// <summary>
		/// 主人公側の攻城戦から通常モードへの切り替え時の動き
		/// </summary>
		/// <returns></returns>
		IEnumerator ComradeChangeSiegeToFieldSequence(Func<bool> waitFunc, Action callback = null)
		{
			var comradeStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsOurSide());
			//見えるユーザー
			var showStageCharacterItr = comradeStageCharacterItr.Where(x => x.characterAction.standPositionNumber <= 5 || x.userId == userModel.UserId);
			//消すユーザー
			var hideStageCharacterItr = this.stageCharacterDataList.Except(showStageCharacterItr);
			comradeStageCharacterItr.ForEach(x => x.characterAction.standMapNumber = this.unitPositionMap);
			yield return new WaitUntil(waitFunc);

			hideStageCharacterItr.ForEach(x => x.characterStatus.gameObject.SetActive(true));
			comradeStageCharacterItr.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsLhs()).For((elem, index) => {
				if (elem.characterAction.standPositionNumber <= 5) {
					elem.characterStatus.ReInit();
				}
				elem.characterAction.standMapNumber = this.unitPositionMap;
				elem.characterAction.ApearToFieldSequence();
			});
			if( callback != null ) {
				callback();
			}
		}
		/// <summary>
		/// 敵キャラ側の攻城戦から通常モードへの切り替え時の動き
		/// </summary>
		/// <returns></returns>
		IEnumerator EnemyChangeSiegeToFieldSequence(Func<bool> waitFunc, Action callback = null)
		{
			var enemyStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsEnemySide());
			enemyStageCharacterItr.ForEach(x => x.characterAction.standMapNumber = this.unitPositionMap);
			yield return new WaitUntil(waitFunc);

			enemyStageCharacterItr.ForEach(x => {
				x.characterAction.VisualizeCharacter(true, false);
				x.characterStatus.gameObject.SetActive(true);
				x.characterStatus.ReInit();
				x.characterAction.ApearToFieldSequence();
			});
			if( callback != null ) {
				callback();
			}
		}
		/// <summary>
		/// 主人公側の蘇生モードから通常モードへの切り替え時の動き
		/// </summary>
		/// <returns></returns>
		IEnumerator ComradeChangeRecoveryToFieldSequence(float waitTime, Func<bool> waitFunc, Action callback = null)
		{
			var comradeStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsOurSide());
			var recoveryStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsLhs() && x.characterAction.standPositionNumber <= 5);
			recoveryStageCharacterItr.ForEach(x => {
				x.characterAction.VisualizeCharacter(false);
				x.characterStatus.gameObject.SetActive(false);
				if (!spModeCheck) {
					var transportCharacterEffect = Instantiate (this.battleResourceManager.TransportCharacterEffect);
					transportCharacterEffect.transform.SetParent (this.OwnSpineContainer.transform, false);
					transportCharacterEffect.transform.localPosition = x.characterAction.transform.localPosition;
				}
			});
			yield return new WaitForSeconds(waitTime);

			comradeStageCharacterItr.Where(x => x.characterAction.standPositionNumber > 5).ForEach(x => x.characterAction.VisualizeCharacter(true, false));
			recoveryStageCharacterItr.ForEach(x => {
				if (!spModeCheck) {
					// The revive effect is parented to the character, turned 180° around y and
					// removed after 2 s.
					var effect = Instantiate(this.battleResourceManager.TransportUnitRevive, Vector3.zero, Quaternion.identity);
					effect.transform.SetParent(x.characterAction.transform, false);
					effect.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
					effect.layer = LayerMask.NameToLayer (LayerType.FrontSprite.ToString ());
					var effectDel = effect.AddComponent<EffectDel>();
					effectDel.selfcheck = true;
					effectDel.timerForDelLim = 2f;
				}
				Vector3 unitPos = this.battleResourceManager.SpineCharacterPositionMap[this.unitPositionMap][x.characterAction.standPositionNumber - 1].position;
				x.characterAction.transform.localPosition = unitPos;
			});
			// The character is placed in one frame and revealed with its status bar in the next.
			yield return null;
			recoveryStageCharacterItr.ForEach(x => {
				x.characterAction.VisualizeCharacter(true, false);
				x.characterStatus.gameObject.SetActive(true);
				x.characterStatus.ReInit();
			});
			//蘇生モードのキャラがいなくならないよう一時的にセンター表示時のみキャラを表示する
			HideCharacter(Direction.Center);

			if (!SpModeCheck) {
				//セリフは主人公限定。
				comradeStageCharacterItr.FirstOrDefault (x => x.userId == userModel.UserId).characterAction.PlayRecoveryVoice ();
			}
			
			// The remaining steps wait for the background. Only a logged-in back-rank user is
			// repositioned, to the last slot unless the map is NormalFront. Every Lhs comrade's
			// map is updated.
			yield return new WaitUntil(waitFunc);

			comradeStageCharacterItr.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsLhs()).For((elem, index) => {
				if (elem.characterAction.standPositionNumber <= 5) {
				} else if (elem.userId == userModel.UserId) {
					if (this.unitPositionMap != CharacterPositionMap.NormalFront) {
						Vector3 unitPos = this.battleResourceManager.SpineCharacterPositionMap[this.unitPositionMap].Last().position;
						elem.characterAction.transform.localPosition = unitPos;
					}
				}
				elem.characterAction.standMapNumber = this.unitPositionMap;
			});
			if( callback != null ) {
				callback();
			}
		}
		/// <summary>
		/// 敵キャラ側の蘇生モードから通常モードへの切り替え時の動き
		/// </summary>
		/// <returns></returns>
		IEnumerator EnemyChangeRecoveryToFieldSequence(Func<bool> waitFunc, Action callback = null)
		{
			var enemyStageCharacterItr = this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsEnemySide());
			enemyStageCharacterItr.ForEach(x => x.characterAction.standMapNumber = this.unitPositionMap);
			yield return new WaitUntil(waitFunc);

			enemyStageCharacterItr.ForEach(x => {
				x.characterAction.VisualizeCharacter(true, false);
				if (x.characterStatus.gameObject.activeInHierarchy) {
					x.characterStatus.gameObject.SetActive(true);
					x.characterStatus.ReInit();
				}
			});

			if( callback != null ) {
				callback();
			}
		}

		public void OnAddMember(int userId)
		{
			// Refreshes the joining member's status bar; the member must already have an entry in
			// the roster.
			var stageCharacterData = this.stageCharacterDataList.Find(x => x.userId == userId);
			stageCharacterData.characterStatus.ReInit();
		}

		/// <summary>
		/// Picks the layout from the new mode: Recovery, or NormalFront/NormalBack by the logged-in
		/// member's party position. It walks the Lhs entries at positions 1–5 and a logged-in
		/// back-rank user, and waits for every walk to finish. Only status bars that are active get
		/// refreshed.
		/// </summary>
		IEnumerator FrontPositionReset(GvgBattleSiegeMode newType, Action callback = null)
		{
			var player = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(userModel);
			if (newType == GvgBattleSiegeMode.Recovery) {
				this.unitPositionMap = CharacterPositionMap.Recovery;
			} else {
				this.unitPositionMap = player.IsFront () ? CharacterPositionMap.NormalFront : CharacterPositionMap.NormalBack;
			}

			var checkList = new List<bool>();
			this.stageCharacterDataList.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.userId).IsLhs()).For((elem, index) => {
				if (elem.characterAction.standPositionNumber <= 5) {
					checkList.Add(false);
					Vector3 unitPos = this.battleResourceManager.SpineCharacterPositionMap[this.unitPositionMap][elem.characterAction.standPositionNumber - 1].position;
					elem.characterAction.MoveCharacter(unitPos, x => checkList[x] = true, checkList.Count - 1);
					if (elem.characterStatus.gameObject.activeInHierarchy) {
						elem.characterStatus.ReInit();
					}
				} else if (elem.userId == player.UserId) {
					if (this.unitPositionMap != CharacterPositionMap.NormalFront) {
						checkList.Add(false);
						Vector3 unitPos = this.battleResourceManager.SpineCharacterPositionMap[this.unitPositionMap].Last().position;
						elem.characterAction.MoveCharacter(unitPos, x => checkList[x] = true, checkList.Count - 1);
					}
				}
			});
			yield return new WaitWhile(() => checkList.Any(x => !x));

			if (callback != null) {
				callback();
			}
		}

		/// <summary>
		/// 画面をズームするときののチェック
		/// </summary>
		/// <returns><c>true</c>, if check was zoomed, <c>false</c> otherwise.</returns>
		public bool ZoomCheck(){
			return this.isZooming;
		}

		/// <summary>
		/// カメラズームしながら、キャラを隠す動き
		/// </summary>
		/// <param name="attackerPos">Attacker position.</param>
		/// <param name="direction">Direction.</param>
		public void CameraZoom(GameObject attackerPos, Direction direction) {
			if (this.isZooming || !Config.Battle.BattleConfig.GvgCameraZoom) {
				return ;
			}
			ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnSetSpRecoveryButtonCoolTime(3f);
			});
			HideCharacter (Direction.Center);
			var cameraGroupOrignalPos = this.cameraGroup.position;
			isZooming = true;
			Vector3 pos = attackerPos.transform.position;
			// The z of the group's original position is kept, so only the framing shifts, not the
			// depth.
			var cameraTarget = new Vector3(pos.x, attackerPos.transform.position.y, cameraGroupOrignalPos.z);
			this.cameraGroup.DOMove(cameraTarget, 0.3f).SetEase(Ease.OutSine).OnComplete(() => {
				this.cameraGroup.DOMove(cameraGroupOrignalPos, 0.2f).SetEase(Ease.InQuad).SetDelay(1f).OnComplete(
					()=>{isZooming = false;}
				);

				foreach (Transform child in this.cameraGroup.transform) {
					// This completion runs once per child camera, so with two cameras the slide,
					// the arrow update and the HideCharacter call run twice.
					child.GetComponent<Camera>().DOFieldOfView(22f, 0.2f).SetEase(Ease.InQuad).SetDelay(1f).OnComplete( ()=>{
						SlideScreen (true);
						// Stays Field when no handler answers, which enables the arrow buttons.
						var siegeMode = GvgBattleSiegeMode.Field;
						ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
							siegeMode = controller.OnGetSiegeMode ();		
						});
						ActivateArrowButton (siegeMode == GvgBattleSiegeMode.Field);
						HideCharacter(direction);
					});
				}
			});
			foreach (Transform child in this.cameraGroup.transform) {
				child.GetComponent<Camera>().DOFieldOfView(17f, 0.3f).SetEase(Ease.OutSine);
			}
		}

		public void CharacterDie(int userId)
		{
			// Matches on characterAction.UserId rather than the entry's userId; an unknown id
			// returns without doing anything.
			var stageCharacterData = this.stageCharacterDataList.Find(x => x.characterAction.UserId == userId);
			if (stageCharacterData == null) {
				return;
			}
			stageCharacterData.characterAction.GvgCharacterDie(false, sceneEffectRoot);
		}

		public void RevivalBackgroundActivate(bool enable)
		{
			backgroundRevival.gameObject.SetActive (enable);
		}

		public void SetEffect(GameObject effectObj){
			// Passing false keeps the effect's local position, rotation and scale relative to
			// sceneEffectRoot.
			effectObj.transform.SetParent(sceneEffectRoot, false);
		}


		/// <summary>
		/// スペシャル攻撃する前に、カメラが移動する
		/// </summary>
		public void CameraMoveSpRecovery(){
			foreach (Transform child in this.cameraGroup.transform) {
				child.GetComponent<Camera>().DOFieldOfView(22f, 0.5f).SetEase(Ease.InQuad).SetDelay(0.3f);
			}
		}

		public void SlideScreen(bool enable){
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnSlideScreen(enable);		
			});
		}
		/// <summary>
		/// ArrowButtonの表示有無
		/// </summary>
		/// <param name="enable">If set to <c>true</c> enable.</param>
		public void ActivateArrowButton(bool enable){
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnActivateArrowButton(enable);		
			});
		}

		public void SkillNameView(int rare, string skillName){
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnSkillNameView(rare, skillName);		
			});
		}

		public void ShowSiegeDamage(int attackDamage, bool isMyCharacter) {
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnShowSiegeDamage(attackDamage, isMyCharacter);		
			});
		}

		/// <summary>
		/// Rank 0 means no target and returns. It hides the markers of every entry on the chosen
		/// side. For the enemy side only, isSelected is cleared on every entry except the one with
		/// memberRank. The marker is then shown on the first entry of that side with that rank.
		/// </summary>
		public void OnChangeOwnTarget(int memberRank, bool isOwn = false) {
			if( memberRank == 0 ) {
				return;
			}
			this.stageCharacterDataList.Where(x => x.characterAction.isOwn == isOwn).ForEach(x => x.characterAction.TargetMarkerHide(true));
			this.stageCharacterDataList.Where(x => x.characterAction.isOwn == isOwn && !isOwn && x.characterStatus.myMemberRank != memberRank).ForEach(x => { return x.characterAction.isSelected = false; });
			this.stageCharacterDataList.FirstOrDefault(x => x.characterAction.isOwn == isOwn && x.characterStatus.myMemberRank == memberRank).characterAction.UserTargetMarkerShow();
		}

		/// <summary>
		/// Refreshes the guild ids and recomputes isFront as stand position 1–5 (5 is front, 6 is
		/// not). Our visible members are updated in every mode; enemies are updated only in field
		/// mode, so in siege and recovery they keep their last value.
		/// </summary>
		void CharacterPositionCheck(GvgBattleSiegeMode mode){
			var gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
			this.ownGuildId = gvgBattleModel.OwnGuildDataId;
			this.enemyGuildId = gvgBattleModel.EnemyGuildDataId;
			var ownMemberList = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(this.ownGuildId);
			var enemyMemberList = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(this.enemyGuildId);

			ownMemberList.Where(x=>x.MemberRank <= viewMemberCount).ForEach(model => {
				var target = this.stageCharacterDataList.Find(x => x.userId == model.UserId);
				var action = target.characterAction;
				action.isFront = action.standPositionNumber <= 5 ? true : false;
				if (!target.characterStatus.gameObject.activeInHierarchy) {
					return true;
				}
				return false;
			});
			if( mode == GvgBattleSiegeMode.Field) {
				enemyMemberList.Where(x=>x.MemberRank <= viewMemberCount).ForEach(model => {
					var target = this.stageCharacterDataList.Find(x => x.userId == model.UserId);
					var action = target.characterAction;
					action.isFront = action.standPositionNumber <= 5 ? true : false;
					if (!target.characterStatus.gameObject.activeInHierarchy) {
						return true;
					}
					return false;
				});
			}
		}

		/// <summary>
		/// Collapses both ends of each target line to the origin and hides the selection mark on
		/// every character.
		/// </summary>
		public void CharacterTargetMarkClear(){
			this.stageCharacterDataList.Select(x => x.characterAction).ForEach(x => {
				x.connectedLine.SetPosition(0,Vector3.zero);
				x.connectedLine.SetPosition(1,Vector3.zero);
				x.connectedSelectedMark.SetActive(false);
			});
		}

		/// <summary>
		/// プレイ画面の配置開始時に通常攻撃を使われたキャラの配置をおかしくしていたので再配置
		/// </summary>
		void CharacterPositionReset()
		{
			Debug.Log("CharacterPositionReset".WithColor("cyan"));
			var gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
			this.ownGuildId = gvgBattleModel.OwnGuildDataId;
			this.enemyGuildId = gvgBattleModel.EnemyGuildDataId;
			var ownMemberList = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(this.ownGuildId);
			var enemyMemberList = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(this.enemyGuildId);
			var member = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(this.userModel);

			ownMemberList.Where(x=>x.MemberRank <= viewMemberCount).ForEach(model => {
				var target = this.stageCharacterDataList.Find(x => x.userId == model.UserId);
				var action = target.characterAction;
				int rank = action.standPositionNumber;
				Vector3 pos;
				if (member.IsFront()) {
					pos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalFront][rank - 1].position;
				} else {
					if (model.IsOwn()) {
						pos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalBack].Last().position;
					} else {
						pos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalBack][rank - 1].position;
					}
				}
				target.characterAction.transform.position = pos;
				return false;
			});
			enemyMemberList.Where(x=>x.MemberRank <= viewMemberCount).ForEach(model => {
				var target = this.stageCharacterDataList.Find(x => x.userId == model.UserId);
				var action = target.characterAction;
				int rank = action.standPositionNumber;
				Vector3 pos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalFront][rank - 1].position;
				pos = new Vector3(-pos.x, pos.y, pos.z);
				target.characterAction.transform.position = pos;
				return false;
			});
		}

		/// <summary>
		/// ユーザー技設定完了時に通知し、キャラに武器を設定する
		/// </summary>
		/// <param name="cardModel">Card model.</param>
		/// <param name="userId">User identifier.</param>
		public void OnUserActSetWeapon(CardModel cardModel, int userId)
		{
			// Gives the acting member's avatar the weapon of the card used.
			var characterAction = this.stageCharacterDataList.FirstOrDefault (x => x.userId == userId).characterAction;
			characterAction.spineAvatar.SkillUseSetWeapon (cardModel);
		}

		/// <summary>
		/// SPモードの攻撃実行前に通知し、SpModeのキャラクターに武器を設定する
		/// </summary>
		/// <param name="cardModel"></param>
		public void OnUserActChangeSpModeCharacter(CardModel cardModel)
		{
			// Puts the card's weapon on the SP recovery avatar instead of the stage character.
			this.spRecoveryMode.CreatedSpineAvatar.SkillUseSetWeapon (cardModel);
		}

		/// <summary>
		/// 通常モードのお互いが最初のスペシャル攻撃のとき⚡
		/// </summary>
		/// <returns>The user act animation.</returns>
		/// <param name="data">Data.</param>
		public IEnumerator OnUserActField(Net.Socket.GvgBattle.Response.GvgBattleUserActRes data, Action callbackUi = null){
			if( data.influence.Length == 0 || !effectViewCheck ) {
				yield break;
			}
			// ui表示と同時に実行されるエフェクトと攻撃モーション等は、ここでやります。
			yield return data.influence.For((elem, index) => {//攻撃側の影響だけを取り出した処理を見る

				var receivedMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(elem.actionUserId); // 攻撃側

				var characterData = this.stageCharacterDataList.Find(x => x.userId == elem.actionUserId);
				if (characterData == null) {
					Debug.Log ("influence正しいんか？　actionUserIdはこれでええの？ ".WithColor ("red") + elem.actionUserId);
					return null;
				}
				var characterAction = characterData.characterAction;
				var attackerPos = characterAction.AttackerPos.transform.position;

				switch (elem.ActionFlag) {
					case ActionFlag.Damage://この攻撃を受けたキャラクターの処理ダメージ
						characterAction.ActionCheck (attackerPos, data, index, this.stageCharacterDataList, !receivedMember.IsBack());
						break;
					case ActionFlag.Recovery://この攻撃を受けたキャラクターの処理回復
						var characterDataAnother = this.stageCharacterDataList.Find(x => x.userId == elem.receivedUserId); // 受け取る側
						if (characterDataAnother == null) {
							Debug.Log ("influence正しいんか？　receivedUserIdはこれでええの？ ".WithColor ("red") + elem.receivedUserId);
							return null;
						}
						var characterActionAnother = characterDataAnother.characterAction;
						if (elem.ActionType == ActionType.Skill) {
							characterAction.ActionCheck (attackerPos, data, index, this.stageCharacterDataList, !receivedMember.IsBack());
						}
						characterActionAnother.ActionRecovery ();
						break;
					case ActionFlag.AttackBuff://この攻撃を受けたキャラクターの処理バフ
					case ActionFlag.DefenceBuff:
					case ActionFlag.MagicAttackBuff:
					case ActionFlag.MagicDefenceBuff:
						characterAction.ActionCheck (attackerPos, data, index, this.stageCharacterDataList, receivedMember.IsFront());
						break;
				}

				// Influenceから自分の対象を取り出して、UIに送る。自分は受け取らない
				if( receivedMember.IsAi && elem.actionUserId == this.userModel.UserId ) {
					ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
						controller.OnReportSelfUsedCardMstId(elem.cardMstId);
					});
				}
				return null;
			});

			if(callbackUi != null){
				callbackUi();
			}
		}
		/// <summary>
		/// 攻城戦時に対象を表示する
		/// </summary>
		public void OnUserActSiegeTarget(){
			// Turns on the Marked state of the siege target's animator.
			this.gvgSiegeEnemyManager.TargetMarkAnimt.SetBool("Marked", true);
		}

		/// <summary>
		/// 攻城戦のスペシャル攻撃実行⚡
		/// </summary>
		/// <param name="data">Data.</param>
		public IEnumerator OnUserActSiege(Net.Socket.GvgBattle.Response.GvgBattleUserActRes data, Action callbackUi = null) {
			if( data.influence.Length == 0 || !effectViewCheck ) {
				yield break;
			}
			//受け取る側が自分ではないので　LhsとESideで変更なし
			yield return data.influence.Where(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(x.actionUserId).IsLhs()).For((elem, index) => {//攻撃側の影響だけを取り出した処理を見る
				// 実行者情報（ステージデータ）を取得
				var characterData = this.stageCharacterDataList.Find(x => x.userId == elem.actionUserId);
				if (characterData == null) {
					Debug.Log ("influence正しいんか？　actionUserIdはこれでええの？ ".WithColor ("red") + elem.actionUserId);
					return null;
				}

				if (elem.actionUserId == elem.receivedUserId) {
					// 対象者情報（ステージデータ）を取得
					var characterDataReceived = this.stageCharacterDataList.Find(x => x.userId == elem.receivedUserId);
					if (characterDataReceived == null) {
						Debug.Log ("influence正しいんか？　receivedUserIdはこれでええの？ ".WithColor ("red") + elem.receivedUserId);
						return null;
					}
					characterDataReceived.characterAction.ActionRecovery ();
				} else {
					if (elem.killed > 0 ) {
						ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
							controller.SiegeShipResult(true);	
						});
					}
					var characterAction = characterData.characterAction;
					var attackerPos = characterAction.isFront ? characterAction.AttackerPos.transform.position : characterAction.AttackerPosPlayerBack.transform.position;
					var gvgTargetPos = this.gvgSiegeEnemyManager.AttackerPos.position;
					gvgTargetPos += new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0f);
					characterAction.ActionCheckSiege (attackerPos, gvgTargetPos, data, false);
				}
				return null;
			});
			if(callbackUi != null){
				callbackUi();
			}
		}
		/// <summary>
		/// 蘇生モードのスペシャ説明⚡
		/// </summary>
		/// <param name="data">Data.</param>
		/// <param name="callbackUi">Callback.</param>
		public IEnumerator OnUserActRecovery(Net.Socket.GvgBattle.Response.GvgBattleUserActRes data, Action callbackUi = null){
			// Plays no character animation; it only calls the UI callback, and only when there are
			// influences and effects are enabled.
			if( data.influence.Length == 0 || !this.effectViewCheck ) {
				yield break;
			}

			if(callbackUi != null){
				callbackUi();
			}
		}

		/// <summary>
		/// キャラが攻撃しているアクションの実行を待って実行
		/// スペシャル攻撃全体を終了させるのにも利用・・・(タイミングあわず)
		/// </summary>
		/// <param name="callback">Callback.</param>
		public IEnumerator WaitActionAsync(Action callback) {
			yield return new WaitWhile(() => this.stageCharacterDataList.Any(x => x.characterAction.IsMoving) || !this.gvgSiegeEnemyManager.IsEnemyReady || isZooming);
			callback();
		}

		/// <summary>
		/// 配置を移行する
		/// </summary>
		/// <param name="memberModelItr">Member model itr.</param>
		/// <param name="callback">Callback.</param>
		public void OnPlayPositionChange(IEnumerable<GvgBattleGuildMemberModel> memberModelItr, TweenCallback callback) {
			memberModelItr.ForEach(member => {
				var guildModel = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn ();

				var target = this.stageCharacterDataList.Find(x => x.userId == member.UserId);
				target.characterAction.standPositionNumber = member.MemberRank;
				target.partySequence = member.PartySequence;
				if (member.UserId == this.userModel.UserId) {
					if( member.IsFront() ){
						target.characterAction.standMapNumber = CharacterPositionMap.NormalFront;
					}else if( member.IsBack() ){
						target.characterAction.standMapNumber = CharacterPositionMap.NormalBack;
					}
					var modeChange = Instantiate (this.battleResourceManager.ModeChange);
					modeChange.transform.SetParent (this.sceneEffectRoot, false);
					StartCoroutine (FrontPositionReset (guildModel.SiegeMode));
				}
				Vector3 unitPos;
				// A logged-in back-rank user goes to the last slot of its map; everyone else goes
				// to slot rank-1.
				if (member.UserId == this.userModel.UserId && member.IsBack()) {
					unitPos = this.battleResourceManager.SpineCharacterPositionMap[target.characterAction.standMapNumber].Last().position;
				} else {
					unitPos = this.battleResourceManager.SpineCharacterPositionMap[target.characterAction.standMapNumber][target.characterAction.standPositionNumber - 1].position;
				}
				if (member.IsRhs()) {
					// Reflecting over the x-axis normal negates x, so an Rhs member bound for (2,
					// 1, 0) walks to (-2, 1, 0).
					unitPos = Vector3.Reflect(unitPos, Vector3.right);
				}
				target.characterAction.MoveCharacter(unitPos, callback);
				target.characterStatus.ReInit();
			});
		}

		/// <summary>
		/// ゲーム開始時に必要な初期化ごと
		/// </summary>
		/// <param name="userModel">User model.</param>
		public void OnPlay(UserModel userModel)
		{
			this.userModel = userModel;
			spRecoveryMode.gameObject.SetActive (true); // 本来はメレータイプだけだが、取り敢えず表示させてみる

			var gvgBattleModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
			this.ownGuildId = gvgBattleModel.OwnGuildDataId;
			this.enemyGuildId = gvgBattleModel.EnemyGuildDataId;
			var ownMemberList = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(this.ownGuildId);
			var enemyMemberList = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(this.enemyGuildId);
			var ownMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn(this.userModel);

			// Comrades are appended, so this index only matters for enemies, which start inserting
			// at min(5, comrade count). With 15 comrades, enemies are inserted at 5–10 and the
			// rest appended, giving the load order: comrades 1–5, enemies 1–6, comrades 6–15,
			// enemies 7–15.
			var insertIndex = 0;
			ownMemberList.ForEach(x => {
				SetCharacter(x, true, ownMember.IsFront(), ref insertIndex);//自分側
			});
			if (this.avatarInitActList.Count >= 5) {
				insertIndex = 5;
			} else {
				insertIndex = this.avatarInitActList.Count;
			}
			enemyMemberList.ForEach(x => {
				SetCharacter(x, false, false, ref insertIndex);//敵側
			});
			// Runs the first initializer with a continuation that starts the next one, so avatars
			// load one after another in list order.
			this.avatarInitActList.FirstOrDefault()(this.SetAvatarInit(this.avatarInitActList.FirstOrDefault()));
			//敵キャラのIconの表示先とカメラの角度により非表示にする
			this.stageCharacterDataList.Where(x => x.characterAction.isMyCharacter == false).ForEach(x => x.characterAction.coolTimer.gameObject.SetActive(false));

			//通常攻撃をしたキャラクターがおかしくなる為、レイアウトをリセットする
			this.CharacterPositionReset();
		}

		/// <summary>
		/// Each entry initializes one avatar and calls its Action argument when that avatar reports
		/// back; SetAvatarInit links them into a chain.
		/// </summary>
		List<Action<Action>> avatarInitActList = new List<Action<Action>>();

		/// <summary>
		/// Returns without building anything for ranks above 15. The slot position comes from
		/// isOwnFront, which OnPlay passes as false for enemies, so enemies start on the NormalBack
		/// slots until CharacterPositionReset moves them. Parenting with false turns pos into a
		/// local position under the container. The slot starts at scale zero until
		/// CharacterScaleUp.
		/// </summary>
		void SetCharacter(GvgBattleGuildMemberModel memberModel, bool isComrade, bool isOwnFront, ref int insertIndex) {
			if (memberModel.MemberRank > viewMemberCount) {
				return ;
			}

			Vector3 pos;
			Transform hitPos;//攻撃時ヒットポジション用

			// Front case: the slot for rank r is element r-1 of NormalFront; the hit point is that
			// slot's first child.
			if(isOwnFront){
				pos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalFront][memberModel.MemberRank - 1].position;
				hitPos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalFront][memberModel.MemberRank - 1].GetChild(0);
			}else if(memberModel.IsOwn()){
				pos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalBack].Last().position;
				hitPos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalBack].Last().GetChild(0);
			}else{
				pos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalBack][memberModel.MemberRank - 1].position;
				hitPos = this.battleResourceManager.SpineCharacterPositionMap[CharacterPositionMap.NormalBack][memberModel.MemberRank - 1].GetChild(0);
			}

			GameObject slot;
			if (isComrade) {//自分側
				slot = Instantiate(this.characterPositionSlot, pos, Quaternion.identity);
				// Slots are named by side and rank, for example Own3 or Enemy3.
				slot.name = "Own" + memberModel.MemberRank.ToString();
				slot.transform.SetParent (this.OwnSpineContainer, false);
			} else {//敵側
				slot = Instantiate(this.characterPositionSlotEnemy, pos, Quaternion.identity);
				slot.name = "Enemy" + memberModel.MemberRank.ToString();
				slot.transform.SetParent (this.EnemySpineContainer, false);
						
			}
			slot.transform.localScale = Vector3.zero;
			var characterAction = slot.GetComponent<CharacterActionView> ();
			characterAction.standPositionNumber = memberModel.MemberRank;
			characterAction.UserId = memberModel.UserId;
			characterAction.isOwn = isComrade;
			characterAction.isEnemy = !isComrade;
			characterAction.myMemberRecordGuildId = memberModel.GuildDataId;
			// Members that are neither front nor back keep the prefab's default standMapNumber.
			if( memberModel.IsFront() ) {
				characterAction.standMapNumber = CharacterPositionMap.NormalFront;
			}else if( memberModel.IsBack() ) {
				characterAction.standMapNumber = CharacterPositionMap.NormalBack;
			}
			var character = Instantiate(this.characterSpine, pos, Quaternion.identity);
			character.name = "SpineCharacter";
			character.transform.SetParent (characterAction.characterPos.transform);
			if (isComrade) {
				character.transform.localScale = Vector3.one * characterSpineSize;
			} else {
				character.transform.localScale = new Vector3(-1f, 1f, 1f) * characterSpineSize;
			}
			character.GetComponent<MeshRenderer>().sortingLayerName = LayerType.FrontSprite.ToString();
			var animator = character.GetComponent<Animator> ();
			animator.SetInteger ("RoleType", memberModel.RoleType);
			var characterModel = AriesSingleton<CharacterModelRepository>.Instance.MakeByCharacterMstId (memberModel.characterMstId);
			//武器が引き継がれないバグが発生、武器．外見のidが上手く引き継がれていない模様、　CardModelameがモデルとして引き継がれる理由があるのかが不明。
			var cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel (memberModel.cardMstId);
			//キャラの見た目が何も変わってないと表示の処理をしない→で見た目をいじるときにバグる可能性が出る可能性あり、設定を持ってくる
			if (isComrade) {
				avatarInitActList.Add(act => {
					character.transform.GetComponent<SpineAvatar> ().Initialize (characterModel , cardModel , x => {
						act();
					} );
				});
			} else {
				// Enemy initializers go in at the running index while it is 10 or less, then at
				// the end; each insert moves later comrade entries back by one.
				if (insertIndex <= 10) {
					avatarInitActList.Insert (insertIndex++, act => {
						character.transform.GetComponent<SpineAvatar> ().Initialize (characterModel, cardModel, x => {
							act();
						} );
					});
				} else {
					avatarInitActList.Add(act => {
						character.transform.GetComponent<SpineAvatar> ().Initialize (characterModel, cardModel, x => {
							act();
						} );
					});
				}
			}

			character.GetComponent<SpineMecanimEvents> ().characterUseType = SpineMecanimEvents.GameType.Gvg;
			characterAction.weaponType = cardModel.WeaponType;

			CharacterStatusUiView characterStatus = null;
			// characterStatus stays null unless the handler calls the callback during Execute.
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnInstantiateStatusUi(memberModel, characterAction, x => {
					characterStatus = x;
				});		
			});
			characterAction.characterStatus = characterStatus;
			characterAction.OwnSpineUnitContainer = characterAction.characterPos.transform;//Containerは親子にしちゃだめ(座標の計算が合わない)
			characterAction.Init (this, this.battleResourceManager, this.effectManager, character, memberModel.characterMstId, hitPos);
			// The logged-in member's character and status bar are flagged as the player's, its
			// magic object is shown and the SP view is bound to it.
			if( memberModel.IsOwn() ) {
				characterAction.isMyCharacter = true;
				characterStatus.isMyCharacter = true;
				characterAction.spineCharacterMagic.gameObject.SetActive(true);
				spRecoveryMode.Init (this, this.battleResourceManager, this.effectManager, characterAction);
			}
			this.AddStageCharacterDataList(characterAction, characterStatus, character.GetComponent<MeshRenderer>(), memberModel.UserId, memberModel.Side, memberModel.PartySequence);	// ここでこのキャラクターを画面から非アクティブにはできない。
		}

		/// <summary>
		/// キャラクターを等倍の大きさで表示する
		/// </summary>
		public void CharacterScaleUp(){
			// Restores full scale to the slots that SetCharacter created at scale zero.
			this.stageCharacterDataList.ForEach(x => x.characterAction.transform.localScale = Vector3.one);
		}

		/// <summary>
		/// 主人公のクールタイムゲージの表示
		/// </summary>
		public void ViewCharacterCoolTimeGauge() {
			// Starts a 4 s gauge on the player's character and a 3 s cool time on the SP recovery
			// button; the player's character must be in the roster.
			this.stageCharacterDataList.Select (x => x.characterAction).First (x => x.isMyCharacter).coolTimer.SetTimeGauge (4f);

			ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnSetSpRecoveryButtonCoolTime(3f);
			});
		}

		/// <summary>
		/// Julと違い、全体のロード・初期化が終わってからセットするため、ひとつずれた、Bugを防ぐためのコードです
		/// </summary>
		/// <returns>The user avatar init.</returns>
		/// <param name="act">Act.</param>
		Action SetAvatarInit(Action<Action> act) {
			var index = this.avatarInitActList.IndexOf (act);
			if( index < this.avatarInitActList.Count - 1 ) {
				return () => this.avatarInitActList[index + 1](this.SetAvatarInit(this.avatarInitActList[index + 1]));
			}
			return () => {};
		}

		/// <summary>
		/// 城破壊！
		/// </summary>
		public void SiegeDamage() {
			// Runs the siege enemy's damage sequence as a coroutine owned by this component.
			StartCoroutine(gvgSiegeEnemyManager.Damaged());
		}

		public void SpRecoveryGetSp(GameObject target, string val, float typeSize) {
			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnSpRecoveryGetSp(val, typeSize, target);	
			});
		}
		/// <summary>
		/// 吹き出し表示
		/// </summary>
		public void ViewChatTextInStage(int userID, string val, ChatStampMstModel stampModel, int type){
			// Chat from users without a character is ignored. Otherwise the bubble anchor and the
			// front flag go to the controller.
			var findTarget = this.stageCharacterDataList.Find (x => x.userId == userID);
			if (findTarget == null) {
				return ;
			}

			ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnViewChatTextInStage(val, stampModel, type, findTarget.characterAction.chatPos, findTarget.characterAction.isFront);	
			});
		}
		/// <summary>
		/// フロントカメラでの表示位置
		/// </summary>
		/// <returns>The target position at front camera.</returns>
		/// <param name="obj">Object.</param>
		public Vector3 GetTargetPositionAtFrontCamera(GameObject obj){
			// Projects a world position through the front camera into screen pixels; z is the
			// distance in front of that camera.
			return frontSpriteCamera.WorldToScreenPoint (obj.transform.position);
		}
		public Vector3 GetTargetPositionAtFrontCameraPos(Vector3 objPos){
			return frontSpriteCamera.WorldToScreenPoint (objPos);
		}
		/// <summary>
		/// ヒット時に表示するダメージ/回復/バフを表示する処理
		/// </summary>
		/// <param name="characterActionView">Character action view.</param>
		/// <param name="damage">Damage.</param>
		/// <param name="actionflag">Actionflag.</param>
		public void ViewCharacterActionValue(CharacterActionView characterActionView, int damage, ActionFlag actionflag, float typeSize, bool isOwns, bool isMyCharacter = false){
			GameObject effectPosObject = null;
			switch (actionflag) {
			case ActionFlag.Damage:
			case ActionFlag.Recovery:
				effectPosObject = characterActionView.damagePos;
				break;
			default:
				if (buffType) {
					buffType = false;
					effectPosObject = characterActionView.buffPos2;	
				} else {
					buffType = true;
					effectPosObject = characterActionView.buffPos3;
				}
				break;
			}

			ExecuteEvents.Execute<IGvgBattlePlayEventHandler> (BaseController.Instance.gameObject, null, (controller, edata) => {
				controller.OnViewCharacterActionValue(damage, actionflag, typeSize, effectPosObject, isOwns, isMyCharacter);
			});
		}

		private void AddStageCharacterDataList(CharacterActionView characterAction, CharacterStatusUiView characterStatus,
			MeshRenderer avatarMesh, int userId, GvgBattleGuildSide side, PartySequenceType sequence)
		{
			// Pairs the action view, status bar and avatar mesh under the member's id, side and
			// party position.
			var data = new StageCharacterData
			{
				userId = userId,
				partySequence = sequence,
				side = side,
				characterAction = characterAction,
				characterStatus = characterStatus,
				avatarMesh = avatarMesh
			};
			this.stageCharacterDataList.Add(data);
		}

		/// <summary>
		/// Sp攻撃オープン時
		/// </summary>
		public void OpenSpRecovery(){
			spModeCheck = true;
			effectManager.EffectAllClear ();
			this.stageCharacterDataList.Select (x => x.characterAction).ForEach (x => x.CounterShieldEffectView (false));
			this.gvgSiegeEnemyManager.EnableEffect (false);
			spRecoveryMode.OpenSpRecovery();
			spModeContainerRoot.DOScale (Vector3.one * 0.5f, 0.5f).SetEase (Ease.InQuad);

			spModeContainerRoot.DOLocalMove (Vector3.forward * -36, 0.5f).SetEase(Ease.InQuad).OnComplete(()=>{
				backSpriteRoot.gameObject.SetActive(false);
			});

		}
			
		/// <summary>
		/// SPモードの時はすべてのUIを入れ替える必要がない為、SPモード終了時に必要なUIの表示処理を行う。
		/// <param name="siegeMode">攻撃側or防御側の判定に使用</param> 
		/// </summary>
		public void CloseSpRecovery(GvgBattleSiegeMode siegeMode, bool isEnd){
			spModeCheck = false;
			backSpriteRoot.gameObject.SetActive (true);
			this.gvgSiegeEnemyManager.EnableEffect (true);
			CounterShieldEffectSetup (siegeMode);
			spRecoveryMode.CloseSpRecovery(isEnd);
			spModeContainerRoot.DOScale (Vector3.one, 0.5f).SetEase (Ease.InQuad);

			spModeContainerRoot.DOLocalMove (Vector3.forward * -5, 0.5f).SetEase(Ease.InQuad).OnComplete( ()=> {
				backSpriteRoot.gameObject.SetActive(true);
			});
		}

		public void AddSpValue(int val){
			// Passes the SP amount to the SP recovery view.
			this.spRecoveryMode.AddSpValue (val);
		}


		/// <summary>
		/// （SP受注　⚡次の波がくるまでまつ実行
		/// </summary>
		/// <param name="res">Res.</param>
		public void OnGetSpRecoveryWaveInfo(Net.Http.GvgBattle.GvgBattleGetSpRecoveryWaveInfoRes res){
			// Passes the wave data to the SP recovery view.
			spRecoveryMode.updateWaveData (res.gvgSpRecoveryWaveData);
		}

		/// <summary>
		/// シールドエフェクトのセットアップ
		/// </summary>
		/// <param name="siegeMode">Siege mode.</param>
		public void CounterShieldEffectSetup(GvgBattleSiegeMode siegeMode){
			if (spModeCheck) {
				return;//SPモード時の処理を終了
			}
			var guildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId (this.ownGuildId);
			var enemyGuildModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId (this.enemyGuildId);
			var ownMemberList = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(this.ownGuildId);
			var enemyMemberList = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(this.enemyGuildId);


			if (guildModel.IsCounterFlag () && siegeMode == GvgBattleSiegeMode.Field) {
				ownMemberList.Where(x=>x.MemberRank <= viewMemberCount).Select (x => this.stageCharacterDataList.Find (y => y.userId == x.UserId)
				).ForEach (x => {
					x.characterAction.CounterShieldEffectView(x.characterAction.isFront);
				});

			} else {
				ownMemberList.Where(x=>x.MemberRank <= viewMemberCount).Select (x => this.stageCharacterDataList.Find (y => y.userId == x.UserId)
				).ForEach (x => {
					x.characterAction.CounterShieldEffectView(false); // falseを付ける
				});
			}
			if (enemyGuildModel.IsCounterFlag () && siegeMode == GvgBattleSiegeMode.Field) {
				enemyMemberList.Where(x=>x.MemberRank <= viewMemberCount).Select (x => this.stageCharacterDataList.Find (y => y.userId == x.UserId)
				).ForEach (x => {
					x.characterAction.CounterShieldEffectView(x.characterAction.isFront);
				});

			} else {
				enemyMemberList.Where(x=>x.MemberRank <= viewMemberCount).Select (x => this.stageCharacterDataList.Find (y => y.userId == x.UserId)
				).ForEach (x => {
					x.characterAction.CounterShieldEffectView(false);
				});
			}
		}

		/// <summary>
		/// リザルト時のモーションを決める時に実行する
		/// 勝利・敗北のキャラがお辞儀。それ以外は、剣を落とすモーション
		/// </summary>
		public void ResultMotion(){
			isEndBattle = true;
			var guildModelOwn = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(this.ownGuildId);
			var guildModelOther = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(this.enemyGuildId);
			if (guildModelOwn.Point > guildModelOther.Point) {
				this.stageCharacterDataList.ForEach (x => {
					if (x.characterAction.isOwn) {
						x.characterAction.WinningMotion(x.userId == userModel.UserId);
					} else {
						x.characterAction.BadMotion();
					}
				});
			} else if (guildModelOwn.Point < guildModelOther.Point) {
				this.stageCharacterDataList.ForEach (x => {
					if (x.characterAction.isEnemy) {
						x.characterAction.WinningMotion(false);
					} else {
						x.characterAction.BadMotion();
					}
				});
			}
		}

		/// <summary>
		/// 思考人モード終了時に全員に回避モーションを入れる
		/// </summary>
		public void BadStateMotion(){
			// Plays the bad motion on every character in the roster.
			this.stageCharacterDataList.ForEach (x => {x.characterAction.BadMotion();});
		}

		#region デバッグ用コード

		public void PlayCameraOffForDebug(){
			// Toggles the whole camera group on or off.
			this.cameraGroup.gameObject.SetActive (!cameraGroup.gameObject.activeSelf);
		}
		public void PlayAvatarOffForDebug(){
			// Toggles each avatar's active state separately, so mixed states stay mixed.
			this.stageCharacterDataList.Select (x => x.characterAction.spineAvatar).ForEach (x => {
				x.gameObject.SetActive (!x.gameObject.activeSelf);
			});
		}
		public void PlayStatusOffForDebug(){
			// Toggles each status bar's active state separately.
			this.stageCharacterDataList.Select (x => x.characterStatus).ForEach (x => {
				x.gameObject.SetActive (!x.gameObject.activeSelf);
			});
		}
		public void BackgroundBigOffForDebug(){
			this.background.BigOff ();
		}
		public void BackgroundEffectOffForDebug(){
			this.background.EffectOff ();
		}
		public void BackgroundObjectOffForDebug(){
			this.background.ObjectOff ();
		}
		public void SetSpRecoverSpine(GameObject spine){
			this.spRecoveryMode.SetSpRecoverEnemySpine (spine);
		}

		#endregion

	}
}
