/*
 * Singleton that wraps a CardMergeLogDataRecord in a new CardMergeLogDataModel on each call,
 * without checking it.
 */
using Alice.Data.CardMerge;

namespace Alice.Model.CardMerge
{
    public class CardMergeLogDataModelFactory : Aries.Common.AriesSingleton<CardMergeLogDataModelFactory>
    {
        public CardMergeLogDataModel Create(CardMergeLogDataRecord cardMergeLogDataRecord)
        {
            return new CardMergeLogDataModel(cardMergeLogDataRecord);
        }
    }
}
