/*
 * Creates one probability cell per rarity record, appended under this object in array order.
 */
using Alice.Data.Gacha;
using UnityEngine;

namespace Alice.View.Gacha
{
    public class GachaRateProbabilityGridView : MonoBehaviour
    {
        [SerializeField]
        GachaRateProbabilityElementView gachaRateProbabilityElementViewPrefab = null;

        public void SetUI(GachaRarityRateDataRecord[] rarityRate)
        {
            foreach (var record in rarityRate)
            {
                // Each cell stays inactive until it is parented and filled, then is shown. An
                // empty array adds no cells.
                var elementView = Instantiate(gachaRateProbabilityElementViewPrefab);
                elementView.gameObject.SetActive(false);
                elementView.transform.SetParent(gameObject.transform, false);
                elementView.SetUI(record);
                elementView.gameObject.SetActive(true);
            }
        }
    }
}
