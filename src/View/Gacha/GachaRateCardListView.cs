/*
 * Builds one rarity section of the rate list: a header made from the rarity and the card type,
 * then one card view per record. Each card view is created from one of two prefabs. A record with
 * a character id gets the prefab that also shows a job icon. Each card stays inactive until it is
 * parented and filled.
 */
using Alice.Data.Gacha;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Gacha;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    public class GachaRateCardListView : MonoBehaviour
    {
        const string headerStr = "出現{0}{1}";

        [SerializeField]
        Text headerText = null;

        [SerializeField]
        GachaRateCardView gachaRateLCardViewPrefab = null;

        [SerializeField]
        GachaRateCardView gachaRateSCardViewPrefab = null;

        public void SetUI(int rarity, System.Collections.Generic.IEnumerable<GachaObjectRateListDataRecord> objectRateList, GachaMstContainer gachaMstContainer, bool isWeapon)
        {
            // Inserts the string forms of the CardRarity and CardType enum values into the header
            // format, not the names GetCardTypeName returns.
            headerText.text = string.Format(headerStr, (CardRarity)rarity, isWeapon ? CardType.Weapon : CardType.Art);

            foreach (var record in objectRateList)
            {
                GachaRateCardView cardView = null;
                // A non-zero characterMstId selects the larger prefab, and SetJobUI runs before
                // SetUI on that card only.
                if (record.characterMstId != 0)
                {
                    cardView = Instantiate(gachaRateLCardViewPrefab);
                    cardView.SetJobUI(record.characterMstId, gachaMstContainer);
                }
                else
                {
                    cardView = Instantiate(gachaRateSCardViewPrefab);

                }
                // The card is kept inactive while it is parented and filled, and shown only once
                // its content is set; passing false to SetParent keeps the prefab's local layout
                // instead of its world position.
                cardView.gameObject.SetActive(false);
                cardView.transform.SetParent(gameObject.transform, false);
                // The card view expects an isArt flag, so isWeapon is inverted here.
                cardView.SetUI(record, gachaMstContainer, !isWeapon);
                cardView.gameObject.SetActive(true);
            }
        }


        /// <summary>
        /// Maps Weapon and Art to their display names; any other type logs a warning with its
        /// numeric value and returns an empty string.
        /// </summary>
        string GetCardTypeName(CardType cardType)
        {
            var name = string.Empty;
            switch (cardType)
            {
                case CardType.Weapon:
                    name = "武器";
                    break;
                case CardType.Art:
                    name = "夢魘";
                    break;
                default:
                    Debug.LogWarning("想定外の装備タイプ : " + (int)cardType);
                    break;
            }

            return name;
        }
    }
}
