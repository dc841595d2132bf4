/*
 * Sets up the gacha draw buttons for one gacha series. SetUI receives a single-draw and a ten-draw
 * model, swaps them if the first is not a single draw, then fills and shows the two button views.
 * The ten-draw button also gets a rate badge sprite, chosen from rateImages by minimum rarity and
 * the count of cards guaranteed at that rarity. SetLimitedUI instead hides both normal buttons and
 * shows the limited button with its own rate sprite.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Gacha;
using Alice.Manager.Gacha;
using Alice.Net.Http.Gacha;
using RenvaNix.Util;
using RenvaNix.Core.Common;

namespace Alice.View.Gacha
{
    public class GachaButtonView : MonoBehaviour
    {
        /// <summary>
        /// Base offsets into rateImages: each rarity owns two consecutive slots, one for a single
        /// guaranteed card and one for two.
        /// </summary>
        public enum RateCategory
        {
            SRarityOneCard,
            SRarityTwoCards,
            SSRarityOneCard,
            SSRarityTwoCards,
        }

        [SerializeField]
        private GachaOneTimeButtonView gachaOneTimeButtonView;

        [SerializeField]
        private GachaTenTimesButtonView gachaTenTimesButtonView;

		[SerializeField]
		private GachaLimitedButtonView gachaLimitedButtonView;

        [SerializeField]
        private Sprite[] rateImages;

		public GachaLimitedButtonView GachaLimitedButtonView
		{
			get
			{
				return gachaLimitedButtonView;
			}
		}

		/// <summary>
		/// Returns null, after logging, when rateImages is empty, when the rarity is neither S nor
		/// SS, or when the computed index falls outside the array.
		/// </summary>
		private Sprite GetRateSprite(GachaMstModel gachaMstModel)
        {
            Sprite sprite = null;
            if (CollectionUtil.IsNullOrEmpty(rateImages))
            {
                return sprite;
            }

            switch (gachaMstModel.gachaMstRecord.minRarity)
            {
                // Example: S with minRarityCount 1 gives index 0 + 1 - 1 = 0, the SRarityOneCard
                // slot.
                case (int)Alice.Model.Card.CardRarity.S:
                    sprite = CheckRareSpriteIndex(
                        GetRateSpriteIndex(gachaMstModel.gachaMstRecord.minRarityCount, (int)RateCategory.SRarityOneCard));
                    break;
                // Example: SS with minRarityCount 2 gives 2 + 2 - 1 = 3, the SSRarityTwoCards
                // slot; a count of 0 gives 1 and lands in SRarityTwoCards.
                case (int)Alice.Model.Card.CardRarity.SS:
                    sprite = CheckRareSpriteIndex(
                        GetRateSpriteIndex(gachaMstModel.gachaMstRecord.minRarityCount, (int)RateCategory.SSRarityOneCard));
                    break;
                default:
                    Debug.LogWarning("想定外のケース：minRarity " + gachaMstModel.gachaMstRecord.minRarity);
                    break;
            }

            if (sprite == null)
            {
                Debug.LogWarning("想定外のケース：minRarity " + gachaMstModel.gachaMstRecord.minRarity + "  minRarityCount " + gachaMstModel.gachaMstRecord.minRarityCount);
            }
            return sprite;
        }

        /// <summary>
        /// Bounds-checks the index so a count outside 1 or 2, for example 0 with S giving -1,
        /// yields null instead of throwing.
        /// </summary>
        private Sprite CheckRareSpriteIndex(int index)
        {
            if (0 <= index && index < rateImages.Count())
            {
                return rateImages[index];
            }
            else
            {
                return null;
            }
        }

        private int GetRateSpriteIndex(int minRarityCount, int rarityPositionInArray)
        {
            return rarityPositionInArray + minRarityCount - 1;
        }

        public void SetUI(GachaMstModel oneGachaMstModel, GachaMstModel tenGachaMstModel)
        {

            // A tutorial gacha in either slot hides both buttons and skips the rest, leaving the
            // limited button as it was.
            if(oneGachaMstModel.gachaMstRecord.isTutorial || tenGachaMstModel.gachaMstRecord.isTutorial)
            {
                gachaOneTimeButtonView.gameObject.SetActive(false);
                gachaTenTimesButtonView.gameObject.SetActive(false);
                return;
            }

            if (gachaLimitedButtonView != null)
            {
                gachaLimitedButtonView.gameObject.SetActive(false);
            }
            // Runs before either button is filled, so the swapped models are the ones displayed.
            CheckGachaButtons(ref oneGachaMstModel, ref tenGachaMstModel);

            if (gachaOneTimeButtonView != null)
            {
                gachaOneTimeButtonView.SetUI(oneGachaMstModel);
                gachaOneTimeButtonView.gameObject.SetActive(true);
            }

            if (gachaTenTimesButtonView != null)
            {
                // Only the ten-draw button receives a rate sprite.
                gachaTenTimesButtonView.SetUI(tenGachaMstModel, GetRateSprite(tenGachaMstModel));
                gachaTenTimesButtonView.gameObject.SetActive(true);
            }
        }


        /// <summary>
        /// ガチャボタンの上と下を確認し違う場合は入れ替える
        /// 基本は1回引くガチャの情報が入る
        /// </summary>
        /// <param name="oneGachaMstModel"></param>
        /// <param name="tenGachaMstModel"></param>
        private void CheckGachaButtons(ref GachaMstModel oneGachaMstModel, ref GachaMstModel tenGachaMstModel)
        {
            // 1回引くガチャかどうかを確認
            if (oneGachaMstModel.gachaMstRecord.repeatCount == (int)GachaExecRes.GachaExecutionCount.Single)
            {
                return;
            }

            // コンテンツ確認ガチャが十連になるケースを考慮して入れ替えを行う
            GachaMstModel tempGachaMstModel = oneGachaMstModel;
            // The swap goes through the ref parameters, so SetUI's own variables change.
            oneGachaMstModel = tenGachaMstModel;
            tenGachaMstModel = tempGachaMstModel;
        }

		/// <summary>
		/// Limited mode replaces the normal pair, so both are hidden before the limited button is
		/// filled and shown.
		/// </summary>
		public void SetLimitedUI(GachaMstModel limitedGachaMstModel , GachaDataModel limitedGachaDataModel)
		{
            gachaOneTimeButtonView.gameObject.SetActive(false);
			gachaTenTimesButtonView.gameObject.SetActive(false);
			gachaLimitedButtonView.SetUI(limitedGachaMstModel, GetRateSprite(limitedGachaMstModel), limitedGachaDataModel);
            gachaLimitedButtonView.gameObject.SetActive(true);
		}
		/// <summary>
		/// Only refreshes the limited button; it does not change which buttons are visible.
		/// </summary>
		public void SetLimitedUIAfterTransition(GachaMstModel limitedGachaMstModel , GachaDataModel limitedGachaDataModel)
		{
			gachaLimitedButtonView.SetUIAfterTransition(limitedGachaMstModel, limitedGachaDataModel);
		}
    }
}
