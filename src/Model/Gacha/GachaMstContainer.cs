/*
 * Bundles the master-data sequences that gacha code reads together: banners, cards, special
 * rewards, card stories, skills, serifs, bonuses, items and characters. The constructor stores
 * each sequence reference as passed, with no copy, null check or enumeration. Each read-only
 * property returns that same reference. Nothing can be swapped after construction, but a lazily
 * built sequence passed in runs again on every enumeration, so a repository Select result given
 * here creates fresh model objects each time it is walked.
 */
using System.Collections.Generic;
using Alice.Model.Banner;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Item;
using Alice.Model.Skill;

namespace Alice.Model.Gacha
{
	public class GachaMstContainer
	{
		private IEnumerable<BannerDataModel> bannerMstList;
		private IEnumerable<CardMstModel> cardMstModelList;
		private IEnumerable<GachaSpecialRewardMstModel> gachaSpecialRewardMstModel;
		private IEnumerable<CardStoryMstModel> cardStoryMstModelList;
		private IEnumerable<SkillMstModel> skillMstModelList;
		private IEnumerable<GachaSerifMstModel> gachaSerifMstModelList;
		private IEnumerable<GachaBonusMstModel> gachaBonusMstModelList;
		private IEnumerable<ItemMstModel> itemMstModelList;
		private IEnumerable<CharacterModel> characterModelList;

		public GachaMstContainer(IEnumerable<BannerDataModel> bannerMstList, IEnumerable<CardMstModel> cardMstModelList,
			IEnumerable<GachaSpecialRewardMstModel> gachaSpecialRewardMstModel,
			IEnumerable<CardStoryMstModel> cardStoryMstModelList, IEnumerable<SkillMstModel> skillMstModelList,
			IEnumerable<GachaSerifMstModel> gachaSerifMstModelList,
			IEnumerable<GachaBonusMstModel> gachaBonusMstModelList, IEnumerable<ItemMstModel> itemMstModelList, IEnumerable<CharacterModel> characterModelList)
		{
			// A null argument is kept as null and only fails when the matching property is
			// enumerated.
			this.bannerMstList = bannerMstList;
			this.cardMstModelList = cardMstModelList;
			this.gachaSpecialRewardMstModel = gachaSpecialRewardMstModel;
			this.cardStoryMstModelList = cardStoryMstModelList;
			this.skillMstModelList = skillMstModelList;
			this.gachaSerifMstModelList = gachaSerifMstModelList;
			this.gachaBonusMstModelList = gachaBonusMstModelList;
			this.itemMstModelList = itemMstModelList;
			this.characterModelList = characterModelList;
		}

		public IEnumerable<BannerDataModel> BannerMstList
		{
			get { return bannerMstList; }
		}

		public IEnumerable<CardMstModel> CardMstModelList
		{
			get { return cardMstModelList; }
		}

		/// <summary>
		/// Unlike the other properties, this name has no List suffix, yet it still exposes a whole
		/// sequence of special reward models.
		/// </summary>
		public IEnumerable<GachaSpecialRewardMstModel> GachaSpecialRewardMstModel
		{
			get { return gachaSpecialRewardMstModel; }
		}

		public IEnumerable<CardStoryMstModel> CardStoryMstModelList
		{
			get { return cardStoryMstModelList; }
		}

		public IEnumerable<SkillMstModel> SkillMstModelList
		{
			get { return skillMstModelList; }
		}

		public IEnumerable<GachaSerifMstModel> GachaSerifMstModelList
		{
			get { return gachaSerifMstModelList; }
		}

		public IEnumerable<GachaBonusMstModel> GachaBonusMstModelList
		{
			get { return gachaBonusMstModelList; }
		}

		public IEnumerable<ItemMstModel> ItemMstModelList
		{
			get { return itemMstModelList; }
		}

		public IEnumerable<CharacterModel> CharacterModelList
		{
			get { return characterModelList; }
		}
	}
}
