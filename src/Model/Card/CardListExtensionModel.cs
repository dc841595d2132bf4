/*
 * Holds one card-list screen's sort choice, filter toggles and count-display mode, and decides
 * whether its refine button shows as active. The sort, order, card-type and display values stay in
 * a wrapped CardListExtensionRecord and are read and written through it. The five filter groups
 * are copied out of that record into dictionaries at construction and then live apart from it.
 * Static helpers turn sort and order enum values into display labels by array index. The
 * repository creates each model from a stored record through the factory singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Alice.Data.Card;

namespace Alice.Model.Card
{
    public class CardListExtensionModel
    {
        /// <summary>
        /// Backing store for the sort, order, card-type and display properties; setting those
        /// properties changes this record directly.
        /// </summary>
        private CardListExtensionRecord cardListExtensionRecord = null;

        //屬性
        public Dictionary<CardRefineAttribute, bool> isAttributeTypeDic = new Dictionary<CardRefineAttribute, bool>
        {
            { CardRefineAttribute.Fire, false },
            { CardRefineAttribute.Water, false },
            { CardRefineAttribute.Wind, false },
        };

        //武器
        public Dictionary<CardRefineWeapon, bool> isWeaponTypeDic = new Dictionary<CardRefineWeapon, bool>
        {
            { CardRefineWeapon.Instrument, false},
            { CardRefineWeapon.Grimoire, false },
            { CardRefineWeapon.Talisman, false },
            { CardRefineWeapon.Stick, false },
            { CardRefineWeapon.Sword, false },
            { CardRefineWeapon.Hammer, false },
            { CardRefineWeapon.Gun, false },
            { CardRefineWeapon.Spear, false },
        };

        //護具
        public Dictionary<CardRefineProtector, bool> isProtectorTypeDic = new Dictionary<CardRefineProtector, bool>
        {
            { CardRefineProtector.Head, false },
            { CardRefineProtector.Breast, false },
            { CardRefineProtector.Foot, false },
            { CardRefineProtector.Arm, false },
        };

        //稀有度
        public Dictionary<CardRefineRarity, bool> isRarityTypeDic = new Dictionary<CardRefineRarity, bool>
        {
            { CardRefineRarity.C, false },
            { CardRefineRarity.B, false },
            { CardRefineRarity.A, false },
            { CardRefineRarity.S, false },
            { CardRefineRarity.SS, false },
            { CardRefineRarity.L, false },
        };

        //解鎖狀態
        public Dictionary<CardRefineLock, bool> isLockTypeDic = new Dictionary<CardRefineLock, bool>
        {
            { CardRefineLock.Lock, false },
            { CardRefineLock.UnLock, false },
        };

        /// <summary>
        /// Each filter dictionary starts with every key false, and when a record is given its flags
        /// overwrite them one by one. With a null record the dictionaries stay all false. Later
        /// edits to the dictionaries do not reach the record, so they are saved only when
        /// SetCardListExtensionModel builds a new record from them.
        /// </summary>
        public CardListExtensionModel(CardListExtensionRecord cardListExtensionRecord)
        {
            this.cardListExtensionRecord = cardListExtensionRecord;
            if (this.cardListExtensionRecord != null)
            {
                isAttributeTypeDic[CardRefineAttribute.Fire] = this.cardListExtensionRecord.isFire;
                isAttributeTypeDic[CardRefineAttribute.Water] = this.cardListExtensionRecord.isWater;
                isAttributeTypeDic[CardRefineAttribute.Wind] = this.cardListExtensionRecord.isWind;

                isWeaponTypeDic[CardRefineWeapon.Instrument] = this.cardListExtensionRecord.isInstrument;
                isWeaponTypeDic[CardRefineWeapon.Grimoire] = this.cardListExtensionRecord.isGrimoire;
                isWeaponTypeDic[CardRefineWeapon.Talisman] = this.cardListExtensionRecord.isTalisman;
                isWeaponTypeDic[CardRefineWeapon.Stick] = this.cardListExtensionRecord.isStick;
                isWeaponTypeDic[CardRefineWeapon.Sword] = this.cardListExtensionRecord.isSword;
                isWeaponTypeDic[CardRefineWeapon.Hammer] = this.cardListExtensionRecord.isHammer;
                isWeaponTypeDic[CardRefineWeapon.Gun] = this.cardListExtensionRecord.isGun;
                isWeaponTypeDic[CardRefineWeapon.Spear] = this.cardListExtensionRecord.isSpear;

                isProtectorTypeDic[CardRefineProtector.Head] = this.cardListExtensionRecord.isHead;
                isProtectorTypeDic[CardRefineProtector.Breast] = this.cardListExtensionRecord.isBreast;
                isProtectorTypeDic[CardRefineProtector.Foot] = this.cardListExtensionRecord.isFoot;
                isProtectorTypeDic[CardRefineProtector.Arm] = this.cardListExtensionRecord.isArm;

                isRarityTypeDic[CardRefineRarity.C] = this.cardListExtensionRecord.isC;
                isRarityTypeDic[CardRefineRarity.B] = this.cardListExtensionRecord.isB;
                isRarityTypeDic[CardRefineRarity.A] = this.cardListExtensionRecord.isA;
                isRarityTypeDic[CardRefineRarity.S] = this.cardListExtensionRecord.isS;
                isRarityTypeDic[CardRefineRarity.SS] = this.cardListExtensionRecord.isSS;
                isRarityTypeDic[CardRefineRarity.L] = this.cardListExtensionRecord.isL;

                isLockTypeDic[CardRefineLock.Lock] = this.cardListExtensionRecord.isLock;
                isLockTypeDic[CardRefineLock.UnLock] = this.cardListExtensionRecord.isUnLock;
            }
        }

        public static string GetCardSortingTypeString(CardSortingType cardSortingType)
        {
            // Labels are looked up by the enum's integer value, so CardSortingType must keep its
            // members in this array's order; a value of 3 yields the fourth label.
            String[] cardSortingTypeTrad = { "無選擇", "獲得", "等級", "稀有度", "物理攻擊", "魔法攻擊", "代價", "物理防禦", "魔法防禦", "解放" };
            return cardSortingTypeTrad[(int)cardSortingType];
        }

        public static string GetCardOrderTypeString(CardOrderType cardOrderType, CardSortingType cardSortingType)
        {
            // Both arrays hold two labels, picked by CardOrderType's integer value of 0 or 1;
            // numeric sorts use the first array and time-based sorts the second.
            String[] orderTypeNumber = { "低", "高" };
            String[] orderTypeTime = { "由舊到新", "由新到舊" };

            string[] chooseType = {};
            // Only the available-time and release sorts take the time wording, and every other
            // sort takes the numeric wording. For example, Release with order value 1 returns the
            // second entry of orderTypeTime.
            if (cardSortingType == CardSortingType.AvailableTime || cardSortingType == CardSortingType.Release)
            {
                chooseType = orderTypeTime;
            }
            else
            {
                chooseType = orderTypeNumber;
            }

            return chooseType[(int)cardOrderType];
        }

        /// <summary>
        /// Read-only: the id is the record's key, which the repository builds as page type times 10
        /// plus object type.
        /// </summary>
        public int cardListExtensionMstId
        {
            get
            {
                return cardListExtensionRecord.cardListExtensionMstId;
            }
        }

        public int sortingType
        {
            get
            {
                return cardListExtensionRecord.sortingType;
            }
            set
            {
                cardListExtensionRecord.sortingType = value;
            }
        }
        public int sortingOrderType
        {
            get
            {
                return cardListExtensionRecord.sortingOrderType;
            }
            set
            {
                cardListExtensionRecord.sortingOrderType = value;
            }
        }
        public int refineCardType
        {
            get
            {
                return cardListExtensionRecord.refineCardType;
            }
            set
            {
                cardListExtensionRecord.refineCardType = value;
            }
        }

        /// <summary>
        /// The value is stored as an int in the record and cast both ways, so the record can hold
        /// values the enum does not name.
        /// </summary>
        public CardNumberViewType cardNumberViewType
        {
            get
            {
                return (CardNumberViewType)cardListExtensionRecord.cardNumberViewType;
            }
            set
            {
                cardListExtensionRecord.cardNumberViewType = (int)value;
            }
        }

        /// <summary>
        /// Each of these checks is true when no key in its group is toggled on, meaning that group
        /// filters nothing.
        /// </summary>
        private bool isAttributeAllOff()
        {
            return isAttributeTypeDic.Count(x => x.Value == true) == 0;
        }

        private bool isWeaponAllOff()
        {
            return isWeaponTypeDic.Count(x => x.Value == true) == 0;
        }

        private bool isProtectorAllOff()
        {
            return isProtectorTypeDic.Count(x => x.Value == true) == 0;
        }

        private bool isRarityAllOff()
        {
            return isRarityTypeDic.Count(x => x.Value == true) == 0;
        }

        private bool isLockAllOff()
        {
            return isLockTypeDic.Count(x => x.Value == true) == 0;
        }

        /// <summary>
        /// Returns true when at least one relevant filter is in use. Collection pages look only at
        /// the attribute, weapon, protector and rarity groups that fit the object type. Other pages
        /// also count the lock group and a nonzero refineCardType, except for Material, which
        /// ignores card type.
        /// </summary>
        public bool isRefineButtonActive(CardPageType cardPageType, Alice.Model.Collection.CollectionObjectType objectType)
        {
            if (cardPageType == CardPageType.Collection)
            {
                // Example: a Weapon list with all attribute, weapon and rarity keys off gives
                // !(true && true && true) = false, and turning on any one rarity makes it true.
                // Protector keys are not checked for weapons.
                if (objectType == Alice.Model.Collection.CollectionObjectType.Weapon) { return !(this.isAttributeAllOff() && this.isWeaponAllOff() && this.isRarityAllOff()); }
                else if (objectType == Alice.Model.Collection.CollectionObjectType.Protector) { return !(this.isRarityAllOff() && this.isProtectorAllOff()); }
                else if (objectType == Alice.Model.Collection.CollectionObjectType.NightMare) { return !(this.isRarityAllOff()); }
            }
            else
            {
                // Here a weapon list with every dictionary off but refineCardType 2 is still
                // active, because refineCardType == 0 is false.
                if (objectType == Alice.Model.Collection.CollectionObjectType.Weapon) { return !(this.isAttributeAllOff() && this.isWeaponAllOff() && this.isRarityAllOff() && this.isLockAllOff() && refineCardType == 0); }
                else if (objectType == Alice.Model.Collection.CollectionObjectType.Protector) { return !(this.isRarityAllOff() && this.isProtectorAllOff() && this.isLockAllOff() && refineCardType == 0); }
                else if (objectType == Alice.Model.Collection.CollectionObjectType.NightMare) { return !(this.isRarityAllOff() && this.isLockAllOff() && refineCardType == 0); }
                else if (objectType == Alice.Model.Collection.CollectionObjectType.Material) { return !(this.isRarityAllOff() && this.isLockAllOff()); }
            }
            // Object types with no branch above, such as Material on a Collection page, count as
            // active.
            return true;
        }

        /// <summary>
        /// This is the same key formula the repository uses: page type 1 with object type 2 gives
        /// 1*10+2 = 12. Keys stay unique only while object type values are below 10.
        /// </summary>
        private int GetPrimaryKey(CardPageType cardPageType, Alice.Model.Collection.CollectionObjectType collectionObjectType)
        {
            return ((int)cardPageType * 10) + (int)collectionObjectType;
        }
    }

    /// <summary>
    /// Singleton factory that wraps a record in a new model; repository reads go through it.
    /// </summary>
    public class CardListExtensionModelFactory : AriesSingleton<CardListExtensionModelFactory>
    {
        public CardListExtensionModelFactory() { }

        public CardListExtensionModel Create(CardListExtensionRecord cardListExtensionRecord)
        {
            return new CardListExtensionModel(cardListExtensionRecord);
        }
    }
}
