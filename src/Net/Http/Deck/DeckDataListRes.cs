/*
 * Reply holding the user's deck records as an array.
 */
using Alice.Data.Deck;
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckDataListRes : AppResBase
	{
		public DeckDataRecord[] deckDataList;
	}
}
