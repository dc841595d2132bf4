/*
 * Singleton that wraps a CardPreMergeData in a new CardPreMergeDataModel on each call, without
 * checking it.
 */
using Alice.Data.Card;

namespace Alice.Model.CardMerge
{
    public class CardPreMergeDataModelFactory : Aries.Common.AriesSingleton<CardPreMergeDataModelFactory>
    {
        public CardPreMergeDataModel Create(Alice.Data.Card.CardPreMergeData cardPreMergeData)
        {
            return new CardPreMergeDataModel(cardPreMergeData);
        }
    }
}
