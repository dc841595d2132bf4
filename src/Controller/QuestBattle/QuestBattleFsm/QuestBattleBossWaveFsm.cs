/*
 * Runs the boss-wave state of a quest battle. It turns player input into room requests and applies
 * server schedule ticks to the models and the UI. On state begin it resolves config, hooks socket
 * events and sends the wave start. It then records how many enemies count toward the wave and
 * polls every two seconds until they are all down. When that happens it plays the winning motion
 * and transitions to onFinish. With AppConfig.fixCardQuest set, a skill card is consumed only
 * after the server confirms it through OnUserAct; otherwise a local cooldown refreshes the deck at
 * once. Every attack path shares the isAttacking flag, which blocks new input while an action
 * runs.
 */
using Alice.Config;
using Alice.Config.Battle;
using Alice.Config.QuestBattle;
using Alice.Controller.QuestBattle;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.Art;
using Alice.Model.Mst;
using Alice.Model.QuestBattle;
using Alice.Net.Http.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Quest;
using Alice.View.QuestBattle;
using Arbor;
using Aries.Common;
using Aries.Http;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Core.YieldInstruction;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{

	public class QuestBattleBossWaveFsm : QuestBattleFsmBase
	{
		/// <summary>
		/// Handle of the running usingCard coroutine, kept so stopUsingCard can stop it before
		/// another one starts.
		/// </summary>
		public IEnumerator usingCardAsync;
		/// <summary>
		/// True while usingCard waits for server confirmation; OnJoinRoomMe reads it to decide
		/// whether a pending card must be abandoned.
		/// </summary>
		private bool isUsingCard = false;
		/// <summary>
		/// Set by onUsedCardSuccess; it releases the WaitUntil in usingCard, which then clears it
		/// again.
		/// </summary>
		private bool cardUsed = false;
		/// <summary>
		/// Makes sure the winning motion and EndingRemindPlayTime start once; nothing in this class
		/// sets it back to true.
		/// </summary>
		private bool remindCheckStart = true;
		/// <summary>
		/// Seconds passed to WaitUntilAndForSeconds in EndingRemindPlayTime.
		/// </summary>
		private float remindTime = 1f;

		#region Parameters
		/// <summary>
		/// Transition taken by EndingRemindPlayTime once the wave has ended.
		/// </summary>
		[SerializeField]
		private StateLink onFinish;

		[SerializeField]
		private StateLink onExecuteBurst;
		#endregion

		#region Variables
		protected IQuestBattleConfig questBattleConfig;

		/// <summary>
		/// Cached own-death state, so each death transition in ScheduleAsync runs its popup logic
		/// once rather than on every tick.
		/// </summary>
		private bool isDead;

		/// <summary>
		/// Input gate: the click and auto handlers return early while it is true, and the card and
		/// cooldown coroutines set and clear it.
		/// </summary>
		private bool isAttacking;

		/// <summary>
		/// Keeps ScheduleAsync from starting a second ReInitMember while one is still running.
		/// </summary>
		private bool isInReInit;

		/// <summary>
		/// Set when a RetirePopupViewDelay is scheduled, so later ticks don't schedule a duplicate;
		/// the delayed coroutine clears it.
		/// </summary>
		private bool deathPopupActive = false;

		/// <summary>
		/// Baseline from EnemyCount; the wave-end checks return false until at least this many
		/// enemies are in their final mode.
		/// </summary>
		private int realEnemyCount;

		/// <summary>
		/// Handle of the wave-end polling coroutine, stopped in OnStateEnd.
		/// </summary>
		private IEnumerator waveEndAync;
		#endregion

		private void doUsingCard(int carddtaid)
		{
            // Stopping first makes a new card replace any pending one instead of running alongside
            // it.
            stopUsingCard();
			usingCardAsync = usingCard(carddtaid);
			StartCoroutine(usingCardAsync);
		}

		/// <summary>
		/// If the UI accepts the card, buttons are locked and the skill is sent with the current
		/// ally and enemy target ranks. After 0.3s a mask is shown, and the coroutine waits for
		/// onUsedCardSuccess. Only then is the card consumed and the SubActive card with the least
		/// view sequence pulled from the deck. Buttons unlock after SkillAttackActionDuration. If
		/// the UI rejects the card, nothing happens. Without a confirmation the wait lasts until
		/// stopUsingCard stops this coroutine.
		/// </summary>
		private IEnumerator usingCard(int cardDataId)
		{
			var ownModel = Aries.Common.AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
			var useCard = Aries.Common.AriesSingleton<QuestBattleCardModelRepository>.Instance.FindById(cardDataId);
			var uiManager = this.Controller.uiManager;

			if (uiManager.playUseCard(useCard))
			{
				uiManager.AllActionButtonActivate(false);
				this.isAttacking = true;
				this.Controller.uiManager.CardUseEffect(cardDataId);
				QuestBattleFsmBase.reflectorRoom.SkillExecPlayer(cardDataId, ownModel.OwnTargetMemberRank, ownModel.EnemyTargetMemberRank);

				isUsingCard = true;
				yield return new WaitForSeconds(0.3f);
				EventMaskCanvas.Instance.Show(MaskType.UseCard, TipsMstModel.TipsType.Quest);
				yield return new WaitUntil(() => cardUsed);
				isUsingCard = false;
				EventMaskCanvas.Instance.Hide(MaskType.UseCard);
				cardUsed = false;
				
				// The card is consumed only after the server confirms it, so a failed use leaves
				// the local deck unchanged.
				useCard.Use();
				var nextCard = Aries.Common.AriesSingleton<QuestBattleCardModelRepository>.Instance.FindLeastViewSequenceByStatusType(StatusType.SubActive);
				if (nextCard != null)
					nextCard.PullFromDeck();

				var actionDelayTime = this.questBattleConfig.SkillAttackActionDuration;
				
				this.Controller.uiManager.playUsedCard(cardDataId, actionDelayTime);								

				yield return new WaitForSeconds(actionDelayTime);
				uiManager.AllActionButtonActivate(true);
				isAttacking = false;
			}
		}

		/// <summary>
		/// Blocks attack input for 3 seconds without touching the buttons; onUsedNoCard uses it as
		/// a lockout.
		/// </summary>
		private IEnumerator WaitCD()
		{
			var delay = 3f;
			isAttacking = true;
			yield return new WaitForSeconds(delay);
			isAttacking = false;
		}



		private void onUsedCardSuccess(QuestBattleUserActRes res)
		{
			// Only a response matching the card now in use releases the wait, so acts for other
			// cards are ignored.
			if (this.Controller.uiManager.checkUsingCard(res))
			{
				cardUsed = true;
			}
		}

		public override void onUsedCardFail(string reason)
		{
			// Reason is split on '|' into message and card id. For example, "text|42" stops the
			// pending use, returns card 42 to the hand if it is the one in use, and shows "text".
			// Any other shape is only logged, and the pending coroutine is not stopped.
			string[] split = reason.Split('|');
			if (split.Length == 2)
			{
				stopUsingCard(split[1]);
				controller.uiManager.ShowMessageText(split[0]);
			}
			else
			{

				UnityEngine.Debug.LogError("onUsedCardFail:::::" + reason);
			}
		}

		public override void onUsedNoCard()
		{
			// Abandons the pending card, then locks input for the 3-second WaitCD.
			stopUsingCard();
			StartCoroutine(WaitCD());
		}

		protected override void OnJoinRoomMe(QuestBattleJoinRoomMeRes res)
		{
			// After rejoining the room, a pending card use cannot be confirmed, so it is dropped
			// and the deck is reloaded from the server before the base handling runs.
			if (this.isUsingCard)
			{
				stopUsingCard();

				QuestBattleApi.GetCurrentDeckData(r =>
				{
					this.Controller.uiManager.StartCoroutine(this.Controller.uiManager.DeckReloadFromServer());
				}, null);
			}
			base.OnJoinRoomMe(res);
		}

		/// <summary>
		/// Resets the card-use UI, button lock, mask and flags whether or not a coroutine was
		/// running. If a card id string is given and parses, that card goes back to the hand only
		/// when it is the one in use; an unparsable id is logged.
		/// </summary>
		public void stopUsingCard(string carddtaid = "")
		{
			if (this.usingCardAsync != null)
			{
				this.StopCoroutine(this.usingCardAsync);
				this.usingCardAsync = null;
			}

			controller.uiManager.stopUsedCard();

			this.Controller.uiManager.AllActionButtonActivate(true);
			EventMaskCanvas.Instance.Hide(MaskType.UseCard);

			this.isAttacking = false;
			this.cardUsed = false;

            if (!string.IsNullOrEmpty(carddtaid))
			{
				int idint = 0;
                if (int.TryParse(carddtaid, out idint))
                {
					if (this.Controller.uiManager.checkUsingCard(idint))
					{
						this.Controller.uiManager.backCard();
					}
				}else
				{
					Debug.LogError("stopUsingCard::::wrongId:"+ carddtaid);
				}
			}
		}


		public override void OnClickChangeAiMode()
		{
			// Switching AI mode abandons any card waiting for confirmation.
			stopUsingCard();
			base.OnClickChangeAiMode();
		}


		#region State

		public override void OnStateBegin()
		{
			var current = Aries.Common.AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();

			// Setup must run first: it resolves questBattleConfig and the socket hooks the later
			// steps depend on.
			this.Setup(current);
			// The baseline is counted before polling starts, because IsWaveFinished compares
			// against realEnemyCount.
			this.EnemyCount();
			waveEndAync = WaveEndAync();
			StartCoroutine(waveEndAync);
		}

		/// <summary>
		/// Checks every 2 seconds. Once the wave is finished it disables buttons for the battle
		/// end, starts the winning motion and ending wait on the first time only, and exits the
		/// loop.
		/// </summary>
		private IEnumerator WaveEndAync()
		{
			while (true)
			{
				if (this.IsWaveFinished())
				{
					this.Controller.uiManager.AllActionButtonActivateForBattleEnd();
                    if (remindCheckStart)
					{
						remindCheckStart = false;
						UnityEngine.Debug.LogWarning("[All Enemys Killed. Boss Wave End. Winning pose]");
						this.Controller.playManager.ClearStageWinningMotion();
						StartCoroutine(EndingRemindPlayTime());
					}

					
					break;
				}
				else
				{
					yield return new WaitForSeconds(2);
				}
			}
		}

		public override void OnStateEnd()
		{
			// Pauses controls and unhooks sockets before stopping the poller, undoing Setup.
			this.Teardown();
			StopCoroutine(this.waveEndAync);
		}

		/// <summary>
		/// Sets the baseline number of enemies. An enemy counts if it is still alive or has already
		/// reached its last mode. realEnemyCount is reset first, so every call counts from zero.
		/// </summary>
		private void EnemyCount()
		{
			realEnemyCount = 0;
			var enemyMemberModelList = Aries.Common.AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Rhs);

			foreach (var model in enemyMemberModelList)
			{
				// For example, enemies (final mode, Hp 0), (mode 0 of 2, Hp 50) and (mode 1 of 2,
				// Hp 0) give a count of 2; only the third is left out.
				if (model.ModeType == model.MaxModeChangeNum || model.Hp > 0)
				{
					realEnemyCount += 1;
				}
			}
		}

		private void Setup(QuestBattleModel current)
		{

			// Resolved here because usingCard and CoolTimeCardAndRefresh read action durations
			// from it.
			this.questBattleConfig = DefaultContainer.Resolve<IQuestBattleConfig>();

			SetupSocketEvent();
			SetupRetirePopup();

			// Announces the start of this wave to the server; the completion callback does
			// nothing.
			this.SendWaveStartToServer(QuestBattleFsmBase.currentWaveMstId, () =>
			{

			});

			if (current.IsShowBossStory)
			{
				StartCoroutine(SetupBossStory());
			}

			// Unpauses controls; Teardown pauses them again when the state ends.
			this.Controller.uiManager.ControllPause(false);
		}

		/// <summary>
		/// If the player is already dead on entering the wave, it shows the retire popup. It shows
		/// it only once, using the uiManager.userAlreadyDie flag shared with ScheduleAsync as the
		/// guard.
		/// </summary>
		private void SetupRetirePopup()
		{
			this.isDead = Aries.Common.AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn().IsDead();

			if (this.isDead)
			{
				if(this.Controller.uiManager.userAlreadyDie == false)
				{
					this.Controller.uiManager.userAlreadyDie = true;
					controller.OnShowPopup("RetireOnDeathPopup");
				}
			}
		}

		/// <summary>
		/// Collects this wave's boss story entries and loads each distinct, non-empty thumbnail
		/// path once, caching sprites by path. Loads run one at a time. At the end the entries are
		/// sorted by StoryNo.
		/// </summary>
		private IEnumerator SetupBossStory()
		{
			var models = new List<QuestBossStoryMstModel>();
			var tempSpriteList = new Dictionary<string, Sprite>();
			foreach (var story in Aries.Common.AriesSingleton<QuestBossStoryMstModelRepository>.Instance.GetByQuestBossWaveMstId(QuestBattleFsmBase.currentWaveMstId))
			{
				models.Add(story);
				var isLoaded = false;
				var path = story.ThumbResourceName;
				if (!string.IsNullOrEmpty(path) && !tempSpriteList.ContainsKey(path))
				{
					System.Type type = System.Type.GetType("UnityEngine.Sprite, UnityEngine.UI");
					// Falls back to a second assembly-qualified name when the first lookup returns
					// null.
					type = type != null ? type : System.Type.GetType("UnityEngine.Sprite, UnityEngine");

					yield return StartCoroutine(this.Controller.AssetLoadAsync(path, type, res =>
					{
						tempSpriteList[story.ThumbResourceName] = (Sprite)res;
						isLoaded = true;
					}));
					// Waits for the load callback in case it fires after the load coroutine
					// returns.
					yield return new WaitUntil(() => isLoaded);
				}
			}

			// a.StoryNo - b.StoryNo sorts ascending; story 1 comes before story 3.
			models.Sort((a, b) => a.StoryNo - b.StoryNo);
			yield break;
		}

		private void Teardown()
		{
			this.Controller.uiManager.ControllPause(true);
			TeardownSocketEvent();
		}

		/// <summary>
		/// Like IsWaveFinished, but without asking the play manager about live enemies. Only
		/// enemies in their final mode are counted and their Hp summed. For example, with a
		/// baseline of 2 and final-mode Hp values of 0 and 30, the total is 30 and the result is
		/// false. CoolTimeCardAndRefresh uses it to keep buttons locked after the killing blow.
		/// </summary>
		private bool IsWavePlayFinished()
		{
			var totalEnemyHp = 0;
			var enemyCount = 0;
			var enemyMemberModelList = Aries.Common.AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Rhs);
			foreach (var model in enemyMemberModelList)
			{
				if (model.ModeType == model.MaxModeChangeNum)
				{
					totalEnemyHp += model.Hp;
					enemyCount++;
				}
			}

			if (enemyCount < realEnemyCount)
			{
				return false;
			}

			return totalEnemyHp <= 0;
		}

		private bool IsWaveFinished()
		{
			var totalEnemyHp = 0;
			var enemyCount = 0;
			var enemyMemberModelList = Aries.Common.AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Rhs);
			foreach (var model in enemyMemberModelList)
			{
				if (model.ModeType == model.MaxModeChangeNum)
				{
					totalEnemyHp += model.Hp;
					enemyCount++;
				}
			}

			// Fewer final-mode enemies than the baseline means some enemy can still change mode,
			// so the wave cannot be over.
			if ( enemyCount < realEnemyCount)
            {
				return false;
            }

			// Also needs the play manager to report no live enemies, so the wave ends only when
			// the view agrees with the models.
			if (this.Controller.playManager.LiveEnemyCount() <= 0 && totalEnemyHp <= 0)
			{
				return true;
			}
			else
			{
				return false;
			}

		}

		private void Update()
		{
			// Runs the base targeting check every frame.
			this.CheckTargetting(true);
		}
		#endregion

		#region Action
		/// <summary>
		/// Ignored while an action runs. Without an enemy target (rank below 1) it picks a random
		/// living enemy rank, attacks it and clears the target after 0.5s; if the picked rank is
		/// not positive it returns. The card then goes through the confirmed path or the local
		/// cooldown path.
		/// </summary>
		public override void OnClickUseSkillCard(int cardDataId)
		{
			var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
			if(isAttacking)
            {
				return;
            }

			if (ownModel.EnemyTargetMemberRank < 1)
			{
				Debug.LogWarning("Skill use, But No Target");
				var randListA = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySideIsAlive(SideType.Rhs);
				var targetRank= randListA.Select(m => m.MemberRank).Random();
				if (targetRank > 0)
				{
					this.NoTargetRandomAttack(targetRank);
					
					StartCoroutine(TargetRankReset(0.5f));
				}
				else
				{
					return;
				}
			}

			if (AppConfig.fixCardQuest == true)
			{
				doUsingCard(cardDataId);
			}
			else
			{
				StartCoroutine(this.CoolTimeCardAndRefresh(false, () =>
				{
					var card = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindById(cardDataId);
					card.Use();
					var nextCard = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindLeastViewSequenceByStatusType(StatusType.SubActive);
					if (nextCard != null)
						nextCard.PullFromDeck();

					this.Controller.uiManager.CardUseEffect(cardDataId);
					// Reads the target ranks when the cooldown invokes this, not when the card was
					// clicked.
					QuestBattleFsmBase.reflectorRoom.SkillExecPlayer(cardDataId, ownModel.OwnTargetMemberRank, ownModel.EnemyTargetMemberRank);
				}, cardDataId));
			}
		}

		public IEnumerator TargetRankReset(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
			this.TargetReset();
		}


		/// <summary>
		/// SystemScheduleSkillCheck calls this when the server reports that the own AI used this
		/// card. The card is therefore consumed locally and the deck refreshed in auto mode with an
		/// empty success action, so no new request is sent.
		/// </summary>
		public override void OnUseSkillAttackWhenAuto(int cardDataId)
		{
			if (isAttacking)
			{
				return;
			}

			Debug.LogWarning("OnUseSkillAttackWhenAuto");
			var card = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindById(cardDataId);
			card.Use();
			var nextCard = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindLeastViewSequenceByStatusType(StatusType.SubActive);
			if (nextCard != null)
				nextCard.PullFromDeck();

			StartCoroutine(this.CoolTimeCardAndRefresh(true, () =>
			{
				
			}, cardDataId));
		}

		public override void OnClickUseArt(int artMstId)
		{
			QuestBattleFsmBase.reflectorRoom.ArtPreparePlayer(artMstId);
		}

		/// <summary>
		/// After the delay, the popup appears only if the quest has neither timed out nor been lost
		/// and no user-death popup is up. The reset of deathPopupActive sits inside that branch, so
		/// on timeout, loss or an open popup the flag stays set.
		/// </summary>
		private IEnumerator RetirePopupViewDelay(float delay)
		{
			yield return new WaitForSeconds(delay);
			var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
			if (questModel.IsOuttime || questModel.IsLose)
            {

            }
			else if (this.Controller.uiManager.userDiePopupActive == false)
			{
				Debug.LogWarning("all die. Popup Create, with delay time 2.0f");
				controller.OnShowPopup("RetireOnDeathPopup");
				this.deathPopupActive = false;
			}
		}


		/// <summary>
		/// Handles at most one card per call. The first influence by the own user whose cardMstId
		/// matches an active card triggers the auto skill, and then both loops stop.
		/// </summary>
		private void SystemScheduleSkillCheck(int ownUserID, QuestBattleUserActRes data)
		{
			if (data.influence.Length == 0) return;
			for (var i = 0; i < data.influence.Length; i++)
			{
				var breakCheck = false;
				if (data.influence[i].actionUserId == ownUserID)
				{
					var activeCardModelList = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
					foreach (var card in activeCardModelList)
					{
						if (card.CardMstId == data.influence[i].cardMstId)
						{
							this.OnUseSkillAttackWhenAuto(card.CardDataId);
							breakCheck = true;
							break;
						}
					}
				}
				if (breakCheck) break;
			}
		}

		protected override void OnSystemScheduleInfo(QuestBattleSystemScheduleInfoRes res)
		{
            // Ignores ticks after the quest was force-ended.
            if (socket.isQuestForceEnded) return;

			// Started on the Controller, so the tick handling is not tied to this state's
			// coroutines.
			this.Controller.StartCoroutine(this.ScheduleAsync(res));

			var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();

			// A finished wave takes precedence over time-out, and time-out over defeat.
			if (this.IsWaveFinished())
		    {
		
			}
			else if (questModel.IsOuttime)
			{
		        this.TransitionDirect(QuestBattleState.TimeOverTextDrama);
		        return;	        
		    }
			else if (questModel.IsLose)
			{
		        this.TransitionDirect(QuestBattleState.GameOverTextDrama);
		        return;
		    }
		}

		/// <summary>
		/// Per-tick update. It re-initializes members if needed, plays join dramas and, after 0.2s,
		/// plays the AI acts. If the wave is over it stops; otherwise, after 0.5s, it refreshes HP
		/// and time, retargets, triggers own-AI skills, handles death and revival, and updates SP,
		/// deck, arts and combo.
		/// </summary>
		private IEnumerator ScheduleAsync(QuestBattleSystemScheduleInfoRes res)
		{
			if (this.IsNeedReInitMember(res) && this.isInReInit == false)
			{
				this.isInReInit = true;
				StartCoroutine(this.ReInitMember(() =>
				{
					this.isInReInit = false;
				}));
			}
			var needPlayJoinMember = this.GetNeedPlayJoinMemberList();
			this.PlayJoinMemberDrama(needPlayJoinMember);

			var questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
			var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();

			yield return new WaitForSeconds(0.2f);

			StartCoroutine(this.Controller.playManager.OnUserAct(res.systemAiAct));

			var ownMemberModelList = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Lhs)
				.Where(x => x.IsChangedMember == false);
			// These Where queries are deferred, so the death checks below read model state after
			// the waits, not at this point.
			var deadOwnMemberModelList = ownMemberModelList.Where(model => model.IsDead());
			var enemyMemberModelList = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Rhs);
			var deadEnemyMemberModelList = enemyMemberModelList.Where(model => model.IsDead());
			if (this.IsWaveFinished())
			{
				yield break;
			}
			else
			{
				yield return new WaitForSeconds(0.5f);
			}

			this.Controller.uiManager.UpdateHpData(this.Controller.OnQuestCharacterDie);
			this.Controller.uiManager.TimeUpdate(questModel.RemainTime);

			var isRerandomOwnTarget = deadOwnMemberModelList.Any(deadModel => deadModel.MemberRank == ownModel.OwnTargetMemberRank);
			// If the ally being targeted died, a random living ally is chosen instead.
			if (isRerandomOwnTarget)
			{
				ownModel.OwnTargetMemberRank = ownMemberModelList
					.Where(model => model.IsDead() == false)
					.Select(model => model.MemberRank)
					.Random();
				this.Controller.playManager.ChangeOwnTarget(ownModel.OwnTargetMemberRank, true);
			}

			var isRerandomEnemyTarget = deadEnemyMemberModelList.Any(deadModel => deadModel.MemberRank == ownModel.EnemyTargetMemberRank);
			if (isRerandomEnemyTarget)
			{
				var deadEnemyMemberModel = deadEnemyMemberModelList.FirstOrDefault();
				Debug.Log("Change other live enemy, new target!! ".WithColor("magenta")
					+ deadEnemyMemberModel.MaxModeChangeNum + " "
					+ deadEnemyMemberModel.ModeType + " "
					+ deadEnemyMemberModel.Hp);
				// Clearing the enemy target to 0 makes the next skill click pick a random living
				// enemy.
				ownModel.EnemyTargetMemberRank = 0;
			}

			//*** ai use skill auto? do auto things 
			if (ownModel.IsAi && res.systemAiAct.influence != null && res.systemAiAct.influence.Length > 0)
			{
				this.SystemScheduleSkillCheck(ownModel.UserId, res.systemAiAct);
			}
			//*** ai use skill auto? do auto things end ***


			//*** player may die? death check
			var aliveMemberCount = Aries.Common.AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Lhs).Count(x => x.IsDead() == false);
			// Three dead cases are handled. Dead while allies live shows the retire popup once
			// after 2s. Whole team dead for the first time shows the popup if continues remain,
			// otherwise retires. Whole team still dead repeats that choice only when
			// userAlreadyDie is set.
			if (ownModel.IsDead())
			{
				this.Controller.uiManager.AllActionButtonActivate(false);

				if (aliveMemberCount > 0)
				{
					if (this.isDead == false)
					{
						Debug.LogWarning("you die. but not all die");
						this.isDead = true;
						// show user die popup
						this.Controller.uiManager.userAlreadyDie = true;
						if (this.Controller.uiManager.userDiePopupActive == false && this.deathPopupActive == false)
						{
							this.deathPopupActive = true;
							Debug.LogWarning("RetirePopupViewDelay");
							StartCoroutine(RetirePopupViewDelay(2f));
						}
					}
					else
					{
						Debug.LogWarning("Waiting...");
					}
				}
				else
				{
					if (this.isDead == false)
					{
						Debug.LogWarning("your team, one shot all killed...wow! ");
						this.isDead = true;
						// show user die popup
						if (questModel.ContinueCount > 0)
						{
							Debug.LogWarning("all die. Popup Create, with delay time 2.0f");
							if (this.Controller.uiManager.userDiePopupActive == false && this.deathPopupActive == false)
							{
								this.deathPopupActive = true;
								Debug.LogWarning("RetirePopupViewDelay");

								StartCoroutine(RetirePopupViewDelay(2f));
							}
						}
						else
						{
							Debug.LogWarning("OnClickRetire");

							// Retirement is raised as a UI event on the base controller, the same
							// path as the player pressing retire.
							ExecuteEvents.Execute<IQuestBattleUiEventHandler>(
								target: Alice.Controller.Common.BaseController.Instance.gameObject,
								eventData: null,
								functor: (controller, data) => controller.OnClickRetire());
						}

					}
					else
					{
						Debug.LogWarning("all died...");
						if (this.Controller.uiManager.userAlreadyDie == true)
						{
							if (questModel.ContinueCount > 0)
							{
								if (this.Controller.uiManager.userDiePopupActive == false && this.deathPopupActive == false)
								{
									this.deathPopupActive = true;
									Debug.LogWarning("RetirePopupViewDelay");

									StartCoroutine(RetirePopupViewDelay(2f));
								}
							}
							else
							{
								Debug.LogWarning("OnClickRetire");

								ExecuteEvents.Execute<IQuestBattleUiEventHandler>(
									target: Alice.Controller.Common.BaseController.Instance.gameObject,
									eventData: null,
									functor: (controller, data) => controller.OnClickRetire());
							}
						}
					}
				}
			}
			else //if you live
			{
				// On revival, the shared die flags are cleared, and buttons are restored once if
				// this state had recorded the death.
				if (this.Controller.uiManager.userAlreadyDie == true)
				{
					this.Controller.uiManager.userAlreadyDie = false;
					this.Controller.uiManager.userDiePopupActive = false;
				}

				if (this.isDead)
				{
					this.Controller.uiManager.AllActionButtonActivate(true);
					this.isDead = false;
					this.deathPopupActive = false;

				}
			}

			// Re-syncs from the model whatever branch ran above. A lingering popup flag is cleared
			// once the popup instance is gone.
			this.isDead = ownModel.IsDead();
			if (this.isDead == false)
			{
				if (QuestBattleRetireOnDeathPopupView.Instance == null)
				{
					this.Controller.uiManager.userDiePopupActive = false;
				}
			}

			this.Controller.uiManager.UpdateOwnSp(ownModel.QuestSp, ownModel.QuestSpMax);
			this.Controller.uiManager.UpdateDeck(ownModel, res.systemAiAct, this.isAttacking);
			this.Controller.uiManager.UpdateArt();

			var guildModel = Aries.Common.AriesSingleton<QuestBattleGuildModelRepository>.Instance.FindBySide(SideType.Lhs);
			this.Controller.uiManager.UpdateComboCount(guildModel.ComboCount, ownModel.UserId != guildModel.ComboCurrentUserId, guildModel.ComboCurrentUserId);

		}

		private IEnumerator EndingRemindPlayTime()
		{
			// Waits with the conversation check and remindTime, then transitions to onFinish.
			yield return new WaitUntilAndForSeconds(() => !this.Controller.uiManager.ConversationPlayingCheck(), this.remindTime);
			this.Transition(onFinish);
		}


		protected override void OnUserAct(QuestBattleUserActRes res)
		{
			// In confirmed-card mode, every user act is checked as a possible confirmation of the
			// pending card.
			if (AppConfig.fixCardQuest == true)
			{
				this.onUsedCardSuccess(res);
			}

			this.UpdateByInfluence(res.influence);

			// Influence is applied to the models before the act plays; the UI updates in the play
			// callback.
			base.StartCoroutine(this.Controller.playManager.OnUserAct(res, delegate ()
			{
				this.Controller.uiManager.OnUserActUi(res, this.Controller.OnQuestCharacterDie);
			}));
		}

		public override void OnClickNormalAttack()
		{
			// Requires no running action and enough SP; a dead player cannot attack either.
			if (this.isAttacking || this.HasNormalAttackSp() == false)
			{
				return;
			}

			var ownModel = Aries.Common.AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
			if (ownModel.IsDead())
			{
				return;
			}

			StartCoroutine(this.CoolTimeCardAndRefresh(false, () =>
			{
				QuestBattleFsmBase.reflectorRoom.AttackPlayer(ownModel.OwnTargetMemberRank, ownModel.EnemyTargetMemberRank);
			}));
		}

		public override void OnClickNormalAttackMulti(List<QuestCharacterActionView> normalConnectAttackTargetList)
		{
			if (this.isAttacking || this.HasNormalAttackSp() == false)
			{
				return;
			}

			StartCoroutine(this.CoolTimeCardAndRefresh(false, () =>
			{
				// Sends the stand positions of every chained target in a single request.
				QuestBattleFsmBase.reflectorRoom.AttackPlayerMulti(normalConnectAttackTargetList.Select(x => x.standPositionNumber).ToList());
			}));
		}

		public override void OnClickSupplyCard()
		{
			// On success it plays the reload sound and redraws the deck. On error it fetches the
			// server deck and rebuilds from it, so the UI matches the server.
			QuestBattleApi.ReloadDeck(
				(QuestBattleReloadDeckRes res) =>
				{
					SoundManager.Instance.Play(soundConfig.SeDeckReload);

					this.Controller.uiManager.DeckAllRefresh();
				},
				(IEnumerable<TelvonexResError> errors) => {

					QuestBattleApi.GetCurrentDeckData(r =>
					{
						this.Controller.uiManager.StartCoroutine(this.Controller.uiManager.DeckReloadFromServer());
					}, null);
					Debug.Log("AutoModeReloadDeck".WithColor("red"));
				}
			);
		}

		public override void OnClickShowSkillDetail(int cardDataId)
		{
			var card = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindById(cardDataId);
			this.Controller.uiManager.SkillDetailInit(card.SkillMstId);
		}

		public override void OnClickShowArtDetail(int artMstId, bool isSameKindSummoned, bool isNowOnSummon, bool isOwnSummoned)
		{
			var ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();

			// Current SP is passed so the confirm popup can judge whether the art is affordable.
			var artActionparam = new QuestBattleConfirmArtPopupParam()
			{
				artMstId = artMstId,
				isSameKindSummoned = isSameKindSummoned,
				isNowOnSummon = isNowOnSummon,
				isOwnSummoned = isOwnSummoned,
				currentSp = ownModel.QuestSp
			};
			controller.OnShowPopup("ConfirmQuestArtPopup", artActionparam);
		}

		public override void OnClickContinue()
		{
		    QuestBattleFsmBase.reflectorRoom.QuestContinue();
		}

		/// <summary>
		/// A positive cardDataId takes the skill path with SkillAttackActionDuration. If
		/// DeckRefreshByUseSkill rejects the card, the coroutine ends without invoking successAct.
		/// The default of 0 takes the normal-attack path. It then locks input, invokes the action
		/// and waits the duration, and re-enables buttons only if the wave is not over.
		/// </summary>
		private IEnumerator CoolTimeCardAndRefresh(bool isAuto, Action successAct, int cardDataId = 0)
		{
			var uiManager = this.Controller.uiManager;

			float actionDelayTime = 0f;
			if (cardDataId > 0)
			{
				actionDelayTime = this.questBattleConfig.SkillAttackActionDuration;
				if (uiManager.DeckRefreshByUseSkill(cardDataId, actionDelayTime, isAuto) == false)
                {
					yield break;
				}
			}
			else
			{
				actionDelayTime = this.questBattleConfig.NormalAttackActionDuration;
				StartCoroutine(uiManager.DeckRefreshByUseNormalAttack(actionDelayTime));
			}

			uiManager.AllActionButtonActivate(false);
			this.isAttacking = true;
			successAct.Invoke();
			yield return new WaitForSeconds(actionDelayTime);
			
			var isPlayFinished = IsWavePlayFinished();
			if(isPlayFinished == false)
			{
				uiManager.AllActionButtonActivate(true);
			}			
			this.isAttacking = false;
		}

		private bool HasNormalAttackSp()
		{
			var ownModel = Aries.Common.AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
			var questBattleGeneral = Aries.Common.AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGeneral;
			var attackMultiUsedSp = questBattleGeneral.attackMultiUsedSp;
			// The multi-attack SP cost is also the threshold for single attacks. For example, SP 4
			// against a cost of 5 returns false.
			if (ownModel.QuestSp < attackMultiUsedSp)
			{
				return false;
			}

			return true;
		}
		#endregion

		#region Response
		protected override void OnCauseAppError(TelvonexResError error)
		{

			Debug.LogWarning(error.ToString());
			// In confirmed-card mode, code 100001 is routed as a card failure and returns before
			// the deck fetch. Code 12038, or careAllUseCardError, triggers the no-card lockout.
			// Other codes go straight to the deck fetch.
			if (AppConfig.fixCardQuest == true)
			{
				if(error.code == 100001)
                {
					this.controller.Behaviour.onUsedCardFail(error.reason);
					return;
				}
				else
                {
					if (error.code == 12038 || AppConfig.careAllUseCardError == true)
					{
						this.controller.Behaviour.onUsedNoCard();
					}
				}
			}

			// Resyncs the deck from the server after any other error, with the cooldown effect for
			// the no-card case; fetch errors go to the error popup.
			QuestBattleApi.GetCurrentDeckData(r =>
			{
				if (AppConfig.fixCardQuest == true)
				{
					if (error.code == 12038 || AppConfig.careAllUseCardError == true)
					{
						this.Controller.uiManager.DeckAllRefreshWithCoolTimeEffect();
					}
					else
					{
						this.Controller.uiManager.DeckAllRefresh();
					}
				}
				else
				{
					this.Controller.uiManager.DeckAllRefresh();
				}
			}, this.controller.OnShowErrorPopup);
		}
		#endregion
	}
}
