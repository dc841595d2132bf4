/*
 * Deck list request; it carries no fields beyond the shared base.
 */
using Alice.Net.Http.Common;
using Alice.Net.Http.Config;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckDataListReq : AppReqBase
	{
	}
}
