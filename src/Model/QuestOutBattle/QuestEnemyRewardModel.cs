/*
 * Exposes one enemy reward record as an IQuestDropRewardModel, reading each property from the held
 * record whenever it is asked for. The only derived value is TreasureBoxType, which maps the
 * record's treasure rarity onto the numbering of the private TreasureImageType enum.
 */
using Alice.Config;
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
	[Dump]
	public class QuestEnemyRewardModel : IQuestDropRewardModel
	{
		private EnemyRewardRecord enemyRewardRecord;

		public QuestEnemyRewardModel (EnemyRewardRecord enemyRewardRecord)
		{
			this.enemyRewardRecord = enemyRewardRecord;
		}

		public ObjectType Type {
			get {
				return (ObjectType)enemyRewardRecord.objectType;
			}
		}

		public int ObjectId {
			get {
				return enemyRewardRecord.objectId;
			}
		}

		public int Num {
			get {
				return enemyRewardRecord.num;
			}
		}

		public int TreasureBoxType {
			get {
				// Example: a treasureRarity of 2 maps to Silver, so this returns 1, and a rarity
				// of 3 maps to Gold, so it returns 0.
				return (int)convertTreasureRarityTypeToTreasureBoxType (enemyRewardRecord.treasureRarity);
			}
		}

		public bool isNew {
			get {
				return enemyRewardRecord.isNew;
			}
		}

		private TreasureImageType convertTreasureRarityTypeToTreasureBoxType (int rarity)
		{
			switch (rarity) {
				case 1: // ブロンズボックス
					return TreasureImageType.Bronze;
				case 2: // シルバーボックス
					return TreasureImageType.Silver;
				case 3: // ゴールドボックス
					return TreasureImageType.Gold;
				// Any rarity outside 1 to 3, such as 0 or 4, falls back to Bronze, so
				// TreasureBoxType is then 2.
				default:
					return TreasureImageType.Bronze;
			}
		}

		/// <summary>
		/// The numbering runs opposite to the rarity values: Gold is 0 while rarity 3 is gold, and
		/// Bronze is 2 while rarity 1 is bronze.
		/// </summary>
		private enum TreasureImageType
		{
			Gold = 0,
			Silver = 1,
			Bronze = 2,
		}
	}
}
