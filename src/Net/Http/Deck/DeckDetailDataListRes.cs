/*
 * Reply holding the detail records for the requested deck.
 */
using Alice.Data.Deck;
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckDetailDataListRes : AppResBase
	{
		public DeckDetailDataRecord[] deckDetailDataList;
	}
}
