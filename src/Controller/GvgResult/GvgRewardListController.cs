/*
 * Shows GvG rewards in two tabs, one for a chosen guild rank and one for combo rewards. Initialize
 * takes the caller's own rank as both the fixed own rank and the first rank listed, sets the
 * header texts and opens the Rank tab, which loads that rank's rewards. Start loads the combo list
 * once and then starts the in-animation by hand. The rank selection popup reports back through
 * OnRankSelectionOKButtonClicked, which reloads the list and the header text.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using static Alice.Config.AppDefine;
using Alice.Config.Guild;
using Alice.Controller.Card;
using Alice.Data.GvgOutBattle;
using Alice.Data.Mst;
using Alice.EventHandler.GvgOutBattle;
using Alice.Model.Card;
using Alice.Model.Config;
using Alice.Model.GvgReward;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.GuildRanking;
using Alice.View.GvgOutBattle;
using Alice.View.GvgResult;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;

namespace Alice.Controller.GvgResult
{
	public class GvgRewardListController :
		Common.BaseController,
		IGvgRewardEventHandler
	{
		public class InitialData : Common.BaseController.BaseInitialData
		{
			public int selfGuildRank;

			public InitialData(int selfGuildRank)
			{
				this.selfGuildRank = selfGuildRank;
			}
		}

		[SerializeField]
		private GvgRankRewardView rankRewardContentParts;

		[SerializeField]
		private GvgComboRewardView comboRewardContentParts;
		
		[SerializeField]
		private GvgRankRewardHeaderView rankRewardHeaderParts;
        
		[SerializeField]
		private GameObject comboRewardHeaderParts;

		[SerializeField]
		private GvgRankTabMenuParts gvgRankTabMenuParts;


		/// <summary>
		/// Rank whose rewards are listed; starts at selfGuildRank and follows the selection popup,
		/// while selfGuildRank stays as given.
		/// </summary>
		private int currentSelectedRank;
        

		int selfGuildRank;

		/// <summary>
		/// 画面遷移アニメーション(In)を自動で再生するならtrue
		/// </summary>
		protected override bool IsAutoTransition { get { return false; } }

		public override void Initialize(BaseInitialData data)
		{
			var initData = data as InitialData;
			// Null or another data type ends here, leaving ranks at 0 and no tab opened.
			if (initData == null)
			{
				return;
			}

			// タッチ処理を無効化する、クエストチップを表示する
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

			selfGuildRank = initData.selfGuildRank;

			currentSelectedRank = selfGuildRank;

			// The value text always shows the own rank, while the header button follows
			// currentSelectedRank; they match here and part after a selection.
			rankRewardContentParts.SetGuildRankingValueText((GuildRankType) initData.selfGuildRank);
			rankRewardHeaderParts.SetRankingButtonText((GuildRankType)currentSelectedRank);

            // Opening the Rank tab here is what first loads the rank reward list.
            OnTabSelected(GvgRewardTabType.Rank);
		}

		IEnumerator Start()
		{
			// Combo rewards load only here, so switching to the Combo tab only toggles visibility.
			LoadComboRewardData();
			yield return new WaitForEndOfFrame();
            
			StartTransitionInAnimation();
		}


		private void LoadGvgRewardDataByGuildRank(int guildRank)
		{
			rankRewardContentParts.SetUI(GvgRewardModelRepository.Instance.GetGvgRewardModelListByGuildRank(guildRank));
		}

		private void LoadComboRewardData()
		{
			List<GvgRewardModel> gvgRewardModels = GvgRewardModelRepository.Instance.GetGvgComboRewardModelList();
			comboRewardContentParts.SetUI(gvgRewardModels);
		}

		public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
		{
			// A master id of 0 means no card, so nothing opens.
			if (cardMstId == 0)
				return;

			var model = CardModelRepository.Instance.GetCardModel(cardMstId);
			CardDetailController.InitialData initialData;
			// Weapon, protector and art cards open the card detail scene kept alive over this one;
			// every other type opens the common detail popup with the model.
			if (model.CardType == CardType.Weapon || model.CardType == CardType.Protector || model.CardType==CardType.Art)
			{
				initialData = new CardDetailController.InitialData()
				{
					cardMstId = cardMstId,
					cardDataId = cardDataId,
					isAdditive = true,
					isLimitStory = true
				};

				//スペシャルトレーニングに遷移させるために、ScenePushを使用する
				OnAliveTransitionSceneStart<CardDetailController>(SceneType.CardDetail.ToString(), initialData, TransitionTime);
			}
			else 
			{
				OnShowPopup<CommonObjectDetailPopup.InitData>(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitData()
				{
					cardModel = model
				});
			}
		}
       
		public void OnTabSelected(GvgRewardTabType gvgRewardTabType)
		{
			switch (gvgRewardTabType)
			{
				case GvgRewardTabType.Rank:
					// SwitchRankTab takes 0 for the Rank tab and 1 for the Combo tab.
					gvgRankTabMenuParts.SwitchRankTab(0);
					
                    rankRewardHeaderParts.gameObject.SetActive(true);
					rankRewardContentParts.gameObject.SetActive(true);
					comboRewardHeaderParts.gameObject.SetActive(false);
					comboRewardContentParts.gameObject.SetActive(false);
					// Each switch back to Rank reloads the list for currentSelectedRank, so an
					// earlier selection is kept.
					LoadGvgRewardDataByGuildRank(currentSelectedRank);
					break;
				case GvgRewardTabType.Combo:
					gvgRankTabMenuParts.SwitchRankTab(1);

					rankRewardHeaderParts.gameObject.SetActive(false);
					rankRewardContentParts.gameObject.SetActive(false);
					comboRewardHeaderParts.gameObject.SetActive(true);
					comboRewardContentParts.gameObject.SetActive(true);
					break;
			}
		}

		public void OnShowRankSelectionPopup()
		{
			var guildConfigModel = ConfigRepository.Instance.GetGuildConfigModel();
			// The popup opens on the rank now listed, together with the guild config model.
			var initData = new GuildRankRewardSortingPopupParts.InitialData(currentSelectedRank, guildConfigModel);
			OnShowPopup<GuildRankRewardSortingPopupParts.InitialData>("GuildRankRewardSortingPopupParts", initData);
		}

		public void OnRankSelectionOKButtonClicked(GuildRankType guildRankType)
		{
			// The enum is stored as its int value, the same form the top screen passes in.
			currentSelectedRank = (int) guildRankType;
			LoadGvgRewardDataByGuildRank((int) guildRankType);
			rankRewardHeaderParts.SetRankingButtonText(guildRankType);
		}
	}
}
