/*
 * Orders a list of card models by one stat chosen at construction, ascending or descending. Sort
 * stores the input in a shared field, the switch picks one SortBy method, that method replaces the
 * field with a LINQ ordering query over it, and ToList finally runs the query into a new list.
 * Every SortBy method reads and overwrites the same field, so one instance should handle one Sort
 * call at a time.
 */
using System.Linq;
using System.Collections.Generic;
using Alice.Model.Card;

namespace Alice.View.CardSale
{
    public class CardSortFilter
    {
        /// <summary>
        /// Holds the input list and then the deferred ordering query built over it; nothing is
        /// actually sorted until Sort calls ToList.
        /// </summary>
        private IEnumerable<CardModel> cardModelList;

        /// <summary>
        /// Set once by the constructor; Sort and the SortBy methods only read these two settings.
        /// </summary>
        private CardSortingType cardSortingType;
        private CardOrderType cardOrderType;

        public CardSortFilter(CardSortingType cardSortingType, CardOrderType cardOrderType)
        {
            this.cardSortingType = cardSortingType;
            this.cardOrderType = cardOrderType;
        }

        /// <summary>
        /// Always returns a new list, so the caller's list is not reordered in place. An empty
        /// input gives an empty list, and a null input makes the LINQ calls throw.
        /// </summary>
        public List<CardModel> Sort(List<CardModel> cardModelList)
        {
            this.cardModelList = cardModelList;
            // A sorting type with no case here leaves the field as the input list, so the result
            // is a plain copy in the original order.
            switch ( cardSortingType )
            {
                case CardSortingType.AvailableTime:
                    SortByAvailableTime();
                    break;
                case CardSortingType.Level:
                    SortByLevel();
                    break;
                case CardSortingType.Rarity:
                    SortByRarity();
                    break;
                case CardSortingType.Attack:
                    SortByAttack();
                    break;
                case CardSortingType.MagicAttack:
                    SortByMagicalAttack();
                    break;
                case CardSortingType.DeckCost:
                    SortByCost();
                    break;
                case CardSortingType.Defence:
                    SortByDefence();
                    break;
                case CardSortingType.MagicDefence:
                    SortByMagicalDefence();
                    break;
                case CardSortingType.Release:
                    SortByRelease();
                    break;
            }
            // ToList runs the deferred query; OrderBy is a stable sort, so cards with equal keys
            // keep their input order, e.g. levels 3, 1, 2 sorted ascending give 1, 2, 3.
            return this.cardModelList.ToList();
        }

        //カードの入手期間でソート
        private void SortByAvailableTime()
        {
            // An order type other than Ascending or Descending matches neither branch and leaves
            // the field unchanged; the same holds in each SortBy method below.
            if ( cardOrderType == CardOrderType.Ascending )
            {
                cardModelList = cardModelList.OrderBy( x => x.AvailableTime );
            }
            else if ( cardOrderType == CardOrderType.Descending )
            {
                cardModelList = cardModelList.OrderByDescending( x => x.AvailableTime );
            }
        }

        //レベルでソート
        private void SortByLevel()
        {
            if ( cardOrderType == CardOrderType.Ascending )
            {
                cardModelList = cardModelList.OrderBy( x => x.Level );
            }
            else if ( cardOrderType == CardOrderType.Descending )
            {
                cardModelList = cardModelList.OrderByDescending( x => x.Level );
            }
        }

        //レアリティでソート
        private void SortByRarity()
        {
            if ( cardOrderType == CardOrderType.Ascending )
            {
                cardModelList = cardModelList.OrderBy( x => x.Rarity );
            }
            else if ( cardOrderType == CardOrderType.Descending )
            {
                cardModelList = cardModelList.OrderByDescending( x => x.Rarity );
            }
        }

        //攻撃でソート
        private void SortByAttack()
        {
            if ( cardOrderType == CardOrderType.Ascending )
            {
                cardModelList = cardModelList.OrderBy( x => x.Attack );
            }
            else if ( cardOrderType == CardOrderType.Descending )
            {
                cardModelList = cardModelList.OrderByDescending( x => x.Attack );
            }
        }

        //魔法攻撃でソート
        private void SortByMagicalAttack()
        {
            if ( cardOrderType == CardOrderType.Ascending )
            {
                cardModelList = cardModelList.OrderBy( x => x.MagicAttack );
            }
            else if ( cardOrderType == CardOrderType.Descending )
            {
                cardModelList = cardModelList.OrderByDescending( x => x.MagicAttack );
            }
        }

        //コストでソート
        private void SortByCost()
        {
            if ( cardOrderType == CardOrderType.Ascending )
            {
                cardModelList = cardModelList.OrderBy( x => x.DeckCost );
            }
            else if ( cardOrderType == CardOrderType.Descending )
            {
                cardModelList = cardModelList.OrderByDescending( x => x.DeckCost );
            }
        }

        //防御力でソート
        private void SortByDefence()
        {
            if ( cardOrderType == CardOrderType.Ascending )
            {
                cardModelList = cardModelList.OrderBy( x => x.Defence );
            }
            else if ( cardOrderType == CardOrderType.Descending )
            {
                cardModelList = cardModelList.OrderByDescending( x => x.Defence );
            }
        }

        //魔防でソート
        private void SortByMagicalDefence()
        {
            if ( cardOrderType == CardOrderType.Ascending )
            {
                cardModelList = cardModelList.OrderBy( x => x.MagicDefence );
            }
            else if ( cardOrderType == CardOrderType.Descending )
            {
                cardModelList = cardModelList.OrderByDescending( x => x.MagicDefence );
            }
        }

        //リリース順（仮）でソート
        private void SortByRelease()
        {
            if ( cardOrderType == CardOrderType.Ascending )
            {
                // Keys on Level, so this gives the same order as SortByLevel.
                cardModelList = cardModelList.OrderBy( x => x.Level );
            }
            else if ( cardOrderType == CardOrderType.Descending )
            {
                cardModelList = cardModelList.OrderByDescending( x => x.Level );
            }
        }

        //ソートに利用したデータをリセット
        private void Reset()
        {
            // Clears the stored query and sets the settings to Level and Ascending, which any
            // later Sort on this instance would then use.
            cardModelList = null;
            cardSortingType = CardSortingType.Level;
            cardOrderType = CardOrderType.Ascending;
        }

    }
}
