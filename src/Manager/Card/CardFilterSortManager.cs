/*
 * Fluent filter chain over cards kept on a singleton. Filter sets the source, ByAttribute and
 * ByRarity each wrap the current sequence in a lazy Where, and Sort runs the composed query into a
 * new list. Because the state lives on the shared instance, each chain must start with Filter, or
 * it continues the previous one.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Card;
using Aries.Common;
using RenvaNix.Core.Common;

namespace Alice.Manager.Card
{
    public class CardFilterSortManager : SingletonMonoBehaviour<CardFilterSortManager>
    {
        public IEnumerable<CardModel> cardModelList;

        public CardFilterSortManager Filter(List<CardModel> cardModelList)
        {
            this.cardModelList = cardModelList;
            return this;
        }

        public CardFilterSortManager ByAttribute(CardAttribute cardAttribute)
        {
            // CardAttribute.None means no attribute filter and leaves the sequence unchanged.
            if (cardAttribute == CardAttribute.None) return this;
            this.cardModelList = this.cardModelList.Where(cardModel => cardModel.cardMstModel.cardMstRecord.attribute == (int)cardAttribute);
            return this;
        }

        public CardFilterSortManager ByProtect(CardProtect cardProtect)
        {
            if (cardProtect == CardProtect.None) return this;
            return this;
        }

        public CardFilterSortManager ByRarity(int rarity)
        {
            // Rarity 0 means any rarity; any other value keeps only exact matches, so 3 keeps only
            // rarity 3 cards.
            if (rarity == 0) return this;
            this.cardModelList = this.cardModelList.Where(cardModel => cardModel.cardMstModel.cardMstRecord.rarity == rarity);
            return this;
        }

        public List<CardModel> Sort()
        {
            // The Where filters run here, not when they were added, so changes made to the source
            // list before this call are reflected; the order follows the source list.
            return this.cardModelList.ToList();
        }
    }
}
