/*
 * Request for bonus decks tied to one quest area master id.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class GetBonusDeckReq : AppReqBase
	{
		public int questAreaMstId;
	}
}
