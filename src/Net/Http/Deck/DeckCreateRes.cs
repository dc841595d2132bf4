/*
 * Deck creation reply with outcome, message, name and the new deck's id.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckCreateRes : AppResBase
	{
		public bool result;

		public string message;

		public string deckName;

		public int deckDataId;
	}
}
