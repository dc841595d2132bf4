/*
 * Request naming, by data id, the deck to delete.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckDeleteReq : AppReqBase
	{
		public int deckDataId;
	}
}
