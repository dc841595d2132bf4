/*
 * Request giving a deck's data id and its new name.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckRenameReq : AppReqBase
	{
		public int deckDataId;

		public string deckName;
	}
}
