/*
 * Wraps a GuildRankingDataRecord as a read-only view. Each property returns one field of the held
 * record unchanged, with no conversion or caching. The record is given once to the constructor,
 * and nothing in the class can replace it.
 */
using Alice.Data.Ranking;
namespace Alice.Model.Guild
{
	public class GuildRankingGuildDataModel
	{
		public GuildRankingGuildDataModel(GuildRankingDataRecord guildRankingDataRecord)
		{
			this.guildRankingDataRecord = guildRankingDataRecord;
		}

		public int GuildPoint
		{
			get { return guildRankingDataRecord.guildPoint; }
		}

		public int GuildDataId
		{
			get { return guildRankingDataRecord.guildDataId; }
		}

		public string GuildName
		{
			get { return guildRankingDataRecord.guildName; }
		}

		public int GuildLevel
		{
			get { return guildRankingDataRecord.guildLevel; }
		}

		public int GvgWin
		{
			get { return guildRankingDataRecord.gvgWin; }
		}

		public int GvgLose
		{
			get { return guildRankingDataRecord.gvgLose; }
		}

		public int GvgDraw
		{
			get { return guildRankingDataRecord.gvgDraw; }
		}

		public int MemberNum
		{
			get { return guildRankingDataRecord.memberNum; }
		}

		public string GuildMasterName
		{
			get { return guildRankingDataRecord.guildMasterName; }
		}

		public string GuildMasterImg
		{
			get { return guildRankingDataRecord.guildMasterImg; }
		}

		public int TotalPower
		{
			get { return guildRankingDataRecord.totalPower; }
		}

		/// <summary>
		/// Together with GuildMasterCharacterMstId, this keys the character lookup that
		/// GuildRankingGuildModelFactory makes for the guild master.
		/// </summary>
		public int GuildMasterUserId
		{
			get { return guildRankingDataRecord.guildMasterUserId; }
		}

		public int GuildMasterCharacterMstId
		{
			get { return guildRankingDataRecord.guildMasterCharacterMstId; }
		}

		private GuildRankingDataRecord guildRankingDataRecord;
	}
}
