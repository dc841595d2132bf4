/*
 * Rename reply carrying only an outcome flag and a message.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckRenameRes : AppResBase
	{
		public bool result;

		public string message;
	}
}
