/*
 * Controls the footer bar: it works out which tab should look selected from the current scene's
 * name, briefly makes every tab non-tappable during scene transitions, fades the whole footer in
 * and out through its CanvasGroup, and swaps the chat button for its badge version. Scene names
 * are parsed into AppDefine.SceneType and grouped into footer tabs, and SetFooter then switches on
 * the foreground of exactly one FooterButtonView, chosen by position in the serialized array.
 */
using Alice.Config;
using Alice.Controller.Common;
using DG.Tweening;
using System;
using UnityEngine;

namespace Alice.View.Common.Footer
{
	public class FooterCanvas : BaseCanvas<FooterCanvas>
	{
		private const float fadeOutAnimationDuration = 0.2f;
		private const float fadeInAnimationDuration = 0.2f;
		/// <summary>
		/// Delay before the footer is made tappable again after DisableFooterBetweenTransition.
		/// </summary>
		private const float minimumTimeBetweenTransitions = 0.5f;

		/// <summary>
		/// Order matters: the button at index n is treated as the tab whose FooterButtonType value
		/// is n + 1.
		/// </summary>
		[SerializeField] private FooterButtonView[] footerButtonViewList;

		[SerializeField] private GameObject footerChatButton;

		[SerializeField] private GameObject footerChatButtonOn;

		private Tween fadeAnimationTweener;

		public void UpdateFooter()
		{
			var sceneName = BaseController.Instance.gameObject.scene.name;
			UpdateFooter(sceneName);
		}

		public void UpdateFooter(string sceneName)
		{
			AppDefine.SceneType sceneType;

			try
			{
				// Enum.Parse throws for a name that is not a SceneType member; the catch turns
				// that into None, which falls to the default case so no tab is highlighted.
				sceneType = (AppDefine.SceneType)Enum.Parse(typeof(AppDefine.SceneType), sceneName);
			}
			catch
			{
				sceneType = AppDefine.SceneType.None;
			}

			switch (sceneType)
			{
				case AppDefine.SceneType.Mypage:
				case AppDefine.SceneType.MissionTop:
					SetFooter(BaseController.FooterButtonType.MyPage);
					break;
				case AppDefine.SceneType.QuestAreaMenu:
				case AppDefine.SceneType.QuestEventTop:
				case AppDefine.SceneType.QuestFriendSelect:
				case AppDefine.SceneType.QuestMenu:
				case AppDefine.SceneType.QuestSetUnitInfo:
				case AppDefine.SceneType.QuestStageMenu:
				case AppDefine.SceneType.QuestUnitStandBy:
				case AppDefine.SceneType.QuestUnitTop:
					SetFooter(BaseController.FooterButtonType.Quest);
					break;
				case AppDefine.SceneType.CardSelection:
				case AppDefine.SceneType.DeckJobSelection:
				case AppDefine.SceneType.DeckTop:
				case AppDefine.SceneType.DeckSetConfirm:
				case AppDefine.SceneType.DeckDetail:
					SetFooter(BaseController.FooterButtonType.Deck);
					break;
				case AppDefine.SceneType.CardBaseSelection:
				case AppDefine.SceneType.CardMaterialSelection:
				case AppDefine.SceneType.CardMerge:
				case AppDefine.SceneType.Evolution:
				case AppDefine.SceneType.JobSelection:
				case AppDefine.SceneType.JobMerge:
				case AppDefine.SceneType.JobLimitBreakSelection:
				case AppDefine.SceneType.LimitBreak:
				case AppDefine.SceneType.MergeMenu:
				case AppDefine.SceneType.Sale:
					SetFooter(BaseController.FooterButtonType.Merge);
					break;
				case AppDefine.SceneType.GachaAnimation:
					SetFooter(BaseController.FooterButtonType.Gacha);
					break;
				case AppDefine.SceneType.BbsThreadList:
				case AppDefine.SceneType.BbsNewThread:
				case AppDefine.SceneType.BbsSearchThread:
				case AppDefine.SceneType.BbsReplyList:
				case AppDefine.SceneType.Collection:
				case AppDefine.SceneType.FriendAdd:
				case AppDefine.SceneType.FriendList:
				case AppDefine.SceneType.FriendTop:
				case AppDefine.SceneType.GuildRanking:
				case AppDefine.SceneType.Help:
				case AppDefine.SceneType.HelpSub:
				case AppDefine.SceneType.ItemList:
				case AppDefine.SceneType.ItemShopTop:
				case AppDefine.SceneType.ItemShopMain:
				case AppDefine.SceneType.ItemShopCrystal:
				case AppDefine.SceneType.ItemShopCrystalHistory:
				case AppDefine.SceneType.MainMenu:
				case AppDefine.SceneType.MedalTradeMain:
				case AppDefine.SceneType.MedalTradeTop:
				case AppDefine.SceneType.Option:
				case AppDefine.SceneType.PresentBox:
				case AppDefine.SceneType.PresentHistory:
				case AppDefine.SceneType.Tips:
				case AppDefine.SceneType.TransferSetting:
				case AppDefine.SceneType.ItemShopExpand:
				case AppDefine.SceneType.ChatFixedMessage:
					SetFooter(BaseController.FooterButtonType.Menu);
					break;
				default:
					SetFooter(BaseController.FooterButtonType.None);
					break;
			}
		}

		private void SetFooter(BaseController.FooterButtonType current)
		{
			for (int i = 0; i < footerButtonViewList.Length; i++)
			{
				// With the value minus one as the index, a type whose value is 1 lights index 0; a
				// type whose value is 0, or past the array, lights no button.
				if (i == (int)current - 1)
				{
					footerButtonViewList[i].SetForegroundState(true);
				}
				else
				{
					footerButtonViewList[i].SetForegroundState(false);
				}
			}
		}

		public void DisableFooterBetweenTransition()
		{
			SetFooterAll(false);
			// Invoke re-enables the buttons later on this component; calling this again before
			// that fires queues another re-enable rather than resetting the timer.
			Invoke(nameof(EnableFooterAll), minimumTimeBetweenTransitions);
		}

		private void EnableFooterAll()
		{
			SetFooterAll(true);
		}

		private void SetFooterAll(bool state)
		{
			for (int i = 0; i < footerButtonViewList.Length; i++)
			{
				footerButtonViewList[i].SetState(state);
			}
		}

		public void FadeOut()
		{
			// Requires a CanvasGroup on this object.
			var group = GetComponent<CanvasGroup>();
			// Killing the running tween first keeps a fade-in and fade-out from both driving alpha
			// at once.
			if (fadeAnimationTweener != null)
				fadeAnimationTweener.Kill();
			fadeAnimationTweener = DOTween.To(() => group.alpha, (v) => group.alpha = v, 0, fadeOutAnimationDuration)
				.OnComplete(() =>
				{
					// Input is switched off only when the fade-out completes, so the footer can
					// still take taps while it is fading.
					group.interactable = false;
					group.blocksRaycasts = false;
				})
				.Play();
		}

		public void FadeIn()
		{
			var group = GetComponent<CanvasGroup>();
			if (fadeAnimationTweener != null)
				fadeAnimationTweener.Kill();
			fadeAnimationTweener = DOTween.To(() => group.alpha, (v) => group.alpha = v, 1, fadeInAnimationDuration)
				.OnComplete(() =>
				{
					// Input comes back only once alpha reaches 1, so a footer that is still fading
					// in ignores taps.
					group.interactable = true;
					group.blocksRaycasts = true;
				})
				.Play();
		}

		public void SetChatBadgeActive(bool isActive)
		{
			// Exactly one of the two chat buttons is shown: the badged one when isActive is true,
			// the plain one otherwise.
			footerChatButton.gameObject.SetActive(!isActive);
			footerChatButtonOn.gameObject.SetActive(isActive);
		}
	}
}
