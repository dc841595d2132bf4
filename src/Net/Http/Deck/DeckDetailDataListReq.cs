/*
 * Request for the detail records of one deck, by data id.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckDetailDataListReq : AppReqBase
	{
		public int deckDataId;
	}
}
