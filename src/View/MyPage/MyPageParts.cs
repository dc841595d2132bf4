/*
 * Draws the my page header area from a MyPageDataModel and repository data. Awake caches the mini
 * tutorial model and the own guild model. SetUI reads these cached models while filling rank,
 * gauges, badges, the ranking button, the cleaning countdown, banners and the mission count, so
 * Awake must have run first. AsyncSetupGvgButton is a separate polling coroutine that switches
 * between the gvg, gvg event and quest buttons every 0.1 seconds from HeaderCanvas state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Banner;
using Alice.Model.GvgBattle;
using Alice.Model.MyPage;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.View.Common.Footer;
using Alice.View.Common.Header;
using Alice.View.Header;
using Alice.View.QuestOutBattle;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

using Alice.Model.Guild;
using System;

using Alice.View.Common;

namespace Alice.View.MyPage
{
	/// <summary>
    /// マイページ部品クラス
    /// </summary>
    public class MyPageParts : MonoBehaviour
    {
		// ゲージのピクセルサイズ x.
        private float gaugeBarMaxSize = 203f;
        // ゲージのピクセルサイズ y.
        private float gaugeBarHeightSize = 14f;

		[SerializeField]
		private Text userRankValueText;
		
		[SerializeField]
		private RectTransform expGaugeBar;
		
		[SerializeField]
		private ExpGauge expGauge;

		[SerializeField]
		private RectTransform staminaGaugeBar;

		[SerializeField]
		private StaminaGauge staminaGauge;

		[SerializeField]
		private GameObject presentboxButton;

		[SerializeField]
		private Text presentCountValueText;

		[SerializeField]
		private GameObject invitationRequestButton;
		[SerializeField]
		private Text invitationRequestCountValueText;

		[SerializeField]
		private GameObject myGuildRankingButton;
		[SerializeField]
		private Text myGuildRankingValueText;

		[SerializeField]
		private GameObject gvgButton;
		[SerializeField]
		private GameObject gvgEventButton;

		[SerializeField]
		private GameObject questButton;

		[SerializeField]
		private GameObject missionBadge;
		
		[SerializeField]
		private Text missionCountValueText;

		[SerializeField]
		private CleaningButtonView cleaningButtonView;
		
		[SerializeField]
		private MyPageBannerParts myPageBannerParts;
		
		[SerializeField]
		private ScrollSnapSelector bannerScrollSnapSelector;

		/// <summary>
		/// Cached in Awake; SetUI and AsyncSetupGvgButton read HasGuildReleased from it.
		/// </summary>
		MiniTutorialModel MiniTutorialModel;

	    private float expPercentage;
	    private float staminaPercentage;

		[SerializeField]
		private GameObject effectCleanBloodCharge;
		/// <summary>
		/// Cached in Awake; its IsAffiliation gates the ranking and gvg buttons.
		/// </summary>
		GuildModel guildModel;

        private void Awake()
        {
			MiniTutorialModel = AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();
			guildModel = AriesSingleton <GuildModelRepository>.Instance.GetOwn();
        }

		private void OnEnable()
		{
			// Auto scrolling restarts each time this object is enabled.
			bannerScrollSnapSelector.StartAutoScroll();
		}

		/// <summary>
		/// マイページ描画.
		/// </summary>
		public void SetUI(MyPageDataModel myPageDataModel)
		{
			// The own user model is fetched anew on every SetUI call.
			var userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
			// 冒険者Rankの値を表示.
			SetUserRankValueNumText(userModel.Level);

			// スタミナゲージの値セット.
			staminaGauge.SetStaminaPercentGaugeBar();
			
			// 経験値ゲージの値セット.
			expGauge.SetExpPercentGaugeBar(userModel.Exp, userModel.LevelupExp);

			// プレゼント箱ボタンに通知が来ているかセット.
			SetPresentboxButtonView(myPageDataModel.PresentNum);

			// ギルド申請数が０以上の場合はギルド申請ボタンにお知らせを表示.
			SetInvitationRequestButtonView(myPageDataModel.GuildInvitationCount);

			// ギルドランキングボタンのセット.
			SetGuildRankingValueNumText(MiniTutorialModel.HasGuildReleased, guildModel.IsAffiliation, myPageDataModel.MyRankAtGuild);

			// 浄化時間をセット.
			int ticketCount = myPageDataModel.CleanInfo.cleanTicketNum;
			// SetCleaningTime starts a new countdown each time and an earlier one stops.
			cleaningButtonView.SetCleaningTime(myPageDataModel.CleanInfo.remainingSecond, ticketCount);

			// バナー画像をセット.
			AsyncLoadBanner(myPageDataModel.BannerMstIds);

			// The badge shows only for at least one cleared mission, while the count text is
			// written either way.
			missionBadge.SetActive(myPageDataModel.MissionClearCount > 0);
			var missionClearCount = myPageDataModel.MissionClearCount;
			string missionClearCountText = missionClearCount.ToString();
			// A count of 150 reads "99+" and 42 reads "42"; unlike the other counts, no group
			// separator format is used.
			if (missionClearCount > 99)
			{
				missionClearCountText = "99+";
			}
			missionCountValueText.text = missionClearCountText;

			// The footer's chat badge follows the received-new-message flag from the same data.
			SingletonMonoBehaviour<FooterCanvas>.Instance.SetChatBadgeActive(myPageDataModel.ReceivedNewMessage);
		}

		public IEnumerator AsyncSetupGvgButton()
		{
			// Polling cannot start until HeaderCanvas exists.
			yield return new WaitUntil(() => SingletonMonoBehaviour<HeaderCanvas>.Instance != null);

			// The loop ends only when the HeaderCanvas instance goes away; otherwise it runs until
			// whatever started the coroutine stops it.
			while(true)
			{
				if (SingletonMonoBehaviour<HeaderCanvas>.Instance == null)
				{
					break;
				}

				CurrentGvgButtonStatus buttonStatus = SingletonMonoBehaviour<HeaderCanvas>.Instance.GetCurrentGvgButtonStatus();
				if(buttonStatus != CurrentGvgButtonStatus.none)
				{ 
					GvgBattleStatus battleStatus = SingletonMonoBehaviour<HeaderCanvas>.Instance.GetGvgBattleStatus();
					// The gvg button may show only with guilds released, guild membership and a
					// battle status other than the two non-matching ones.
					var isShowGvgButton = MiniTutorialModel.HasGuildReleased && guildModel.IsAffiliation && battleStatus != GvgBattleStatus.openButNotMatching && battleStatus != GvgBattleStatus.userNoMatching;
					switch (buttonStatus)
					{
						// For a wait or in-battle status with isShowGvgButton true, a grand
						// colosseum shows the event button and otherwise the gvg button; the quest
						// button shows only when isShowGvgButton is false.
						case CurrentGvgButtonStatus.waitTime:
						case CurrentGvgButtonStatus.inBattle:
							// Each button is checked for null because the loop keeps running after
							// scene objects may have been destroyed.
							if (gvgButton != null)
							{
								gvgButton.SetActive(isShowGvgButton && !SingletonMonoBehaviour<HeaderCanvas>.Instance.IsGrandColosseum());
							}

							if (gvgEventButton != null)
							{
								gvgEventButton.SetActive(isShowGvgButton && SingletonMonoBehaviour<HeaderCanvas>.Instance.IsGrandColosseum());
							}

							if (questButton != null)
							{
								questButton.SetActive(!isShowGvgButton);
							}
							break;
						// Any other non-none status falls back to the quest button, like the none
						// status.
						default:
							SetDefaultGvgButtonQuestButton();
							break;
					}
				}
				else
				{
					SetDefaultGvgButtonQuestButton();
				}
				yield return new WaitForSeconds(0.1f);
			}
		}

		/// <summary>
		/// Hides both gvg buttons and shows the quest button, skipping any reference that is null.
		/// </summary>
		private void SetDefaultGvgButtonQuestButton()
		{
			if (gvgButton != null)
			{
				gvgButton.SetActive(false);
			}

			if (gvgEventButton != null)
			{
				gvgEventButton.SetActive(false);
			}

			if (questButton != null)
			{
				questButton.SetActive(true);
			}
		}

		/// <summary>
		/// ユーザーのランクの値をテキストに表示.
		/// </summary>
		/// <param name="userRankValueNum">User rank value number.</param>
		private void SetUserRankValueNumText(int userRankValueNum)
		{
			// A negative rank logs an error and leaves the text unchanged; 1234 shows as "1,234".
			if (userRankValueNum < 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			userRankValueText.text = userRankValueNum.ToString("#,0");
		}
		
		/// <summary>
		/// ギルド申請通知の表示.
		/// </summary>
		/// <param name="invitationRequestCountNum">Invitation request count number.</param>
		private void SetInvitationRequestButtonView(int invitationRequestCountNum)
		{
			if (invitationRequestCountNum < 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			// The button appears only for at least one request; counts above 99 read "99+".
			invitationRequestButton.SetActive(0 < invitationRequestCountNum);
			invitationRequestCountValueText.text = invitationRequestCountNum <= 99 ? invitationRequestCountNum.ToString("#,0") : "99+";
        }

		/// <summary>
		/// プレゼント箱の通知の表示.
		/// </summary>
		/// <param name="presentCountNum">Present count number.</param>
		private void SetPresentboxButtonView(int presentCountNum)
		{
			if (presentCountNum < 0)
			{
				Debug.LogError("値が存在しない", this);
				return;
			}
			// The button appears only for at least one present; counts above 99 read "99+".
			presentboxButton.SetActive(0 < presentCountNum);
			presentCountValueText.text = presentCountNum <= 99 ? presentCountNum.ToString("#,0") : "99+";
        }

		/// <summary>
		/// 偉業ボタンの表示.
		/// </summary>
		/// <param name="isGvg">If set to <c>true</c> is gvg.</param>
		private void SetGvgButtonView(bool isGvg)
		{
			// The gvg and quest buttons are always set opposite to each other.
			gvgButton.SetActive(isGvg);
			questButton.SetActive(!isGvg);
		}

		/// <summary>
		/// ギルドランキングの表示.
		/// </summary>
		/// <param name="guildRankingValueNum">Guild ranking value number.</param>
		private void SetGuildRankingValueNumText(bool isGuildAvailable, bool isAffiliation, int guildRankingValueNum)
		{
			// The button shows only when guilds are released and the user is affiliated, but the
			// ranking text is written either way.
			myGuildRankingButton.SetActive(isGuildAvailable && isAffiliation);
			myGuildRankingValueText.text = guildRankingValueNum.ToString();
        }

		/// <summary>
		/// バナー画像の読み込み
		/// </summary>
		/// <param name="bannerMstIds">Banner mst identifiers.</param>
		private void AsyncLoadBanner(int[] bannerMstIds)
		{
			List<BannerDataModel> bannerDataModelList = new List<BannerDataModel>();

			foreach (var id in bannerMstIds)
			{
				var bannerDataModel = AriesSingleton<BannerDataModelRepository>.Instance.GetByBannerMstId(id);
                
				// Ids with no banner model are skipped, so the snap selector's count matches the
				// banners SetView will create.
				if (bannerDataModel != null)
				{
					bannerDataModelList.Add(bannerDataModel);
				}
			}

			bannerScrollSnapSelector.InitScrollSnapSelector(bannerDataModelList.Count, 1, 0, 0);

			// Started on this component, so banner building stops if this object is disabled or
			// destroyed.
			StartCoroutine(myPageBannerParts.SetView(bannerDataModelList));
		}

		public void ShowGaugeBar()
		{
			staminaGaugeBar.gameObject.SetActive(true);
			expGaugeBar.gameObject.SetActive(true);
		}

		public void HideGaugeBar()
		{
			staminaGaugeBar.gameObject.SetActive(false);
			expGaugeBar.gameObject.SetActive(false);
		}

		public void ShowEffectCleanBloodCharge()
		{
			// The stamina bar is hidden while the effect plays and comes back after two seconds
			// through the coroutine.
			staminaGaugeBar.gameObject.SetActive(false);
			StartCoroutine(ShowEffectCleanBloodChargeSequence());
		}

		private IEnumerator ShowEffectCleanBloodChargeSequence()
		{
			effectCleanBloodCharge.SetActive(true);
			yield return new WaitForSeconds(2.0f);
			// Only the bar is restored here; the effect object is left active.
			staminaGaugeBar.gameObject.SetActive(true);
		}
	}
}
