/*
 * Request naming, by data id, the deck for the Gvg flag update.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class UpdateIsGvgDeckReq : AppReqBase
	{
		public int deckDataId;
	}
}
