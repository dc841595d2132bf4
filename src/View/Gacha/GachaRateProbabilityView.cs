using Alice.Data.Gacha;
using UnityEngine;

namespace Alice.View.Gacha
{
    /// <summary>
    /// Per-rarity rates of one rate detail entry: its header, the rarity grid and the notices.
    /// </summary>
    public class GachaRateProbabilityView : MonoBehaviour
    {
        [SerializeField]
        GachaRateHeaderView gachaRateHeaderView = null;

        [SerializeField]
        GachaRateProbabilityGridView gachaRateProbabilityGridView = null;

        [SerializeField]
        GachaRateNoticeMessageView gachaRateNoticeMessageView = null;

        public void SetUI(GachaRateDetailDataRecord record, string commonNoticeStr, string seriesNoticeStr)
        {
            gachaRateHeaderView.SetUI(record.rarityRateTitle);
            gachaRateProbabilityGridView.SetUI(record.rarityRate);
            gachaRateNoticeMessageView.SetUI(commonNoticeStr, seriesNoticeStr);
        }
    }
}
