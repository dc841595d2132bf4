using System.Collections.Generic;
using System.Linq;
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Alice.Model.User;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
	/// <summary>
	/// Looks up the guild members held by the battle data manager and wraps them as models; each
	/// lookup builds new model objects over the same records. Single lookups give null when none
	/// matches.
	/// </summary>
	public class GvgBattleGuildMemberModelRepository : AriesSingleton<GvgBattleGuildMemberModelRepository>
	{
		private IEnumerable<GvgBattleGuildMemberRecord> Members
		{
			get { return AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGuildMember ?? Enumerable.Empty<GvgBattleGuildMemberRecord>(); }
		}

		private GvgBattleGuildMemberModel Create( GvgBattleGuildMemberRecord member )
		{
			return AriesSingleton<GvgBattleGuildMemberModelFactory>.Instance.Create( member );
		}

		public IEnumerable<GvgBattleGuildMemberModel> FindAll()
		{
			return Members.Select( r => Create( r ) ).ToList();
		}

		public GvgBattleGuildMemberModel FindByUserId( int userId )
		{
			return Create( Members.FirstOrDefault( r => r.userId == userId ) );
		}

		public GvgBattleGuildMemberModel FindOwn()
		{
			return FindOwn( AriesSingleton<UserModelRepository>.Instance.GetOwn() );
		}

		public GvgBattleGuildMemberModel FindOwn( UserModel userModel )
		{
			return FindByUserId( userModel.UserId );
		}

		public IEnumerable<GvgBattleGuildMemberModel> FindByGuildDataId( int guildDataId )
		{
			return Members.Where( r => r.guildDataId == guildDataId ).Select( r => Create( r ) ).ToList();
		}

		public GvgBattleGuildMemberModel FindByMemberRank( int memberRank, int guildDataId )
		{
			return Create( Members.FirstOrDefault( r => r.guildDataId == guildDataId && r.memberRank == memberRank ) );
		}

		public IEnumerable<GvgBattleGuildMemberModel> FindBySequence( PartySequenceType sequence )
		{
			return Members.Where( r => r.partySequence == (int)sequence ).Select( r => Create( r ) ).ToList();
		}

		/// <summary>
		/// Front-line members of the guild whose HP is above 0.
		/// </summary>
		public IEnumerable<GvgBattleGuildMemberModel> AliveFrontMemberByGuildDataId( int guildDataId )
		{
			return Members.Where( r => r.guildDataId == guildDataId && r.partySequence == (int)PartySequenceType.Front && r.hp > 0 ).Select( r => Create( r ) ).ToList();
		}
	}
}
