using System;
using Alice.Data.GvgBattle;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
	/// <summary>
	/// One guild in the running guild battle, joined with its art and counter flag and the
	/// battle-wide siege state. SiegeHp is a copy; GvgBattleGuildModelRepository.Save writes it
	/// back.
	/// </summary>
	public class GvgBattleGuildModel
	{
		GvgBattleGuildRecord guild;
		GvgBattleArtRecord art;
		GvgBattleCounterFlagRecord counterFlag;
		GvgBattleValue gvg;
		GvgBattleSiegeValue siege;

		internal GvgBattleGuildModel( GvgBattleGuildRecord guild, GvgBattleArtRecord art, GvgBattleCounterFlagRecord counterFlag, GvgBattleValue gvg, GvgBattleSiegeValue siege )
		{
			this.guild = guild;
			this.art = art;
			this.counterFlag = counterFlag;
			this.gvg = gvg;
			this.siege = siege;
			if( siege != null )
			{
				SiegeHp = siege.hp;
			}
		}

		public int GuildDataId { get { return guild.guildDataId; } }
		public string GuildName { get { return guild.guildName; } }
		public int Point { get { return guild.point; } }
		public int ComboCount { get { return guild.comboCount; } }
		public int ComboCurrentUserId { get { return guild.comboCurrentUserId; } }
		public int UltimateArtCount { get { return guild.ultimateArtCount; } }
		public int MasterUserId { get { return guild.guildMasterUserId; } }
		public int[] SubmasterUserIdArray { get { return guild.guildSubmasterUserIdArray; } }
		public int GuildLevel { get { return guild.guildLevel; } }
		public int Rank { get { return guild.guildRank; } }
		public int GvgWin { get { return guild.gvgWin; } }
		public int GvgLose { get { return guild.gvgLose; } }

		public GvgBattleSiegeMode SiegeMode { get { return (GvgBattleSiegeMode)gvg.siegeMode; } }
		public int SiegeHp { get; set; }
		public int SiegeMaxHp { get { return siege == null ? 0 : siege.maxHp; } }
		public DateTime SiegeEndTime { get { return siege == null ? default(DateTime) : siege.endTime; } }

		public int ArtMstId { get { return art == null ? 0 : art.artMstId; } }
		public int ArtCallUserId { get { return art == null ? 0 : art.initiator; } }
		public DateTime ArtStartTime { get { return art == null ? default(DateTime) : art.startTime; } }
		public DateTime ArtEndTime { get { return art == null ? default(DateTime) : art.endTime; } }

		private DateTime Now
		{
			get { return AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent().Time; }
		}

		/// <summary>
		/// An art has been called and its start time has not come yet.
		/// </summary>
		public bool IsPrepareArt()
		{
			return art != null && art.artMstId != 0 && Now < art.startTime;
		}

		/// <summary>
		/// An art is running: start time reached, end time not.
		/// </summary>
		public bool IsPlayArt()
		{
			return art != null && art.artMstId != 0 && art.startTime <= Now && Now < art.endTime;
		}

		/// <summary>
		/// The art being prepared or played, or 0 when there is none.
		/// </summary>
		public int GetPlayingArtMstID()
		{
			return IsPlayArt() || IsPrepareArt() ? art.artMstId : 0;
		}

		/// <summary>
		/// The guild's breakthrough state is up and inside its time window.
		/// </summary>
		public bool IsCounterFlag()
		{
			return counterFlag != null && counterFlag.level > 0 && counterFlag.startTime <= Now && Now < counterFlag.endTime;
		}
	}
}
