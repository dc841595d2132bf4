/*
 * Builds a reply model from a stored reply record, paired with the first local user record whose
 * userId matches it, or null if none does.
 */
namespace Alice.Model.Bbs
{
	using Aries.Common;
	using Data.Bbs;
	using System.Linq;
	using RenvaNix.Core.Local;

	public class BbsReplyFactory : AriesSingleton<BbsReplyFactory>
	{
		public BbsReplyModel Create( BbsReplyDataRecord data )
		{
			var user = AriesSingleton<Rdb>.Instance.GetDataSync<BbsUserDataRecord>( u => u.userId == data.userId ).FirstOrDefault();
			return new BbsReplyModel( data, user );
		}
	}
}
