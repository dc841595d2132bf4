/*
 * Deck copy reply: outcome flag, server message and the copy's name.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckCopyRes : AppResBase
	{
		public bool result;

		public string message;

		public string deckName;
	}
}
