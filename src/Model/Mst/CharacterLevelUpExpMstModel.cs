/*
 * Wraps one level-up experience master record and exposes its level and levelUpExp values
 * read-only; the record is fixed at construction.
 */
using Alice.Data.Mst;

namespace Alice.Model.Mst {
	public class CharacterLevelUpExpMstModel {

		private CharacterLevelUpExpMstRecord characterLevelUpExpMstRecord;

		public CharacterLevelUpExpMstModel(CharacterLevelUpExpMstRecord characterLevelUpExpMstRecord) {
			this.characterLevelUpExpMstRecord = characterLevelUpExpMstRecord;
		}


		public int Level {
			get { return characterLevelUpExpMstRecord.level; }
		}

		public int LevelUpExp {
			get { return characterLevelUpExpMstRecord.levelUpExp; }
		}
	}
}
