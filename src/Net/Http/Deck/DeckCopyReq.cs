/*
 * MessagePack request naming, by data id, the deck to copy.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckCopyReq : AppReqBase
	{
		public int deckDataId;
	}
}
