/*
 * Wraps one character data record and one master record behind properties, plus an ability
 * sequence stored as given. Per-player values (user id, level, exp, limit breaks, story step, max
 * level, creation time) come from the data record. Name, display, asset and role values come from
 * the master record. Depending on the factory method used, either record may be missing; only
 * CharacterDataId and CharacterMstId check for that.
 */
using System;
using System.Collections.Generic;
using Alice.Data.Character;
using Alice.Data.Mst;
using Alice.Model.Card;
using Alice.Model.Mst;


namespace Alice.Model.Character {

    [Dump]
    public class CharacterModel {

        private CharacterDataRecord characterDataRecord;

        private CharacterMstRecord characterMstRecord;

        /// <summary>
        /// Holds the deferred LINQ query the factory passes in, so each enumeration runs the filter
        /// again and builds new ability model objects.
        /// </summary>
        public IEnumerable<CharacterAbilityMstModel> characterAbilityMstModelList;

        public CharacterModel(CharacterDataRecord characterDataRecord, CharacterMstRecord characterMstRecord, IEnumerable<CharacterAbilityMstModel> characterAbilityMstModelList, bool isWeaponTypeFront = false) {
            this.characterDataRecord = characterDataRecord;
            this.characterMstRecord = characterMstRecord;
            this.characterAbilityMstModelList = characterAbilityMstModelList;
        }
        /// <summary>
        /// True only when rolePosition equals RolePositionType.Front; any other stored value,
        /// including one outside the enum, counts as not front. Requires the master record to be
        /// present.
        /// </summary>
        public bool IsFrontRole {
            get { return characterMstRecord.rolePosition == (int)RolePositionType.Front; }
        }

        public int CharacterDataId {
            // Returns 0 when there is no data record, as for a model built from a master record
            // the player does not own.
            get { return characterDataRecord == null ? 0 : characterDataRecord.characterDataId; }
        }

        public int CharacterMstId {
            get {
                // Prefers the master record and falls back to the data record's id when the master
                // lookup found nothing, so one of the two must exist.
                if (characterMstRecord != null) {
                    return characterMstRecord.characterMstId;
                }
                else {
                    return characterDataRecord.characterMstId;
                }
            }
        }

        public int UserId {
            get { return characterDataRecord.userId; }
            // The setters write straight into the wrapped data record; CreateByData uses them to
            // fill a freshly made record after construction.
            set { characterDataRecord.userId = value; }
        }

        public int Level {
            get { return characterDataRecord.level; }
            set { characterDataRecord.level = value; }
        }

        public int Exp {
            get { return characterDataRecord.exp; }
        }

        public int LimitBreakCount {
            get { return characterDataRecord.limitBreakCount; }
        }

        public int OpenedStoryStep {
            get { return characterDataRecord.openedStoryStep; }
        }

        public bool IsDelete {
            get { return characterDataRecord.isDeleted; }
        }

        public DateTime CreatedTime {
            get { return characterDataRecord.createdTime; }
        }

        public string Name {
            get { return characterMstRecord.name; }
        }

        public int CharacterUniqueId {
            get { return characterMstRecord.characterUniqueId; }
        }

        public string CharacterUniqueName {
            get { return characterMstRecord.characterUniqueName; }
        }

        public string CharacterUniqueEnglishName {
            get { return characterMstRecord.characterUniqueEnglishName; }
        }

        /// <summary>
        /// Casts the stored int without a range check, so a number with no matching member passes
        /// through as that number; Motion and Shader do the same.
        /// </summary>
        public SpineAvatarType SpineAvatar {
            get { return (SpineAvatarType) characterMstRecord.spineAvatarType; }
        }

        public MotionType Motion {
            get { return (MotionType) characterMstRecord.motionType; }
        }

        public ShaderType Shader {
            get { return (ShaderType) characterMstRecord.shaderType; }
        }

        /// <summary>
        /// Read from the data record, not the master record; MakeByCharacterMstRecord copies the
        /// master maxLevel into the data record so the two agree there.
        /// </summary>
        public int MaxLevel {
            get { return characterDataRecord.maxLevel; }
        }

        public string Description {
            get { return characterMstRecord.description; }
        }

        public int FavoriteWeapon {
            get { return characterMstRecord.favoriteWeapon; }
        }

        public bool IsAvailable {
            get { return characterMstRecord.isAvailable; }
        }

        public string AssetBundleName {
            get { return characterMstRecord.assetBundleName; }
        }

        public string ResourceName {
            get { return characterMstRecord.resourceName; }
        }
        public string CharacterVoice {
            get { return characterMstRecord.characterVoice; }
        }

        /// <summary>
        /// Builds a new list on every call. Example: a front-role master record yields Sword,
        /// Hammer, Gun, Spear in that order; any other role yields Instrument, Grimoire, Talisman,
        /// Stick.
        /// </summary>
        public List<CardDetailType> GetAvailableCardDetailTypeList() {

            List<CardDetailType> cardDetailTypeList;
            
            if (IsFrontRole) {
                cardDetailTypeList = new List<CardDetailType>();
                cardDetailTypeList.Add(CardDetailType.Sword);
                cardDetailTypeList.Add(CardDetailType.Hammer);
                cardDetailTypeList.Add(CardDetailType.Gun);
                cardDetailTypeList.Add(CardDetailType.Spear);
                return cardDetailTypeList;

            } else {
                cardDetailTypeList = new List<CardDetailType>();
                cardDetailTypeList.Add(CardDetailType.Instrument);
                cardDetailTypeList.Add(CardDetailType.Grimoire);
                cardDetailTypeList.Add(CardDetailType.Talisman);
                cardDetailTypeList.Add(CardDetailType.Stick);
                return cardDetailTypeList;
            }
        }
    }
}
