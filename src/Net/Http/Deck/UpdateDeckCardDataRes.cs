/*
 * Reply after saving a deck: outcome flag, the deck record, its detail records and user data.
 */
using Alice.Data.Deck;
using Alice.Data.User;
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class UpdateDeckCardDataRes : AppResBase
	{
		public bool result;

		public DeckDataRecord deckData;

		public DeckDetailDataRecord[] deckDetailDataList;

		public UserDataRecord userData;
	}
}
