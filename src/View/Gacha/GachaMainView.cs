/*
 * Drives the gacha main screen for one series. Initialize clears the limited state, sets up the
 * draw buttons and period view, then shows pickup 0. SetPickupUI resolves a pickup index through
 * the series data, pickup master, card master, first-step card story and special reward tables. It
 * then picks weapon, special weapon or nightmare and fills the matching sub-view; RefreshPickup
 * moves the index on a flick. A limited first gacha is kept so the limited button can be refreshed
 * later. Initialize must run first, since the other methods read gachaSeriesModel.
 */
using Alice.Config;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Gacha;
using Alice.View.Common;
using Aries.Common;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System.Linq;
using UnityEngine;

namespace Alice.View.Gacha
{
	public class GachaMainView : MonoBehaviour
	{
		[SerializeField]
		private GachaPickupView gachaPickupView;

		[SerializeField]
		private GachaPeriodView gachaPeriodView;

		[SerializeField]
		private GachaButtonView gachaButtonView;

		[SerializeField]
		private GachaRateButton gachaRateButton;

		private GachaSeriesModel gachaSeriesModel;

		/// <summary>
		/// True only for the first SetPickupUI after Initialize; passed to the special weapon and
		/// nightmare views, then cleared.
		/// </summary>
		private bool isFirstPickupAppear = false;

		private int currentCardMstId;

		private int currentJobMstId;

		private GachaPickupView.GachaPickupType currentGachaPickupType;

		private GachaMstModel limitedGachaMstModel;

		/// <summary>
		/// Local positions of the button group: y -285 without an announce URL, -280 with one, and
		/// -310 with one when the gacha is limited.
		/// </summary>
		private readonly Vector3 noDetailButtonCaseButtonViewGroupVector = new Vector3(0f, -285f, 0f);

		private readonly Vector3 detailButtonCaseButtonViewGroupVector = new Vector3(0f, -280f, 0f);

		private readonly Vector3 detailButtonCaseLimitedButtonViewGroupVector = new Vector3(0f, -310f, 0f);

		public GachaPickupView GachaPickupView
		{
			get
			{
				return this.gachaPickupView;
			}
		}

		public int CurrentCardMstId
		{
			get
			{
				return this.currentCardMstId;
			}
		}

		public int CurrentJobMstId
		{
			get
			{
				return this.currentJobMstId;
			}
		}

		public GachaPickupView.GachaPickupType CurrentPickupType
		{
			get
			{
				return this.currentGachaPickupType;
			}
		}

		public GachaButtonView GachaButtonView
		{
			get
			{
				return this.gachaButtonView;
			}
		}

		public GachaPickupView.GachaPickupType Initialize(GachaSeriesModel gachaSeriesModel, GachaModel gachaModel, GachaMstContainer gachaMstContainer)
		{
			// Cleared so a limited model from an earlier series does not drive the button updates
			// of a series that is not limited.
			this.limitedGachaMstModel = null;
			this.gachaSeriesModel = gachaSeriesModel;
			this.gachaPickupView.ResetIconView();
			this.gachaPickupView.Init(gachaSeriesModel);
			// Set before SetPickupUI so the first pickup shown receives the first-appearance flag.
			this.isFirstPickupAppear = true;
			this.SetUnderPickupUI(gachaModel);
			return this.SetPickupUI(gachaModel, gachaMstContainer, 0);
		}

		private void AllViewReset()
		{
			this.gachaPickupView.GachaPickupWeaponView.gameObject.SetActive(false);
			this.gachaPickupView.GachaPickupSpecialWeaponView.gameObject.SetActive(false);
			this.gachaPickupView.GachaPickupNightmareView.gameObject.SetActive(false);
		}

		public GachaPickupView.GachaPickupType SetPickupUI(GachaModel gachaModel, GachaMstContainer gachaMstContainer, int pickupIndex = 0)
		{
			// Hides all three sub-views so only the one chosen below is visible; with the None
			// type none stays shown.
			this.AllViewReset();
			// The index selects the series' pickup data, and its gachaPickupMstId finds the pickup
			// master, whose objectId names the card.
			GachaPickupDataModel gachaPickupDataModel = this.gachaSeriesModel.gachaPickupMstModelList.ElementAtOrDefault(pickupIndex);
			GachaPickupMstModel gachaPickupMstModel = gachaModel.gachaPickupMstModelList.Where((GachaPickupMstModel item) => item.gachaPickupMstRecord.gachaPickupMstId == gachaPickupDataModel.gachaPickupDataRecord.gachaPickupMstId).FirstOrDefault<GachaPickupMstModel>();
			this.gachaRateButton.GachaSeriesId = this.gachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.gachaSeriesMstId;
			CardMstModel cardMstModel = gachaMstContainer.CardMstModelList.Where((CardMstModel item) => item.cardMstRecord.cardMstId == gachaPickupMstModel.gachaPickupMstRecord.objectId).FirstOrDefault<CardMstModel>();
			CardStoryMstModel cardStoryMstModel = gachaMstContainer.CardStoryMstModelList.Where((CardStoryMstModel item) => item.CardUniqueId == cardMstModel.cardMstRecord.cardUniqueId && item.Step == 1).FirstOrDefault<CardStoryMstModel>();
			GachaSpecialRewardMstModel gachaSpecialRewardMstModel = gachaMstContainer.GachaSpecialRewardMstModel.Where((GachaSpecialRewardMstModel item) => item.gachaSpecialRewardMstRecord.targetId == cardMstModel.cardMstRecord.cardMstId).FirstOrDefault<GachaSpecialRewardMstModel>();
			// A special weapon is a card targeted by a special reward with a nonzero
			// firstObjectId; that id becomes currentJobMstId and is matched against character ids.
			bool isSpecialWeapon = !object.ReferenceEquals(gachaSpecialRewardMstModel, null) && gachaSpecialRewardMstModel.gachaSpecialRewardMstRecord.firstObjectId != 0;
			GachaPickupView.GachaPickupType gachaPickupType = this.PickupTypeMapping((GachaPickupMstModel.GachaPickupObjectType)gachaPickupMstModel.gachaPickupMstRecord.objectType, isSpecialWeapon);
			CardModel cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstModel.CardMstId);
			string pickupSkillName = cardModel.GetPickupSkillName(gachaPickupMstModel.gachaPickupMstRecord.pickupSkillType);
			Sprite pickupSkillImage = cardModel.GetPickupSkillImage(gachaPickupMstModel.gachaPickupMstRecord.pickupSkillType);
			Vector2 charaViewPosition = new Vector2(gachaPickupMstModel.gachaPickupMstRecord.positionX, gachaPickupMstModel.gachaPickupMstRecord.positionY);
			this.currentCardMstId = cardMstModel.CardMstId;
			// Zero when the pickup is not a special weapon.
			this.currentJobMstId = ((!isSpecialWeapon) ? 0 : gachaSpecialRewardMstModel.gachaSpecialRewardMstRecord.firstObjectId);
			this.currentGachaPickupType = gachaPickupType;
			switch (gachaPickupType)
			{
			case GachaPickupView.GachaPickupType.Weapon:
				this.gachaPickupView.GachaPickupWeaponView.SetUI(cardMstModel, cardStoryMstModel, gachaPickupType, pickupSkillName, pickupSkillImage);
				break;
			case GachaPickupView.GachaPickupType.SpecialWeapon:
			{
				CharacterModel characterModel = gachaMstContainer.CharacterModelList.Where((CharacterModel item) => item.CharacterMstId == this.currentJobMstId).FirstOrDefault<CharacterModel>();
				this.gachaPickupView.GachaPickupSpecialWeaponView.SetUI(characterModel, cardMstModel, gachaPickupType, pickupSkillName, pickupSkillImage, this.isFirstPickupAppear, charaViewPosition);
				break;
			}
			case GachaPickupView.GachaPickupType.Nightmare:
				this.gachaPickupView.GachaPickupNightmareView.SetUI(cardMstModel, pickupSkillName, pickupSkillImage, this.isFirstPickupAppear);
				break;
			default:
				Debug.LogWarning("不明のガチャピックアップオブジェクトタイプ：" + gachaPickupMstModel.gachaPickupMstRecord.objectType.ToString());
				break;
			}
			// Cleared after any pickup, so later pickups are passed false.
			this.isFirstPickupAppear = false;
			return gachaPickupType;
		}

		public GachaPickupView.GachaPickupType RefreshPickup(bool isLeftFlick, GachaModel gachaModel, GachaMstContainer gachaMstContainer)
		{
			// A left flick goes to the previous index, any other to the next; the transition icons
			// get the direction before the new pickup is filled.
			int nextPickupIndex = (!isLeftFlick) ? this.GachaPickupView.GetNextPickupIndex() : this.GachaPickupView.GetPreviousPickupIndex();
			this.GachaPickupView.GachaPickupTransitionIconsView.SetUI(isLeftFlick);
			return this.SetPickupUI(gachaModel, gachaMstContainer, nextPickupIndex);
		}

		private void SetUnderPickupUI(GachaModel gachaModel)
		{
			GachaMstModel oneGachaMstModel;
			GachaMstModel tenGachaMstModel;
			this.SetGachaButtonViewUI(out oneGachaMstModel, out tenGachaMstModel, gachaModel, this.gachaSeriesModel);
			// The button group position depends on whether the series has an announce URL and, if
			// so, whether its first gacha is limited.
			if (!string.IsNullOrEmpty(this.gachaSeriesModel.gachaSeriesMstModel.AnnonceUrl()))
			{
				if (oneGachaMstModel.IsLimited())
				{
					this.gachaButtonView.transform.localPosition = this.detailButtonCaseLimitedButtonViewGroupVector;
				}
				else
				{
					this.gachaButtonView.transform.localPosition = this.detailButtonCaseButtonViewGroupVector;
				}
			}
			else
			{
				this.gachaButtonView.transform.localPosition = this.noDetailButtonCaseButtonViewGroupVector;
			}
			// For a limited gacha both masters are the same model, so the period view's start and
			// end checks always agree.
			this.gachaPeriodView.SetUI(this.gachaSeriesModel.gachaSeriesMstModel.gachaSeriesMstRecord.isAlways, oneGachaMstModel, tenGachaMstModel, this.gachaSeriesModel);
		}

		public void DisableRarityEffect()
		{
			this.gachaPickupView.GachaPickupWeaponView.DisableRarityEffect();
			this.gachaPickupView.GachaPickupSpecialWeaponView.DisableRarityEffect();
			this.gachaPickupView.GachaPickupNightmareView.DisableRarityEffect();
		}

		/// <summary>
		/// Only the special weapon and nightmare views have Spine to disable.
		/// </summary>
		public void DisableSpine()
		{
			this.gachaPickupView.GachaPickupSpecialWeaponView.DisableSpine();
			this.gachaPickupView.GachaPickupNightmareView.DisableSpine();
		}

		/// <summary>
		/// Weapon maps to Weapon or SpecialWeapon by the reward check, Nightmare to Nightmare, and
		/// any other object type to None.
		/// </summary>
		private GachaPickupView.GachaPickupType PickupTypeMapping(GachaPickupMstModel.GachaPickupObjectType type, bool isSpecialWeapon)
		{
			if (type == GachaPickupMstModel.GachaPickupObjectType.Weapon)
			{
				return (!isSpecialWeapon) ? GachaPickupView.GachaPickupType.Weapon : GachaPickupView.GachaPickupType.SpecialWeapon;
			}
			if (type == GachaPickupMstModel.GachaPickupObjectType.Nightmare)
			{
				return GachaPickupView.GachaPickupType.Nightmare;
			}
			return GachaPickupView.GachaPickupType.None;
		}

		private void SetGachaButtonViewUI(out GachaMstModel oneGachaMstModel, out GachaMstModel tenGachaMstModel, GachaModel gachaModel, GachaSeriesModel gachaSeriesModel)
		{
			// The first data record is treated as the one-draw gacha and the last as the ten-draw.
			// A limited one-draw gacha is used for both and gets the limited button layout.
			GachaDataModel oneGachaDataModel = gachaSeriesModel.gachaDataModelList.First<GachaDataModel>();
			oneGachaMstModel = gachaModel.gachaMstModelList.Where((GachaMstModel item) => item.gachaMstRecord.gachaMstId == oneGachaDataModel.gachaDataRecord.gachaMstId).FirstOrDefault<GachaMstModel>();
			if (oneGachaMstModel.IsLimited())
			{
				this.limitedGachaMstModel = oneGachaMstModel;
				tenGachaMstModel = oneGachaMstModel;
				this.gachaButtonView.SetLimitedUI(oneGachaMstModel, oneGachaDataModel);
			}
			else
			{
				GachaDataModel tenGachaDataModel = gachaSeriesModel.gachaDataModelList.Last<GachaDataModel>();
				tenGachaMstModel = gachaModel.gachaMstModelList.Where((GachaMstModel item) => item.gachaMstRecord.gachaMstId == tenGachaDataModel.gachaDataRecord.gachaMstId).FirstOrDefault<GachaMstModel>();
				this.gachaButtonView.SetUI(oneGachaMstModel, tenGachaMstModel);
			}
		}

		public void SetLimitedGachaButtonViewUIAfterTransition()
		{
			// Runs only when Initialize found a limited gacha, and uses the series' first data
			// model as the limited record.
			if (this.limitedGachaMstModel != null && this.limitedGachaMstModel.IsLimited())
			{
				GachaDataModel limitedGachaDataModel = this.gachaSeriesModel.gachaDataModelList.First<GachaDataModel>();
				this.gachaButtonView.SetLimitedUIAfterTransition(this.limitedGachaMstModel, limitedGachaDataModel);
			}
		}

		/// <summary>
		/// Pushes fresh player draw data into the limited button, for example after a draw changes
		/// drawTotalCount.
		/// </summary>
		public void UpdateGachaButtonViewUI(GachaDataModel newGachaDataModel)
		{
			if (this.limitedGachaMstModel != null && this.limitedGachaMstModel.IsLimited())
			{
				this.gachaButtonView.SetLimitedUI(this.limitedGachaMstModel, newGachaDataModel);
			}
		}
	}
}
