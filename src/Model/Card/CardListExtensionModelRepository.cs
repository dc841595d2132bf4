/*
 * Loads and saves card-list sort and filter settings in a local database through the Rdb
 * singleton, with one record per key of page type times 10 plus object type. The public lookup
 * builds that key and reads the matching record. If none is found, it first writes a default
 * record and then reads again. Both write methods build a fresh CardListExtensionRecord and hand
 * it to RegistrationDataAtLocalDB. SetCardSorting fills it from explicit arguments, and
 * SetCardListExtensionModel fills it from a model's properties and filter dictionaries.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using RenvaNix.Core.Local;
using Alice.Data.Card;

namespace Alice.Model.Card
{
    /// <summary>
    /// Singleton with no state of its own; each call goes to the Rdb singleton.
    /// </summary>
    public class CardListExtensionModelRepository : AriesSingleton<CardListExtensionModelRepository>
    {
        public CardListExtensionModelRepository() { }

        /// <summary>
        /// Passes null as the filter and wraps every returned record in a model through the
        /// factory.
        /// </summary>
        private List<CardListExtensionModel> GetAll()
        {
            var list = AriesSingleton<Rdb>.Instance.GetDataSync<CardListExtensionRecord>(null);
            return list.Select(record =>
            {
                return AriesSingleton<CardListExtensionModelFactory>.Instance.Create(record);
            }).ToList();
        }

        private CardListExtensionModel GetOne(int cardListExtensionMstId)
        {
            // Takes the first record whose id matches and returns null when none does, which
            // GetByCardListExtensionMstId treats as a missing setting.
            var cardListExtensionRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CardListExtensionRecord>(record => record.cardListExtensionMstId == cardListExtensionMstId).FirstOrDefault();
            return cardListExtensionRecord == null ? null : AriesSingleton<CardListExtensionModelFactory>.Instance.Create(cardListExtensionRecord);
        }

        //狀態選單
        public CardListExtensionModel GetByCardListExtension(CardPageType cardPageType, Alice.Model.Collection.CollectionObjectType collectionObjectType)
        {
            // Example: page type 2 and object type 3 look up id 23.
            return GetByCardListExtensionMstId(((int)cardPageType * 10) + (int)collectionObjectType);
        }

        //取得卡片列表狀態
        private CardListExtensionModel GetByCardListExtensionMstId(int extensionMasterId, bool initRefine = false)
        {
            // There are three paths. With no stored record, all defaults are written and then
            // reread. With a record and initRefine true, the record is rewritten keeping only its
            // sort type and order, so every filter, the card type and the display value return to
            // their defaults. Otherwise the stored model is returned as is. GetByCardListExtension
            // leaves initRefine false.
            CardListExtensionModel cardListExtensionModel = this.GetOne(extensionMasterId);
            if (cardListExtensionModel == null)
            {
                this.SetCardSorting(extensionMasterId);
                cardListExtensionModel = this.GetOne(extensionMasterId);
            }
            else if(initRefine == true)
            {
                this.SetCardSorting(extensionMasterId, cardListExtensionModel.sortingType, cardListExtensionModel.sortingOrderType);
                cardListExtensionModel = this.GetOne(extensionMasterId);
            }
            return cardListExtensionModel;
        }

        /// <summary>
        /// The defaults give sort type 1, order 1, every filter flag off, card type 0 and display
        /// type 1, so a caller that passes only the id writes that default setting. Every field of
        /// the new record is set here, so the record written carries an argument or default for
        /// each field, not just the ones named.
        /// </summary>
        public void SetCardSorting(int cardListExtensionMstId,
            int sortingType = 1, int sortingOrderType = 1,
            bool isFire = false, bool isWater = false, bool isWind = false,
            bool isInstrument = false, bool isGrimoire = false, bool isTalisman = false, bool isStick = false, bool isSword = false, bool isHammer = false, bool isGun = false, bool isSpear = false,
            bool isHead = false, bool isBreast = false, bool isFoot = false, bool isArm = false,
            bool isC = false, bool isB = false, bool isA = false, bool isS = false, bool isSS = false, bool isL = false, bool isLock = false, bool isUnLock = false,
            int cardType = 0, int cardNumberViewType = 1)
        {
            CardListExtensionRecord cardListExtensionRecord = new CardListExtensionRecord();
            cardListExtensionRecord.cardListExtensionMstId = cardListExtensionMstId;
            cardListExtensionRecord.sortingType = sortingType;
            cardListExtensionRecord.sortingOrderType = sortingOrderType;

            cardListExtensionRecord.isFire = isFire;
            cardListExtensionRecord.isWater = isWater;
            cardListExtensionRecord.isWind = isWind;

            cardListExtensionRecord.isInstrument = isInstrument;
            cardListExtensionRecord.isGrimoire = isGrimoire;
            cardListExtensionRecord.isTalisman = isTalisman;
            cardListExtensionRecord.isStick = isStick;
            cardListExtensionRecord.isSword = isSword;
            cardListExtensionRecord.isHammer = isHammer;
            cardListExtensionRecord.isGun = isGun;
            cardListExtensionRecord.isSpear = isSpear;

            cardListExtensionRecord.isHead = isHead;
            cardListExtensionRecord.isBreast = isBreast;
            cardListExtensionRecord.isFoot = isFoot;
            cardListExtensionRecord.isArm = isArm;

            cardListExtensionRecord.isC = isC;
            cardListExtensionRecord.isB = isB;
            cardListExtensionRecord.isA = isA;
            cardListExtensionRecord.isS = isS;
            cardListExtensionRecord.isSS = isSS;
            cardListExtensionRecord.isL = isL;

            cardListExtensionRecord.isLock = isLock;
            cardListExtensionRecord.isUnLock = isUnLock;

            // The cardType parameter feeds refineCardType, the value that isRefineButtonActive
            // compares with 0.
            cardListExtensionRecord.refineCardType = cardType;
            cardListExtensionRecord.cardNumberViewType = cardNumberViewType;

            AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(cardListExtensionRecord);
        }

        public void SetCardListExtensionModel(CardListExtensionModel model)
        {
            // Filter flags come from the model's dictionaries, not its record, because toggles
            // made after construction are kept in the dictionaries. The other values come through
            // properties that read the model's record.
            CardListExtensionRecord cardListExtensionRecord = new CardListExtensionRecord();
            cardListExtensionRecord.cardListExtensionMstId = model.cardListExtensionMstId;
            cardListExtensionRecord.sortingType = model.sortingType;
            cardListExtensionRecord.sortingOrderType = model.sortingOrderType;

            cardListExtensionRecord.isFire = model.isAttributeTypeDic[CardRefineAttribute.Fire];
            cardListExtensionRecord.isWater = model.isAttributeTypeDic[CardRefineAttribute.Water];
            cardListExtensionRecord.isWind = model.isAttributeTypeDic[CardRefineAttribute.Wind];

            cardListExtensionRecord.isInstrument = model.isWeaponTypeDic[CardRefineWeapon.Instrument];
            cardListExtensionRecord.isGrimoire = model.isWeaponTypeDic[CardRefineWeapon.Grimoire];
            cardListExtensionRecord.isTalisman = model.isWeaponTypeDic[CardRefineWeapon.Talisman];
            cardListExtensionRecord.isStick = model.isWeaponTypeDic[CardRefineWeapon.Stick];
            cardListExtensionRecord.isSword = model.isWeaponTypeDic[CardRefineWeapon.Sword];
            cardListExtensionRecord.isHammer = model.isWeaponTypeDic[CardRefineWeapon.Hammer];
            cardListExtensionRecord.isGun = model.isWeaponTypeDic[CardRefineWeapon.Gun];
            cardListExtensionRecord.isSpear = model.isWeaponTypeDic[CardRefineWeapon.Spear];

            cardListExtensionRecord.isHead = model.isProtectorTypeDic[CardRefineProtector.Head];
            cardListExtensionRecord.isBreast = model.isProtectorTypeDic[CardRefineProtector.Breast];
            cardListExtensionRecord.isFoot = model.isProtectorTypeDic[CardRefineProtector.Foot];
            cardListExtensionRecord.isArm = model.isProtectorTypeDic[CardRefineProtector.Arm];

            cardListExtensionRecord.isC = model.isRarityTypeDic[CardRefineRarity.C];
            cardListExtensionRecord.isB = model.isRarityTypeDic[CardRefineRarity.B];
            cardListExtensionRecord.isA = model.isRarityTypeDic[CardRefineRarity.A];
            cardListExtensionRecord.isS = model.isRarityTypeDic[CardRefineRarity.S];
            cardListExtensionRecord.isSS = model.isRarityTypeDic[CardRefineRarity.SS];
            cardListExtensionRecord.isL = model.isRarityTypeDic[CardRefineRarity.L];

            cardListExtensionRecord.isLock = model.isLockTypeDic[CardRefineLock.Lock];
            cardListExtensionRecord.isUnLock = model.isLockTypeDic[CardRefineLock.UnLock];

            cardListExtensionRecord.refineCardType = model.refineCardType;
            cardListExtensionRecord.cardNumberViewType = (int)model.cardNumberViewType;

            // Registering this newly built record is how dictionary edits reach storage; GetOne
            // later finds it by id.
            AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(cardListExtensionRecord);
        }
    }
}
