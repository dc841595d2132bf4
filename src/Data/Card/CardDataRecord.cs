/*
 * Defines the SQLite row for one owned card, keyed by cardDataId. It holds level and experience,
 * five skills each with level, experience, maximum level and experience percent, base stats and
 * plus values, limit break count, deck and protection flags, story progress, and base costs for
 * merging and limit breaking.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.Card
{
	/// <summary>
	/// Each column is a public auto-property so the SQLite mapper can read and write it.
	/// </summary>
	public class CardDataRecord : RecordBase
	{
		/// <summary>カードID</summary>
		[PrimaryKey]
		public int cardDataId { get; set; }
		
		/// <summary>カードマスターID</summary>
		public int cardMstId { get; set; }
		
		/// <summary>ユーザーID</summary>
		public int userId { get; set; }
	
		/// <summary>カードのレベル</summary>
		public int level { get; set; }
		
		/// <summary>カードの最大レベル</summary>
		public int maxLevel { get; set; }
		
		/// <summary>カードの経験値</summary>
		public int exp { get; set; }

		/// <summary>必要経験値</summary>
		public int levelupExp { get; set; }
		
		/// <summary>前面スキルのレベル</summary>
		public int frontSkillLevel { get; set; }
		
		/// <summary>前面スキルの経験値</summary>
		public int frontSkillExp { get; set; }
		
		/// <summary>前面スキルの最大レベル</summary>
		public int frontSkillMaxLevel { get; set; }
		
		/// <summary>背面スキルのレベル</summary>
		public int backSkillLevel { get; set; }
		
		/// <summary>背面スキルの経験値</summary>
		public int backSkillExp { get; set; }

		/// <summary>背面スキルの最大レベル</summary>
		public int backSkillMaxLevel { get; set; }
		
		/// <summary>オートスキルのレベル</summary>
		public int autoSkillLevel { get; set; }
		
		/// <summary>
		/// Experience of the auto skill, paired with autoSkillLevel above.
		/// </summary>
		public int autoSkillExp { get; set; }
		
		public int autoSkillMaxLevel { get; set; }
		
		public int questSkillLevel { get; set; }
		
		public int questSkillExp { get; set; }
		
		public int questSkillMaxLevel { get; set; }
		
		/// <summary>
		/// The limit break log records carry front, back, auto and quest skill caps, but not these
		/// protector skill values.
		/// </summary>
		public int protectorSkillLevel { get; set; }

		public int protectorSkillExp { get; set; }
		
		public int protectorSkillMaxLevel { get; set; }

		/// <summary>
		/// First of four plus values, one for each stat that attack, defence, magicAttack and
		/// magicDefence hold further down.
		/// </summary>
		public int plusAttack { get; set; }

		public int plusMagicAttack { get; set; }
		
		public int plusDefence { get; set; }
		
		public int plusMagicDefence { get; set; }
		
		public int limitBreakCount { get; set; }
	
		/// <summary> 所持状態 </summary>
		public int status { get; set; }
		
		/// <summary> デッキ編成に入っているか </summary>
		public bool isDeck { get; set; }
	
		/// <summary> 保護状態</summary>
		public bool isProtect { get; set; }

		/// <summary>リーダーカードか</summary>
		public bool isLeaderCard { get; set; }
		
		public int roomItemDataId { get; set; }
		
		/// <summary>
		/// Timestamps are strings here, unlike the DateTime columns of the BBS records.
		/// </summary>
		public string createdTime { get; set; }
		
		public string updatedTime { get; set; }

		/// <summary> 経験値の割合(%) </summary>
		public int cardExpPercent { get; set; }
		
		public int attack { get; set; }

		public int defence { get; set; }

		public int magicAttack { get; set; }
		
		public int magicDefence { get; set; }

		/// <summary>
		/// Per-skill percentages in the same form as cardExpPercent.
		/// </summary>
		public int frontSkillExpPercent { get; set; }
		
		public int backSkillExpPercent { get; set; }
		
		public int autoSkillExpPercent { get; set; }
		
		public int questSkillExpPercent { get; set; }
		
		public int protectorSkillExpPercent { get; set; }
		
		public int baseMergeCost { get; set; }
		
		public int baseLimitBreakCost { get; set; }

		/// <summary> 開放しているストーリーの段階 </summary>
		public int openedStoryStep { get; set; }
	}
}
