/*
 * Filters and orders lists of card models for the card list screens and hands the result to a
 * view. RefineCardList runs each card through six category checks that must all pass. Within a
 * category, any enabled flag may match, and a category with no flag enabled lets every card
 * through. SortingCardModelList then orders by a key picked by index, and SetCardList pushes the
 * final list into a CardViewList while toggling a no-data label. The white/black list and merge
 * helpers are separate filters that keep the input's original order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Alice.Model.Card;
using Alice.View.Card;
using Alice.View.MedalTrade;
using RenvaNix.Util;
using UnityEngine.UI;
using Alice.Model.MedalTrade;

namespace Alice.ControllerExtension.Card
{
    public class CardListControllerExtension : MonoBehaviour
    {
        /// <summary>
        /// Optional label; when it is unassigned, SetCardList skips the empty-state handling and
        /// only fills the view.
        /// </summary>
        [SerializeField]
        Text noDataText;

        public List<CardModel> SortingCardModelList(
            List<CardModel> cardModelList,
            CardListExtensionModel cardListExtensionModel
        ){
            // Key selectors indexed by sortingType: 0 is CardMstId and 1 through 9 follow the
            // order shown. Entries 1 and 9 both read AvailableTime, so those two choices sort the
            // same way. Keys are boxed to object, so each comparison goes through the default
            // comparer of the value's runtime type.
            var comparerKeyList = new List<System.Func<CardModel, object>>
            {
                (x) => x.CardMstId,
                (x) => x.AvailableTime,  // 登録日時
                (x) => x.Level,          // レベル
                (x) => x.Rarity,         // レアリティ
                (x) => x.Attack,         // 攻撃力
                (x) => x.MagicAttack,    // 魔攻撃力
                (x) => x.DeckCost,       // コスト
                (x) => x.Defence,        // 防御力
                (x) => x.MagicDefence,   // 魔防御力
                (x) => x.AvailableTime   // 取得日時
            };
            // Stays null when sortingOrderType is neither Ascending nor Descending, so the caller
            // receives null in that case.
            List<CardModel> cardModelListCopy = null;
            if(cardListExtensionModel.sortingOrderType == (int)CardOrderType.Ascending){
                // ElementAt throws when sortingType is outside 0..9. LINQ ordering is stable and
                // ThenBy on CardMstId breaks ties. For example, sortingType 2 with cards (Level 5,
                // id 30), (Level 5, id 10) and (Level 3, id 20) yields ids 20, 10, 30.
                cardModelListCopy = cardModelList.OrderBy(
                    comparerKeyList.ElementAt(cardListExtensionModel.sortingType)
                ).ThenBy(
                    comparerKeyList.ElementAt(0)
                ).ToList();
            }
            else if(cardListExtensionModel.sortingOrderType == (int)CardOrderType.Descending){
                // Only the primary key is reversed; ties still fall back to ascending CardMstId.
                // For example, two Level 5 cards with ids 30 and 10 come out 10 then 30, ahead of
                // any lower-level cards.
                cardModelListCopy = cardModelList.OrderByDescending(
                    comparerKeyList.ElementAt(cardListExtensionModel.sortingType)
                ).ThenBy(
                    comparerKeyList.ElementAt(0)
                ).ToList();
            }
            // The result is a new list, so the order of the input list is left untouched.
            return cardModelListCopy;
        }

        /// <summary>
        /// Sets the empty-state label before binding, so the label and the view reflect the same
        /// list.
        /// </summary>
        public void SetCardList(
            CardViewList cardViewList,
            List<CardModel> cardModelList,
            CardListExtensionModel cardListExtensionModel = null,
            CardView.Type cardViewType = CardView.Type.CardList,
            CardNumberViewType cardNumberViewType = CardNumberViewType.Level,
            string noDataMessage = null
        ){
            if (noDataText != null)
            {
                // Label visibility follows IsNullOrEmpty on the list, while cardViewList.SetData
                // still receives the list in every case.
                noDataText.gameObject.SetActive(cardModelList.IsNullOrEmpty());
                // A null message keeps whatever text the label already shows, so a custom message
                // persists until it is replaced.
                if (noDataMessage != null)
                {
                    noDataText.text = noDataMessage;
                }
            }

            cardViewList.SetData(cardModelList,cardViewType,cardNumberViewType);
        }

        /// <summary>
        /// The scroll view does all the filtering of the medal trade list; this method only
        /// forwards the selected sorting types.
        /// </summary>
        public void SortMedalExchangeItemByCardType(MedalTradeListScrollView medalTradeListScrollView, List <MedalTradeMstModel.MedalExchangeCardSortingType> filterTypes){
            medalTradeListScrollView.Filter(filterTypes);
        }

        public List<CardModel> RefineCardList(
            List<CardModel> cardModelList,
            CardListExtensionModel cardListExtensionModel)
        {
            // A fresh list leaves the input untouched and keeps input order among the cards that
            // pass.
            var refinedCardModelList = new List<CardModel>();
            for (int i = 0; i < cardModelList.Count; i++)
            {
                if (IsRefined(cardModelList[i], cardListExtensionModel))
                {
                    refinedCardModelList.Add(cardModelList[i]);
                }
            }
            return refinedCardModelList;
        }

        /// <summary>
        /// Combines the six checks with &amp;&amp;, so evaluation stops at the first failing
        /// category. Every dictionary lookup uses the indexer, so each listed enum key must be
        /// present in the model's dictionaries or a KeyNotFoundException is thrown. The attribute,
        /// weapon, protector, rarity and card-type checks read the master data, and only the lock
        /// check reads the player's card data.
        /// </summary>
        bool IsRefined(
            CardModel cardModel,
            CardListExtensionModel cardListExtensionModel)
        {
            // 引数でフィルタする要素をとって、以下のメソッドに渡す。
            return IsRefineByAttribute(cardModel.cardMstModel, cardListExtensionModel.isAttributeTypeDic[CardRefineAttribute.Fire],
                                       cardListExtensionModel.isAttributeTypeDic[CardRefineAttribute.Water],
                                       cardListExtensionModel.isAttributeTypeDic[CardRefineAttribute.Wind])
                && IsRefineByWeaponType(cardModel.cardMstModel, cardListExtensionModel.isWeaponTypeDic[CardRefineWeapon.Instrument],
                                       cardListExtensionModel.isWeaponTypeDic[CardRefineWeapon.Grimoire],
                                       cardListExtensionModel.isWeaponTypeDic[CardRefineWeapon.Talisman],
                                       cardListExtensionModel.isWeaponTypeDic[CardRefineWeapon.Stick],
                                       cardListExtensionModel.isWeaponTypeDic[CardRefineWeapon.Sword],
                                       cardListExtensionModel.isWeaponTypeDic[CardRefineWeapon.Hammer],
                                       cardListExtensionModel.isWeaponTypeDic[CardRefineWeapon.Gun],
                                       cardListExtensionModel.isWeaponTypeDic[CardRefineWeapon.Spear])
                && IsRefineByProtectorType(cardModel.cardMstModel, cardListExtensionModel.isProtectorTypeDic[CardRefineProtector.Head],
                                       cardListExtensionModel.isProtectorTypeDic[CardRefineProtector.Breast],
                                       cardListExtensionModel.isProtectorTypeDic[CardRefineProtector.Foot],
                                       cardListExtensionModel.isProtectorTypeDic[CardRefineProtector.Arm])
                && IsRefineByRarity(cardModel.cardMstModel, cardListExtensionModel.isRarityTypeDic[CardRefineRarity.C],
                                       cardListExtensionModel.isRarityTypeDic[CardRefineRarity.B],
                                       cardListExtensionModel.isRarityTypeDic[CardRefineRarity.A],
                                       cardListExtensionModel.isRarityTypeDic[CardRefineRarity.S],
                                       cardListExtensionModel.isRarityTypeDic[CardRefineRarity.SS],
                                       cardListExtensionModel.isRarityTypeDic[CardRefineRarity.L])
                && IsRefineByLockType(cardModel.cardDataModel, cardListExtensionModel.isLockTypeDic[CardRefineLock.Lock],
                                       cardListExtensionModel.isLockTypeDic[CardRefineLock.UnLock])
                && IsRefineByCardType(cardModel.cardMstModel, cardListExtensionModel.refineCardType);
        }

        bool IsRefineByAttribute (CardMstModel cardMstModel, bool isFire, bool isWater, bool isWind)
        {
            // With no attribute flag on, attribute filtering is off. Otherwise the flags combine
            // as an OR: with Fire and Wind on, a card whose attribute is 1 or 3 passes and one
            // with 2 fails.
            if (!isFire && !isWater && !isWind) {
                return true;
            }
            if (isFire && cardMstModel.cardMstRecord.attribute == 1) {
                return true;
            }
            if (isWater && cardMstModel.cardMstRecord.attribute == 2) {
                return true;
            }
            if (isWind && cardMstModel.cardMstRecord.attribute == 3) {
                return true;
            }
            return false;
        }

        bool IsRefineByWeaponType (CardMstModel cardMstModel, bool isInstrument, bool isGrimoire, bool isTalisman, bool isStick,
                                   bool isSword, bool isHammer, bool isGun, bool isSpear)
        {
            // Uses the same OR-with-empty-pass rule as the attribute check, comparing
            // cardDetailType to the weapon members of CardDetailType.
            if (!isInstrument && !isGrimoire && !isTalisman && !isStick && !isSword && !isHammer && !isGun && !isSpear) {
                return true;
            }
            if (isInstrument && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.Instrument) {
                return true;
            }
            if (isGrimoire && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.Grimoire) {
                return true;
            }
            if (isTalisman && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.Talisman) {
                return true;
            }
            if (isStick && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.Stick) {
                return true;
            }
            if (isSword && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.Sword) {
                return true;
            }
            if (isHammer && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.Hammer) {
                return true;
            }
            if (isGun && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.Gun) {
                return true;
            }
            if (isSpear && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.Spear) {
                return true;
            }
            return false;
        }

        bool IsRefineByProtectorType (CardMstModel cardMstModel, bool isHead, bool isBreast, bool isFoot, bool isArm)
        {
            // Protector flags test the same cardDetailType field as the weapon flags, using the
            // protector members of CardDetailType.
            if (!isHead && !isBreast && !isFoot && !isArm) {
                return true;
            }
            if (isHead && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.ProtectorHead) {
                return true;
            }
            if (isBreast && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.ProtectorBreast) {
                return true;
            }
            if (isFoot && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.ProtectorFoot) {
                return true;
            }
            if (isArm && cardMstModel.cardMstRecord.cardDetailType == (int)CardDetailType.ProtectorArm) {
                return true;
            }
            return false;
        }

        bool IsRefineByRarity (CardMstModel cardMstModel, bool isC, bool isB, bool isA, bool isS, bool isSS, bool isL)
        {
            // With only S and SS on, a card of rarity A fails and a card of rarity SS passes.
            if (!isC && !isB && !isA && !isS && !isSS && !isL) {
                return true;
            }
            if (isC && cardMstModel.cardMstRecord.rarity == (int)CardRarity.C) {
                return true;
            }
            if (isB && cardMstModel.cardMstRecord.rarity == (int)CardRarity.B) {
                return true;
            }
            if (isA && cardMstModel.cardMstRecord.rarity == (int)CardRarity.A) {
                return true;
            }
            if (isS && cardMstModel.cardMstRecord.rarity == (int)CardRarity.S) {
                return true;
            }
            if (isSS && cardMstModel.cardMstRecord.rarity == (int)CardRarity.SS) {
                return true;
            }
            if (isL && cardMstModel.cardMstRecord.rarity == (int)CardRarity.L) {
                return true;
            }
            return false;
        }

        bool IsRefineByLockType (CardDataModel cardDataModel, bool isLock, bool isUnLock)
        {
            // Cards without player data pass whatever the flags say. With both flags on, every
            // card with data passes, since isProtect is either true or false.
            if ((!isLock && !isUnLock) || cardDataModel == null) {
                return true;
            }
            if (isLock && cardDataModel.cardDataRecord.isProtect == true) {
                return true;
            }
            if (isUnLock && cardDataModel.cardDataRecord.isProtect == false) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any refine type other than All rejects every card.
        /// </summary>
        bool IsRefineByCardType (CardMstModel cardMstModel, int cardRefineCardType)
        {
            if (cardRefineCardType == (int)CardRefineCardType.All) {
                return true;
            }
            return false;
        }

        /// <summary>
        ///  ホワイトリスト方式のためcardTypeWhiteListに含まれないカードはフィルターされる。
        /// </summary>
        /// <returns>フィルター後のリスト</returns>
        public List<CardModel> RefineByWhiteCardTypeList (List<CardModel> cardModelList, List<CardType> cardTypeWhiteList)
        {
            // A null or empty whitelist allows nothing and yields a new empty list, the opposite
            // of the blacklist methods.
            if (cardTypeWhiteList == null || cardTypeWhiteList.Count == 0) {
                return new List<CardModel>();
            }
            // Each card is kept if its CardType equals any whitelist entry. For example, a
            // whitelist of [MergeMaterial] keeps only MergeMaterial cards, in input order.
            return cardModelList.Where (cardModel => {
                foreach (CardType cardType in cardTypeWhiteList) {
                    if (cardModel.CardType == cardType) {
                        return true;
                    }
                }
                return false;
            }).ToList ();
        }

        /// <summary>
        /// ブラックリスト方式のためcardTypeBlackListに含まれるカードはフィルターされる。
        /// </summary>
        /// <returns>フィルター結果</returns>
        public List<CardModel> RefineByBlackCardTypeList (List<CardModel> cardModelList, List<CardType> cardTypeBlackList)
        {
            if (cardTypeBlackList == null || cardTypeBlackList.Count == 0) {
                // Returns the caller's own list instance rather than a copy, so later changes to
                // the result also change the input.
                return cardModelList;
            }
            // A card is dropped at the first matching blacklist entry, and the filtered result is
            // a new list.
            return cardModelList.Where (cardModel => {
                foreach (CardType cardType in cardTypeBlackList) {
                    if (cardModel.CardType == cardType) {
                        return false;
                    }
                }
                return true;
            }).ToList ();
        }

        /// <summary>
        /// ホワイトリスト方式のためcardDetailTypeWhiteListに含まれないカードはフィルターされる
        /// </summary>
        /// <returns>フィルター結果</returns>
        public List<CardModel> RefineByWhiteCardDetailTypeList (List<CardModel> cardModelList, List<CardDetailType> cardDetailTypeWhiteList)
        {
            if (cardDetailTypeWhiteList == null || cardDetailTypeWhiteList.Count == 0) {
                // A null or empty whitelist yields an empty list, the same as in
                // RefineByWhiteCardTypeList.
                return new List<CardModel>();
            }
            return cardModelList.Where(cardModel => {
                foreach (CardDetailType cardDetailType in cardDetailTypeWhiteList) {
                    if (cardModel.CardDetailType == cardDetailType) {
                        return true;
                    }
                }
                return false;
            }).ToList();
        }

        /// <summary>
        /// ブラックリスト方式のためcardDetailTypeBlackListに含まれるカードはフィルターされる。
        /// </summary>
        /// <returns>フィルター結果</returns>
        public List<CardModel> RefineByBlackCardDetailTypeList (List<CardModel> cardModelList, List<CardDetailType> cardDetailTypeBlackList)
        {
            if (cardDetailTypeBlackList == null || cardDetailTypeBlackList.Count == 0) {
                // Returns the caller's own list instance, the same as RefineByBlackCardTypeList,
                // so the result aliases the input.
                return cardModelList;
            }
            return cardModelList.Where(cardModel => {
                foreach (CardDetailType cardDetailType in cardDetailTypeBlackList) {
                    if (cardModel.CardDetailType == cardDetailType) {
                        return false;
                    }
                }
                return true;
            }).ToList();
        }

        /// <summary>
        /// カード一覧のうち、最大レベルまで強化ずみのカードと、カードを素材に消費して潰すタイプのカードを除いて返す。
        /// </summary>
        /// <param name="cardModelList">対象になるカード全体</param>
        /// <returns>抽出したカード一覧</returns>
        public List<CardModel> RefineMergeBaseCard (List<CardModel> cardModelList)
        {
            var mergeBaseCardModelList = new List<CardModel> ();
            foreach (var cardModel in cardModelList) {
                // Cards at max status are dropped before their type is checked.
                if (cardModel.IsMaxStatus ()) {
                    continue;
                }
                // All four material types are excluded here, while RefineMergeMaterialCard
                // excludes only LimitBreakMaterial and SellMaterial. So MergeMaterial and
                // SkillMaterial cards can be picked as materials but never as the base.
                if (cardModel.CardType == CardType.MergeMaterial || cardModel.CardType == CardType.SkillMaterial ||
                    cardModel.CardType == CardType.LimitBreakMaterial ||
                    cardModel.CardType == CardType.SellMaterial) {
                    continue;
                }
                mergeBaseCardModelList.Add (cardModel);
            }
            return mergeBaseCardModelList;
        }

        /// <summary>
        /// カード一覧のうち、限界突破素材・売却素材のカードと、ベースに選んだカードを除いて返す。
        /// </summary>
        /// <param name="cardModelList">対象になるカード全体</param>
        /// <returns>抽出したカード一覧</returns>
        public List<CardModel> RefineMergeMaterialCard (List<CardModel> cardModelList, int baseCardDataId)
        {
            var mergeMaterialCardModelList = new List<CardModel> ();
            foreach (var cardModel in cardModelList) {
                // Matching on CardDataId removes only the selected base instance; another copy of
                // the same master card with a different CardDataId stays in the list.
                if (cardModel.CardDataId == baseCardDataId) {
                    continue;
                }
                if (cardModel.CardType == CardType.LimitBreakMaterial ||
                    cardModel.CardType == CardType.SellMaterial) {
                    continue;
                }
                mergeMaterialCardModelList.Add (cardModel);
            }
            return mergeMaterialCardModelList;
        }
    }
}
