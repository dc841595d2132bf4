/*
 * Drives one battle character's status panel: name, an HP gauge per boss mode, attribute icon,
 * buff icons and target markers. Init reads the member from the repositories. UpdateHpData, or
 * UnlockUpdateHpData after LockUpdateHpData, passes each new model to StatusChange. StatusChange
 * tweens the gauge through GaugePercent and reports death, survival or a boss mode change to the
 * controller via ExecuteEvents. Coroutines run on the controller, so they check whether this view
 * has been destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config.Battle;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Manager.Se;
using Alice.Model.QuestBattle;
using Aries.Common;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;

namespace Alice.View.Common
{
	public class QuestCharacterStatusUiView : MonoBehaviour
	{
		/// <summary>
		/// Set by Init; used to find this member again in the repositories and to aim the boss
		/// camera zoom.
		/// </summary>
		public int UserId{ get; private set; }
		[NonSerialized]
		public bool IsOwn;
		[NonSerialized] 
		public bool IsBoss;
		[NonSerialized]
		public bool isMyCharacter;
		[NonSerialized]
		public bool IsActive;
		[NonSerialized]
		public bool IsFront;
		[NonSerialized]
		public int myMemberRank;
		[NonSerialized]
		public bool isSelected;
		[NonSerialized]
		public bool isTutorial;
		
		/// <summary>
		/// Boss mode index, which is also the index of the hpSlider element currently shown; own
		/// characters always use 0.
		/// </summary>
		[NonSerialized]
		public int modeType;
		[NonSerialized]
		public int maxModeChangeNum;
		
		[SerializeField]
		private Text nameText;
		[SerializeField]
		private Slider[] hpSlider;
		[SerializeField]
		private GameObject[] attributeTypeIcon;
		[SerializeField]
		private GameObject cpuIconImage;
		[SerializeField] 
		private GameObject stateContainer;
		[SerializeField]
		private List<StatusBuffUiIconSetup> iconList = new List<StatusBuffUiIconSetup>();
		[SerializeField]
		private BattleCommonTargetMarkerList targetMarkerList;
		[SerializeField] 
		private Sprite[] targetIcon;
		
		[NonSerialized]
		public bool conversationViewFlag = true;
		[NonSerialized]
		public bool isBossChanging;
		/// <summary>
		/// While true, UpdateHpData drops every update; cleared by UnlockUpdateHpData or by the
		/// 5-second fallback timer.
		/// </summary>
		private bool changeStatusWait;
		private const float showDamageDuration = 0.5f;
		private const float showDamageDelay = 0.5f;
		private const float showDamageDomoveYposition = 60f;

		private const float statusUpdateTime = 0.5f;

		private const float doPunchScaleDuration = 0.2f;
		private const int doPunchScaleVibrate = 3;
		private const int doPunchScaleElasticy = 1;
		
		private GameObject myStateContainer;
		/// <summary>
		/// Ensures the final-wave slow motion starts at most once per view.
		/// </summary>
		private bool lastSlowCheck;
		
		private QuestBattleMemberModel modelData;
		private IEnumerator updateStatusIconCoroutine;
		private List<int> iconValueList = new List<int>();
		/// <summary>
		/// Last HP value the gauge was told to reach, in raw HP rather than a fraction.
		/// </summary>
		private int hpMemory;
		private int hpMaxFull;
		/// <summary>
		/// Backing value for GaugePercent, also in raw HP.
		/// </summary>
		private int changeValue;
		private float gaugeChangeDelayTime;
		private float gaugeChangeTime = 0.2f;
		
		private SideType characterSideType;
		
		private QuestBattleModel currentBattle;

		private IEnumerator waitingChangeStatusCheck;
		
		/// <summary>
		/// Guards the final-mode death path so dieCallback fires once even if later updates still
		/// report zero HP.
		/// </summary>
		private bool dieCheck;
		
		void Start()
		{
			AllIconHide();
		}

		public void AiPlayerCheck(bool isAi)
		{
			cpuIconImage.SetActive(isAi);
		}

		/// <summary>
		/// Tweens animate this raw HP value, and the setter turns it into a slider fraction: 300 of
		/// hpMaxFull 1200 sets the active slider to 0.25.
		/// </summary>
		private int GaugePercent
		{
			get { return changeValue; }
			set
			{
				changeValue = value;

				hpSlider[modeType].value = (float) changeValue / hpMaxFull;
			}
		}

		public void InitTutorial(string name, int hp, int hpMax, int attribute)
		{
			nameText.text = name;
			
			// Tutorial characters have one mode, so only the first gauge stays visible.
			hpSlider.Skip(1).ForEach(x => x.gameObject.SetActive(false));

			stateContainer.SetActive(true);
			hpMemory = hp;
			hpMaxFull = hpMax;
			// The delay is gaugeChangeDelayTime, which nothing in this class assigns, so it stays
			// zero.
			DOTween
				.To(() => GaugePercent, n => GaugePercent = n, hpMemory, gaugeChangeTime)
				.SetDelay(gaugeChangeDelayTime)
				.SetEase(Ease.Linear);


			if (!IsOwn)
				attributeTypeIcon[attribute].SetActive(true);
		}

		public void TutorialChangeStatus(int damage)
		{
			hpMemory -= damage;
			

			// HP is clamped at zero so the gauge never tweens below empty.
			if (hpMemory <= 0)
			{
				hpMemory = 0;
				ExecuteEvents.Execute<IQuestTutorialEventHandler>(BaseController.Instance.gameObject, null,
					(controller, edata) => { controller.OnQuestCharacterDie(this); });
			}
			
			DOTween
				.To(() => GaugePercent, n => GaugePercent = n, hpMemory, gaugeChangeTime)
				.SetDelay(gaugeChangeDelayTime)
				.SetEase(Ease.Linear);
		}

		public void AuraCheck()
		{
			if (modeType > 0)
			{
				ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
					(controller, edata) => { controller.OnQuestBossAuraEffect(this, modeType); });   // 보스 모드 체크
			}
		}
		
		/// <summary>
		/// Reads both sides' members and picks this one by user id. The id must exist on the given
		/// side, because modelData is used without a null check.
		/// </summary>
		public void Init(int uid, SideType teamCheck)
		{
			currentBattle = QuestBattleModelRepository.Instance.FindCurrent();
			UserId = uid;
			characterSideType = teamCheck;

			var lhsMemberData = QuestBattleMemberModelRepository.Instance.FindBySide(SideType.Lhs);
			var rhsMemberData = QuestBattleMemberModelRepository.Instance.FindBySide(SideType.Rhs);

			QuestBattleMemberModel member;
			
			if (characterSideType == SideType.Lhs)
			{
				member = lhsMemberData.FirstOrDefault(x => x.UserId == UserId);

				IsOwn = true;
				modelData = member;
				myMemberRank = modelData.MemberRank;
				nameText.text = modelData.Name;
				modeType = 0;
				targetMarkerList.SetIcon(targetIcon[0]);

			}
			else
			{
				UserId = uid;
				member = rhsMemberData.FirstOrDefault(x => x.UserId == UserId);

				IsOwn = false;
				modelData = member;
				myMemberRank = modelData.MemberRank;
				nameText.text = modelData.Name;
				modeType = modelData.ModeType;
				maxModeChangeNum = modelData.MaxModeChangeNum;

				// With maxModeChangeNum 2, sliders 0 to 2 stay visible for the three modes and any
				// further ones are hidden; with 0, only slider 0 remains.
				if (maxModeChangeNum == 0)
				{
					hpSlider.Skip(1).ForEach(x => x.gameObject.SetActive(false));
				}
				else
				{
					hpSlider.Skip(maxModeChangeNum + 1).ForEach(x => x.gameObject.SetActive(false));
				}

				if (IsBoss)
				{
					StartCoroutineFromController(SetupBossStory());
				}

				// Hides gauges of modes already passed: modeType 1 hides slider 0.
				if (modeType > 0)
				{
					hpSlider.Take(modeType).ForEach(x => x.gameObject.SetActive(false));
				}

				attributeTypeIcon[member.Attribute].SetActive(true);
				targetMarkerList.SetIcon(targetIcon[1]);
			}
			
			
			stateContainer.SetActive(true);
			hpMemory = member.Hp;
			hpMaxFull = member.MaxHp;
			// Set directly rather than tweened, so a fresh or re-initialised panel shows the
			// current HP at once.
			hpSlider[modeType].value = (float) hpMemory / hpMaxFull;

			isSelected = false;

			// The callback forwards the death to the controller. StatusChange also runs its death
			// or mode-change logic if the model already holds zero HP.
			StatusChange(member, x =>
			{
				ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
					(controller, edata) => { controller.OnQuestCharacterDie(x); });
			});

			if (updateStatusIconCoroutine != null)
			{
				StopCoroutine(updateStatusIconCoroutine);
				updateStatusIconCoroutine = null;
			}
		}

		/// <summary>
		/// Loads each boss story sprite and orders the lines by StoryNo. Insert at StoryNo - 1
		/// needs all lower numbers already present, so entries must arrive in StoryNo order
		/// starting at 1.
		/// </summary>
		private IEnumerator SetupBossStory()
		{
			var talkData = new List<QuestBossStoryMstModel>();
			var sprites = new Dictionary<string, Sprite>();

			var story = QuestBossStoryMstModelRepository.Instance.GetByQuestBossWaveMstId(currentBattle.CurrentWaveMstId);

			yield return story.ForEach(x =>
			{
				StartCoroutineFromController(QuestBattleAssetManager.Instance.LoadBossStorySprite(x, res =>
				{
					sprites[x.ThumbResourceName] = res;
				}));

				talkData.Insert(x.StoryNo - 1, x);

				return null;
			});
			
			

			if (this == null)   //bossBattle SKIP 처리시 view삭제 되기때문에 필요.
			{
				yield break;
			}
		}

		/// <summary>
		/// Returned for the caller to run. The this == null test catches a view Unity destroyed
		/// during the wait, before Init touches its fields.
		/// </summary>
		public IEnumerator ReInitWithDelay(float delay)
		{
			yield return new WaitForSeconds(delay);

			if (this == null)
			{
				yield break;
			}

			Init(UserId, characterSideType);
		}

		public void UpdateHpData(QuestBattleMemberModel memberModel, Action<QuestCharacterStatusUiView> dieCallback)
		{
			if (null == memberModel)
			{
				Debug.Log("memberModel == null".WithColor("cyan"));
				return;
			}

			// Updates arriving while locked are dropped, not queued. UnlockUpdateHpData re-applies
			// the latest model.
			if (changeStatusWait)
			{
				return;
			}

			// 내 캐릭터일때
			if (IsOwn)
			{
				StatusChange(memberModel, dieCallback);
			}
			else
			{
				// 자폭 및 자살을 통한 보스전투데미지 처리
				if (memberModel.Hp <= 0 && hpMemory > 0 &&
				    currentBattle.CurrentWaveNum == currentBattle.TotalWaveNum && lastSlowCheck == false)   // 마지막웨이브에서만 셀프데미지 일때 슬로우
				{
					// Filled by reference by the controller's OnLiveEnemyCount handler.
					var aliveEnemyCount = 0;
					ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
						(controller, edata) => { controller.OnLiveEnemyCount(ref aliveEnemyCount); });

					// Slow motion only when the boss is in its last mode, no mode change is
					// running, and at most one enemy is left alive.
					if (modeType == memberModel.MaxModeChangeNum && isBossChanging == false && aliveEnemyCount <= 1 &&
					    IsBoss)
					{
						lastSlowCheck = true;
						StartCoroutineFromController(SlowPlay(1f));   // 마지막 캐릭터 사라질때 슬로우
					}
				}

				StatusChange(memberModel, dieCallback);
			}
		}

		public void LockUpdateHpData()
		{
			changeStatusWait = true;

			// A running fallback timer is superseded first, so an earlier timer cannot lift a later
			// lock early.
			if (waitingChangeStatusCheck != null)
			{
				StopCoroutine(waitingChangeStatusCheck);
			}

			// Each lock starts its own fallback timer. The timer clears the flag after 5 seconds
			// if no unlock arrives.
			waitingChangeStatusCheck = WaitingChangeStatusCheck();
			StartCoroutineFromController(waitingChangeStatusCheck);
		}

		/// <summary>
		/// Clears the lock, cancels the fallback timer and applies the given model at once.
		/// </summary>
		public void UnlockUpdateHpData(QuestBattleMemberModel memberModel, Action<QuestCharacterStatusUiView> dieCallback)
		{
			changeStatusWait = false;

			if (waitingChangeStatusCheck != null)
			{
				StopCoroutine(waitingChangeStatusCheck);
			}

			UpdateHpData(memberModel, dieCallback);
		}

		/// <summary>
		/// 5초 후에도 changeStatusWait 상태가 해제되지 않았을 경우를 위한 방어코드
		/// </summary>
		/// <returns>The changing status check.</returns>
		private IEnumerator WaitingChangeStatusCheck()
		{
			// Captures the enumerator this run belongs to. A superseded timer then finds a
			// different field value and leaves the flag alone.
			var current = waitingChangeStatusCheck;
			yield return new WaitForSeconds(5f);
			if (waitingChangeStatusCheck == current)
			{
				changeStatusWait = false;
			}
		}

		private IEnumerator SlowPlay(float delay)
		{
			yield return new WaitForSeconds(delay);
			// Time scale is set before the destroyed-view check, so it takes effect either way,
			// and nothing in this class restores it.
			Time.timeScale = 0.4f;
			
			if (this == null)
			{
				yield break;
			}
			
			SeManager.QuestBossDieSlow("se_quest");
			ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
				(controller, edata) => { controller.OnBossChangeOrDieZoomUp(UserId, 3f, 1f); });   // 보스의 사망시 카메라 줌업
		}

		/// <summary>
		/// Runs 2.5 seconds after a mode change starts. It switches the gauge index and hides the
		/// old slider, then lets StatusChange handle updates normally again.
		/// </summary>
		private IEnumerator BossModeChangeComplete(float delay, int nextMode)
		{
			yield return new WaitForSeconds(delay);

			ChangeModeTypeNumber(nextMode);
			isBossChanging = false;
		}

		private void StatusChange(QuestBattleMemberModel memberModel, Action<QuestCharacterStatusUiView> dieCallback)
		{	
			// Own characters have no modes: tween to the new HP, then report death or survival.
			if (IsOwn)
			{
				hpMemory = memberModel.Hp;
				DOTween
					.To(() => GaugePercent, n => GaugePercent = n, hpMemory, gaugeChangeTime)
					.SetDelay(gaugeChangeDelayTime)
					.SetEase(Ease.Linear)
					.OnComplete(() =>
					{
						if (hpMemory <= 0)
						{
							dieCallback.Invoke(this);
						}
						else
						{
							ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
								(controller, edata) => { controller.OnQuestCharacterLive(this); });
						}
					});
			}
			else
			{
				if (memberModel == null)
				{
					return;
				}
				
				hpMemory = memberModel.Hp;

				if (!isBossChanging)
				{
					// A mode change is triggered by zero HP or by the server reporting a different
					// mode.
					if (hpMemory <= 0 || modeType != memberModel.ModeType)
					{
						// Modes remain: with MaxModeChangeNum 2 and modeType 0, a hit to zero
						// starts the switch to memberModel.ModeType.
						if (modeType < memberModel.MaxModeChangeNum)
						{
							isBossChanging = true;
							StartCoroutineFromController(BossModeChangeComplete(2.5f, memberModel.ModeType));

							// Zeroing the backing value first makes the drain tween start and end
							// at 0. The slider empties within 0.02 seconds.
							changeValue = 0;
							ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject,
								null,
								(controller, edata) =>
								{
									controller.OnBossChangeOrDieZoomUp(UserId, 1f, 1.5f);
								});   // 보스의 모드체인지시 카메라 줌업

							DOTween
								.To(() => GaugePercent, n => GaugePercent = n, 0,
									gaugeChangeTime * 0.1f)
								.SetEase(Ease.Linear)
								.OnComplete(() =>
								{
									// modeType still holds the old mode here, because
									// BossModeChangeComplete runs 2.5 seconds later. This clears
									// the fill of the gauge being left.
									hpSlider[modeType].fillRect.GetComponent<Image>().color =
										Color.clear;
									ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(
										BaseController.Instance.gameObject, null,
										(controller, edata) =>
										{
											controller.OnQuestBossModeChangeEffect(this, modeType);
										});   // 게이지 다 차고 폭팔하는 이펙트
								});
						}
						else
						{
							//마지막 모드체인지때 dieCallback이 계속 호출 되던 것을 방지
							if (!dieCheck)
							{
								dieCheck = true;
								modeType = memberModel.ModeType;
								DOTween
									.To(() => GaugePercent, n => GaugePercent = n, 0, gaugeChangeTime)
									.SetEase(Ease.Linear)
									.OnComplete(() => { dieCallback.Invoke(this); });
							}
						}
					}
					else
					{
						// Ordinary damage: tween the current gauge to the new HP.
						DOTween
							.To(() => GaugePercent, n => GaugePercent = n, hpMemory, gaugeChangeTime)
							.SetDelay(gaugeChangeDelayTime)
							.SetEase(Ease.Linear);
					}
				}
				// 보스 데미지에 의한 2차 1차 호출되는 현상때문에 방어 코드 삽입
				else if (hpMemory <= 0 && modeType == memberModel.MaxModeChangeNum && !dieCheck)
				{
					dieCheck = true;
					modeType = memberModel.ModeType;
					DOTween
						.To(() => GaugePercent, n => GaugePercent = n, 0, gaugeChangeTime)
						.SetEase(Ease.Linear)
						.OnComplete(() => { dieCallback.Invoke(this); });
				}
			}

			// Buff icons refresh on every call, after whichever gauge branch ran.
			UpdateStateIcon(memberModel);
		}

		private void ChangeModeTypeNumber(int newModeNum)
		{
			modeType = newModeNum;

			hpSlider.Take(modeType).ForEach(x => x.gameObject.SetActive(false));
		}
		

		/// <summary>
		/// 클라이언트 체인지 보스.
		/// </summary>
		public void ChangeBoss()
		{
			// Reloads this boss's Rhs model and writes changeValue directly, then refills the
			// current gauge and tweens it to the new HP. The aura uses modeType + 1 while modeType
			// itself stays unchanged.
			var changeBossTemp = QuestBattleMemberModelRepository.Instance.FindByUserIdAndSide(UserId, SideType.Rhs);
			changeValue = changeBossTemp.Hp;
			hpMaxFull = changeBossTemp.MaxHp;
			
			ExecuteEvents.Execute<IQuestBattlePlayEventHandler>(BaseController.Instance.gameObject,
				null,
				(controller, edata) =>
				{
					controller.OnQuestBossAuraEffect(this, modeType + 1);
				});
			
			hpSlider.Take(modeType).ForEach(x => x.gameObject.SetActive(false));
			// Forced to full so the tween runs from a full bar toward the new HP.
			hpSlider[modeType].value = 1;
			
			DOTween
				.To(() => GaugePercent, n => GaugePercent = n, changeBossTemp.Hp, gaugeChangeTime)
				.SetEase(Ease.Linear);
		}
		
		private void UpdateStateIcon(QuestBattleMemberModel memberModel)
		{
			if ( memberModel == null )
			{
				return;
			}

			// Order is attack, defence, magic attack, magic defence, matched to iconList by index,
			// so iconList may hold at most four entries.
			iconValueList.Clear();
			iconValueList.Add(memberModel.AttackEffectLevel);
			iconValueList.Add(memberModel.DefenceEffectLevel);
			iconValueList.Add(memberModel.MagicAttackEffectLevel);
			iconValueList.Add(memberModel.MagicDefenceEffectLevel);

			for (int i = 0; i < iconList.Count; i++)
			{
				// Level 0 means no effect: the icon is hidden and its value reset.
				if (iconValueList[i] == 0)
				{
					iconList[i].gameObject.SetActive(false);
					iconList[i].ResetStatusValue();
					continue;
				}
				
				iconList[i].gameObject.SetActive(true);
				iconList[i].SetStatusIcon(iconValueList[i]);
			}
		}

		/// <summary>
		/// 리플레이 상태 체크
		/// </summary>
		public void CheckStatusAnimationSynchronization()
		{
			foreach (var icon in iconList)
			{
				icon.UpdateSynchronizedAnimation();
			}
		}

		// 아이콘 한번에 제어하기 위한 함수
		public void AllIconMax(int statusValue1, int statusValue2, int statusValue3,  int statusValue4)
		{
			iconList[0].gameObject.SetActive(true);
			iconList[0].SetStatusIcon(statusValue1);

			iconList[1].gameObject.SetActive(true);
			iconList[1].SetStatusIcon(statusValue2);

			iconList[2].gameObject.SetActive(true);
			iconList[2].SetStatusIcon(statusValue3);

			iconList[3].gameObject.SetActive(true);
			iconList[3].SetStatusIcon(statusValue4);
		}

		private void AllIconHide()
		{
			iconList.ForEach(x => x.gameObject.SetActive(false));
		}

		public void MemberTargetMarkerShow(int count)
		{
			targetMarkerList.SetCount(count);
		}

		/// <summary>
		/// The coroutine runs on the controller's object, so it outlives this view. That is why the
		/// coroutines above check this == null.
		/// </summary>
		private void StartCoroutineFromController(IEnumerator coroutine)
		{
			ExecuteEvents.Execute<ICoroutineEventHandler>(BaseController.Instance.gameObject, null,
				(controller, edata) => { controller.OnStartCoroutineFromController(coroutine); });
		}
	}
}
