/*
 * Request to create a deck from card data ids and a name.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckCreateReq : AppReqBase
	{
		public int[] cardDataIds;

		public string deckName;
	}
}
