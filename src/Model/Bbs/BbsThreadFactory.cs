/*
 * Builds thread models from stored records. Create also fetches the poster's local user record for
 * the name, while CreateBasic skips that lookup and leaves the name unset.
 */
namespace Alice.Model.Bbs
{
	using Data.Bbs;
	using Aries.Common;
	using System.Linq;
	using RenvaNix.Core.Local;

	public class BbsThreadFactory : AriesSingleton<BbsThreadFactory>
	{
		public BbsThreadModel Create( BbsThreadDataRecord data )
		{
			var user = AriesSingleton<Rdb>.Instance.GetDataSync<BbsUserDataRecord>( u => u.userId == data.userId );
			return new BbsThreadModel( data, user.FirstOrDefault() );
		}

		public BbsThreadModel CreateBasic( BbsThreadDataRecord data )
		{
			return new BbsThreadModel( data, null );
		}
	}
}
