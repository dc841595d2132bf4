/*
 * Response type for the pass number generation call, holding one int, passNumber.
 */
using Alice.Net.Http.Common;
namespace Alice.Net.Http.RelationShip
{
	[MsgpackTypemap]
	public class RelationShipPassNumberRes : AppResBase
	{
		public int passNumber;
	}
}
