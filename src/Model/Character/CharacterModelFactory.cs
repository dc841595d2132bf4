/*
 * Builds CharacterModel instances by pairing a character data record with the master record of the
 * same characterMstId, and attaching a filtered sequence of ability models for that id. The entry
 * points differ in which record is given and how the other is obtained. It is either looked up in
 * the local Rdb store, replaced by a fresh empty data record, or filled with maximum-level values.
 */
using System.Linq;
using Aries.Common;
using Alice.Data.Character;
using Alice.Data.Mst;
using Alice.Model.Mst;
using RenvaNix.Core.Local;


namespace Alice.Model.Character {
	public class CharacterModelFactory : AriesSingleton<CharacterModelFactory> {

		public CharacterModel Create(CharacterDataRecord characterDataRecord, bool isWeaponTypeFront = false) {
			
			// GetAll runs now, but the Where filter is deferred, so abilities are matched and
			// their models built only when the model's list is enumerated.
			var characterAbilityModelItr = AriesSingleton<CharacterAbilityMstModelRepository>.Instance.GetAll().Where(item => item.CharacterMstId == characterDataRecord.characterMstId);
			// Find takes the first master record with the same id; if none matches, the model
			// relies on CharacterMstId falling back to the data record.
			var characterMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterMstRecord>()
				.Find(record => record.characterMstId == characterDataRecord.characterMstId);
			var model = new CharacterModel(characterDataRecord, characterMstRecord, characterAbilityModelItr, isWeaponTypeFront);
			return model;
		}

		/// <summary>
		/// Takes the first data record for this master id, so it is null if the player does not own
		/// the character. The ability filter takes the id from the master record, so it does not
		/// read that record.
		/// </summary>
		public CharacterModel Create(CharacterMstRecord characterMstRecord) {
            var characterDataRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterDataRecord>()
                .Find(record => record.characterMstId == characterMstRecord.characterMstId);

			var characterAbilityModelItr = AriesSingleton<CharacterAbilityMstModelRepository>.Instance.GetAll()
                .Where(item => item.CharacterMstId == characterMstRecord.characterMstId);

            var model = new CharacterModel(characterDataRecord, characterMstRecord, characterAbilityModelItr);
			return model;
		}

		/// <summary>
		/// Starts from a new empty data record and sets only user id and level through the model's
		/// setters. Every other data field keeps the new record's default. This master lookup does
		/// not filter on isAvailable.
		/// </summary>
		public CharacterModel CreateByData(int userId, int characterMstId, int characterLevel) {
			
			var characterAbilityModelItr = AriesSingleton<CharacterAbilityMstModelRepository>.Instance.GetAll().Where(item => item.CharacterMstId == characterMstId);
			
			var characterMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterMstRecord>()
				.Find(record => record.characterMstId == characterMstId);
			
			var model = new CharacterModel(new CharacterDataRecord(), characterMstRecord, characterAbilityModelItr);
            model.UserId = userId;
            model.Level = characterLevel;
            return model;
		}

        /// <summary>
        /// Pairs the master record with a new empty data record, so owned values such as level and
        /// exp are whatever that new record holds.
        /// </summary>
        public CharacterModel CreateByCharacterMstRecord(CharacterMstRecord characterMstRecord) {
			
			var characterAbilityModelItr = AriesSingleton<CharacterAbilityMstModelRepository>.Instance.GetAll().Where(item => item.CharacterMstId == characterMstRecord.characterMstId);
			
			var model = new CharacterModel(new CharacterDataRecord(), characterMstRecord, characterAbilityModelItr);
			return model;
		}

        /// <summary>
        /// Fills a data record as if the character stood at its master maxLevel. For example, a
        /// master maxLevel of 60 gives level 60 and maxLevel 60, with data id 0, no limit breaks
        /// and story step 1.
        /// </summary>
        public CharacterModel MakeByCharacterMstRecord(CharacterMstRecord characterMstRecord) {
			
			var characterAbilityModelItr = AriesSingleton<CharacterAbilityMstModelRepository>.Instance.GetAll()
                .Where(item => item.CharacterMstId == characterMstRecord.characterMstId);

            var characterDataRecord = new CharacterDataRecord();
            characterDataRecord.characterDataId = 0;
            characterDataRecord.characterMstId = characterMstRecord.characterMstId;
            characterDataRecord.level = characterMstRecord.maxLevel;
            characterDataRecord.maxLevel = characterMstRecord.maxLevel;
            characterDataRecord.limitBreakCount = 0;
            characterDataRecord.openedStoryStep = 1;

			var model = new CharacterModel(characterDataRecord, characterMstRecord, characterAbilityModelItr);
			return model;
		}
	}
}
