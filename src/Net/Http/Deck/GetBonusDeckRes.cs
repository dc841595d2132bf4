/*
 * Reply listing the deck data ids returned for the quest area.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class GetBonusDeckRes : AppResBase
	{
		public int[] deckDataIdList;
	}
}
