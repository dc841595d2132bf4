/*
 * Wraps one medal-trade master record with read-only checks on it, and supplies static helpers
 * that sort tradeable objects into six categories. ObjectTypeMatching asks ObjectModel whether an
 * object is a card or an item, reads its type from the matching master repository, and maps that
 * type to a category. GetMatchKey then turns a category into a PlayerPrefUtil key.
 */
using System;
using Alice.Data.Mst;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Util;
using Aries.Common;
using UnityEngine;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.MedalTrade
{
    public class MedalTradeMstModel
    {
        /// <summary>
        /// Values run from Weapon = 0 to OtherItem = 5. GetMedalExchangeCardSortingTypeCount counts
        /// the names, so it returns 6, and any new member needs its own case in GetMatchKey.
        /// </summary>
        public enum MedalExchangeCardSortingType {
            /** 武器*/
            Weapon,
            /** 盾*/
            Protector,
            /** 合成素材*/
            MergeMaterial,
            /** 進化素材*/
            EvolutionMaterial,
            /** アート*/
            Art,
            /** その他*/
            OtherItem 
        }

        public const int medalTradeMinNumber = 0;

        /// <summary>
        /// 交換所可能アイテムとして表示する条件
        /// </summary>
        public static string GetMatchKey(MedalExchangeCardSortingType type) {
            // Each of the six categories maps to its own PlayerPrefUtil key. An int cast to this
            // enum outside 0..5 reaches default.
            switch (type) {
                case MedalExchangeCardSortingType.Weapon:
                    return PlayerPrefUtil.RefineWeaponKey;
                case MedalExchangeCardSortingType.Protector:
                    return PlayerPrefUtil.RefineProtectorKey;
                case MedalExchangeCardSortingType.MergeMaterial:
                    return PlayerPrefUtil.RefineMergeMaterialKey;
                case MedalExchangeCardSortingType.EvolutionMaterial:
                    return PlayerPrefUtil.RefineEvolutionMaterialKey;
                case MedalExchangeCardSortingType.Art:
                    return PlayerPrefUtil.RefineArtKey;
                case MedalExchangeCardSortingType.OtherItem:
                    return PlayerPrefUtil.RefineOtherItemKey;
                default:
                    Debug.LogWarning("不明のMedalExchangeCardSortingType " + type);
                    return string.Empty;
            }
        }

        /// <summary>
        /// objectTypeとobjectIdからMedalExchangeCardSortingTypeに値するカテゴリーを抽出
        /// </summary>
        /// <returns>The type matching.</returns>
        /// <param name="objectType">Object type.</param>
        /// <param name="objectId">Object identifier.</param>
        public static MedalExchangeCardSortingType ObjectTypeMatching(int objectType, int objectId) {
            // Cards are tested first, so an objectType that both tests accept is classed as a
            // card, and its category comes from the card master's cardType.
            if (ObjectModel.IsCardObject(objectType)) {
                var cardMstModel = CardMstModelRepository.Instance.GetByCardMstId(objectId);
                return GetCardMatchType(cardMstModel.cardMstRecord.cardType);
            }

            if (ObjectModel.IsItemObject(objectType)) {
                var itemMstModel = ItemMstModelRepository.Instance.GetByItemMstId(objectId);
                return GeItemMatchType(itemMstModel.itemMstRecord.type);
            }
            // Objects that are neither cards nor items become OtherItem without any master lookup.
            return MedalExchangeCardSortingType.OtherItem;
        }

        /// <summary>
        /// MedalExchangeCardSortingType Count取得
        /// </summary>
        /// <returns>The medal exchange card sorting type count.</returns>
        public static int GetMedalExchangeCardSortingTypeCount() {
            return Enum.GetNames(typeof(MedalExchangeCardSortingType)).Length;
        }

        static MedalExchangeCardSortingType GeItemMatchType (int itemType) {
            // Only ItemType.Evolve is singled out, giving EvolutionMaterial; every other item type
            // returns OtherItem below.
            switch (itemType) {
                case (int)ItemType.Evolve:
                    return MedalExchangeCardSortingType.EvolutionMaterial;
            }

            return MedalExchangeCardSortingType.OtherItem;
        }

        static MedalExchangeCardSortingType GetCardMatchType(int cardType) {
            switch (cardType) {
                case (int)CardType.Weapon:
                    return MedalExchangeCardSortingType.Weapon;
                case (int)CardType.Protector:
                    return MedalExchangeCardSortingType.Protector;
                case (int)CardType.Art:
                    return MedalExchangeCardSortingType.Art;
                // MergeMaterial and SkillMaterial cards share the MergeMaterial category, so a
                // SkillMaterial card is listed with merge materials. Card types without a case
                // become OtherItem.
                case (int)CardType.MergeMaterial:
                case (int)CardType.SkillMaterial:
                    return MedalExchangeCardSortingType.MergeMaterial;
            }

            return MedalExchangeCardSortingType.OtherItem;
        }
        public MedalTradeMstRecord medalTradeMstRecord;

        public MedalTradeMstModel (MedalTradeMstRecord medalTradeMstRecord) {
            this.medalTradeMstRecord = medalTradeMstRecord;
        }

        public bool IsValid () {
            // A deleted record is invalid whatever its dates; otherwise DateUtil decides from
            // startTime and endTime.
            return !medalTradeMstRecord.isDeleted && DateUtil.AreBothDatesValid(medalTradeMstRecord.startTime, medalTradeMstRecord.endTime);
        }

        public bool IsPermanent () {
            return DateUtil.IsInfinite(medalTradeMstRecord.endTime);
        }

        /// <summary>
        /// Mirrors the integer resetType stored in the record; values other than 0, 1 and 2 match
        /// no member.
        /// </summary>
        public enum MedalResetType {
            NoReset = 0,
            DayReset = 1,
            MonthReset = 2
        }

        public bool DontReset () {
            return medalTradeMstRecord.resetType == (int)MedalResetType.NoReset;
        }

        public bool IsLastDate () {
            // Day resets compare endTime with today and month resets with the current month;
            // NoReset and unknown values give false. Example: resetType 2 with endTime in the
            // current month gives true.
            switch (medalTradeMstRecord.resetType) {
                case (int)MedalResetType.DayReset:
                    return DateUtil.IsToday (medalTradeMstRecord.endTime);
                case (int)MedalResetType.MonthReset:
                    return DateUtil.IsThisMonth (medalTradeMstRecord.endTime);
            }

            return false;
        }

        public bool IsItemObject () {
            return ObjectModel.IsItemObject (medalTradeMstRecord.objectType);
        }
    }
}
