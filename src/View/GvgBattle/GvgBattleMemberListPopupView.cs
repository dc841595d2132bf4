/*
 * A popup listing the members of one guild, chosen by the GvgBattleMemberListPopupParam passed to
 * Show and split into front and back groups under two tabs. Show fills the guild header, then
 * creates one article per member from prefab and parents it to the front or back content group
 * before initialising it. Rows for any guild other than the player's get the enemy HP gauge
 * sprite. ViewFrontList and ViewBackList switch which group and which tab sprite are active.
 */
using Alice.View.Common;
using Alice.View.Character;
using Alice.Data.Character;

using Aries.Common;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Alice.EventHandler;
using Alice.Model.GvgBattle;

namespace Alice.View.GvgBattle {
	public class GvgBattleMemberListPopupView : PopupView
	{
		/// <summary>
		/// The most members listed; also the denominator in the member count label.
		/// </summary>
		const int viewMemberCount = 15;
		int viewGuildId;

		[SerializeField]
		private GameObject ListFront;
		[SerializeField]
		private GameObject ListBack;
		[SerializeField]
		private Transform contentGroupFront;
		[SerializeField]
		private Transform contentGroupBack;

		[SerializeField]
		private Text guildName;
		[SerializeField]
		private Text guildWinLose;
		[SerializeField]
		private Text guildMemberCount;

		[SerializeField]
		private Image frontButton;
		[SerializeField]
		private Image backButton;

		[SerializeField]
		private Image rankImageView;

		[SerializeField]
		Sprite[] rankImage;
		[SerializeField]
		Sprite selected;
		[SerializeField]
		Sprite unSelected;
		[SerializeField]
		Sprite enemyHpGauge;

		public RectTransform prefab;

		void Start()
		{
			ViewFrontList();
		}

		public void ViewFrontList()
		{
			ListFront.SetActive(true);
			ListBack.SetActive(false);
			frontButton.sprite = selected;
			// The front tab stays mirrored horizontally in both tab states; only the sprites swap.
			frontButton.rectTransform.localScale = new Vector3(-1f,1f,1f);
			backButton.sprite = unSelected;
			backButton.rectTransform.localScale = Vector3.one;
		}

		public void ViewBackList()
		{
			ListFront.SetActive(false);
			ListBack.SetActive(true);
			frontButton.sprite = unSelected;
			frontButton.rectTransform.localScale = new Vector3(-1f,1f,1f);
			backButton.sprite = selected;
			backButton.rectTransform.localScale = Vector3.one;
		}

		public override void Show<T>(Transform container, T data, System.Action action = null)
		{
			var memberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn();
			// data is expected to be a GvgBattleMemberListPopupParam.
			viewGuildId = (data as GvgBattleMemberListPopupParam).viewGuildId;
			var guildModel = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindByGuildDataId(viewGuildId);

			// Rank indexes rankImage directly, and a rank beyond the array hides the image.
			if(rankImage.Count() > guildModel.Rank)
			{
				rankImageView.sprite = rankImage[guildModel.Rank];
			}else{
				rankImageView.gameObject.SetActive(false);
			}

			guildName.text = guildModel.GuildName+" Lv."+guildModel.GuildLevel;

			guildWinLose.text = "戰績："+guildModel.GvgWin+"勝"+guildModel.GvgLose+"敗";

			var members = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByGuildDataId(viewGuildId);

			// The count includes every member found, even past 15.
			guildMemberCount.text = "成員："+members.Count()+"/"+viewMemberCount;

			foreach(var guildMember in members)
			{
				// Stops at the first member whose MemberRank is above 15, so no member after it in
				// the sequence is listed.
				if(guildMember.MemberRank > viewMemberCount)
				{
					break;
				}

				RectTransform article = Instantiate(prefab);
				
				if(guildMember.IsFront())
				{
					article.SetParent(contentGroupFront,false);
				}else{
					article.SetParent(contentGroupBack,false);
				}
				article.GetComponent<GvgBattleMemberListArticle>().Init(guildModel, guildMember);

				// Compares the player's guild with the shown guild to decide on the enemy gauge.
				if(memberModel.GuildDataId != viewGuildId)
				{
					article.GetComponent<GvgBattleMemberListArticle>().SetHpGaugeSprite(enemyHpGauge);
				}
			}

			Show(container,action);
		}
	}

	/// <summary>
	/// Parameter for Show that carries the guild data id to list.
	/// </summary>
	public class GvgBattleMemberListPopupParam
	{
		public int viewGuildId;
	}
}
