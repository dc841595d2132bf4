/*
 * Fills the card summary on the evolution screen from a CardModel. The rarity sprite comes from
 * the LocalImageAssetProvider singleton, then name, level, max level, deck cost and the four
 * attack and defence stats are passed to their view components.
 */
using Alice.Model.Card;
using Alice.View.Card;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;


namespace Alice.View.Evolution
{
    public class EvolutionCardStatus : MonoBehaviour
    {
        [Header("レア度、名前、レベル、コスト")]
        [SerializeField] private Image rarityIcon;
        [SerializeField] private CardName cardName;
        [SerializeField] private LevelValue levelValue;
        [SerializeField] private LevelMaxValue levelMaxValue;
        [SerializeField] private CostValue costValue;

        [Header("ステータス")]
        [SerializeField] private StatusValue statusValue;

        public void Initialize(CardModel cardModel)
        {
            // The model's Rarity value is cast to the Model.Card.CardRarity enum that
            // GetRarityImage takes.
            rarityIcon.sprite = SingletonMonoBehaviour<Alice.AssetBundle.Common.LocalImageAssetProvider>.Instance.GetRarityImage((Model.Card.CardRarity) cardModel.Rarity);

            cardName.SetCardNameValueView(cardModel.Name);
            levelValue.SetLevelValueView(cardModel.Level, false);
            levelMaxValue.SetLevelMaxValueView(cardModel.MaxLevel);
            costValue.SetCostValueView(cardModel.DeckCost);

            // The two branches differ only in the fifth flag, true for Protector cards and false
            // otherwise. The last flag is false in both.
            if (cardModel.CardType == CardType.Protector)
            {
                statusValue.SetStatusValueView(cardModel.Attack, cardModel.Defence,
                    cardModel.MagicAttack, cardModel.MagicDefence, true, false);
            }
            else
            {
                statusValue.SetStatusValueView(cardModel.Attack, cardModel.Defence,
                    cardModel.MagicAttack, cardModel.MagicDefence, false, false);
            }
        }
    }
}
