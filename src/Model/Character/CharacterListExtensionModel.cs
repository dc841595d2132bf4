/*
 * Holds the character list filter state: a selection flag for each weapon type and for each
 * character unique ID, plus the list's sort type and sort order. The constructor seeds one false
 * entry for each character unique ID that CharacterModelRepository returns. When a record is
 * given, it then copies the record's eight weapon flags and parses its parallel comma-separated
 * characterUniqueId and isSelectCharacter strings into the character dictionary. The two
 * dictionaries are public and mutable. The sort properties read and write the wrapped record, but
 * changes to the dictionaries are not written back to it here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.Character
{
    public class CharacterListExtensionModel
    {
        /// <summary>
        /// All eight weapon types start off, and the constructor overwrites them from the record
        /// when one is given.
        /// </summary>
        public Dictionary<CharacterWeaponType, bool> isWeaponTypeDic = new Dictionary<CharacterWeaponType, bool>()
        {
            {CharacterWeaponType.Instrument, false},
            {CharacterWeaponType.Grimoire, false},
            {CharacterWeaponType.Talisman, false},
            {CharacterWeaponType.Stick, false},
            {CharacterWeaponType.Sword, false},
            {CharacterWeaponType.Hammer, false},
            {CharacterWeaponType.Gun, false},
            {CharacterWeaponType.Spear, false},
        };

        /// <summary>
        /// キャラユニークID
        /// </summary>
        public Dictionary<int, bool> isCharacterUniqueIdTypeDic = new Dictionary<int, bool>();

        private Alice.Data.Character.CharacterListExtensionRecord characterListExtensionRecord;

        public CharacterListExtensionModel(Alice.Data.Character.CharacterListExtensionRecord characterListExtensionRecord)
        {
            this.characterListExtensionRecord = characterListExtensionRecord;

            // キャラマスター情報
            var characterMstList = Aries.Common.AriesSingleton<CharacterModelRepository>.Instance.GetListByCharacterUniqueId();
            // Seeding from the master list fixes the key set: later parsing only updates keys that
            // already exist, so saved IDs for characters missing from the master are ignored. Add
            // throws if the master list repeats a unique ID.
            for (var i = 0; i < characterMstList.Count; i++)
            {
                isCharacterUniqueIdTypeDic.Add(characterMstList[i].CharacterUniqueId, false);
            }

            // バックエンド情報
            if (this.characterListExtensionRecord != null)
            {
                isWeaponTypeDic[CharacterWeaponType.Instrument] = this.characterListExtensionRecord.isInstrument;
                isWeaponTypeDic[CharacterWeaponType.Grimoire] = this.characterListExtensionRecord.isGrimoire;
                isWeaponTypeDic[CharacterWeaponType.Talisman] = this.characterListExtensionRecord.isTalisman;
                isWeaponTypeDic[CharacterWeaponType.Stick] = this.characterListExtensionRecord.isStick;
                isWeaponTypeDic[CharacterWeaponType.Sword] = this.characterListExtensionRecord.isSword;
                isWeaponTypeDic[CharacterWeaponType.Hammer] = this.characterListExtensionRecord.isHammer;
                isWeaponTypeDic[CharacterWeaponType.Gun] = this.characterListExtensionRecord.isGun;
                isWeaponTypeDic[CharacterWeaponType.Spear] = this.characterListExtensionRecord.isSpear;

                // Split(","[0]) splits on the comma character. The two strings are parallel, so
                // entry i of one pairs with entry i of the other; for example, "3,7" with "0,1"
                // leaves 3 unselected and selects 7.
                var characterUniqueIdArray = this.characterListExtensionRecord.characterUniqueId.Split(","[0]);
                var isSelectCharacterArray = this.characterListExtensionRecord.isSelectCharacter.Split(","[0]);

                int characterUniqueId = 0;

                for (var i = 0; i < characterUniqueIdArray.Count(); i++)
                {
                    // Entries that are not numbers are skipped, such as the single empty entry
                    // that an empty string splits into.
                    if (int.TryParse(characterUniqueIdArray[i], out characterUniqueId))
                    {
                        if(isCharacterUniqueIdTypeDic.ContainsKey(characterUniqueId))
                        {
                            // Only "0" means unselected, and any other text, including "1", sets
                            // the flag true. isSelectCharacterArray must be at least as long as
                            // characterUniqueIdArray, or this index throws.
                            isCharacterUniqueIdTypeDic[characterUniqueId] = isSelectCharacterArray[i] == "0" ? false : true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// キャラの絞り込み一覧マスターID
        /// </summary>
        public int characterListExtensionMstId
        {
            // These accessors read through the record, which the constructor accepts as null, so
            // with a null record they throw.
            get { return this.characterListExtensionRecord.characterListExtensionMstId; }
        }

        /// <summary>
        /// キャラの絞り込み一覧ソート種類
        /// </summary>
        public int sortingType
        {
            get { return this.characterListExtensionRecord.sortingType; }
            // The setter writes into the wrapped record only, and nothing in this class saves it
            // to the store.
            set { this.characterListExtensionRecord.sortingType = value; }
        }

        /// <summary>
        /// キャラの絞り込み一覧ソート順序
        /// </summary>
        public int sortingOrderType
        {
            get { return this.characterListExtensionRecord.sortingOrderType; }
            set { this.characterListExtensionRecord.sortingOrderType = value; }
        }

        /// <summary>
        /// 武器の絞り込み情報が全OFFか
        /// </summary>
        public bool isWeaponAllOff()
        {
            // True when no weapon flag is set, for example in a fresh model built without a
            // record.
            return isWeaponTypeDic.Count(x => x.Value == true) == 0;
        }

        /// <summary>
        /// キャラの絞り込み情報が全OFFか
        /// </summary>
        public bool isCharacterAllOff()
        {
            // Also true when the master list was empty and the dictionary has no entries at all.
            return isCharacterUniqueIdTypeDic.Count(x => x.Value == true) == 0;
        }
    }
}
