/*
 * Recommendation reply: success flag, message and suggested card data ids in the same six groups
 * the request sends.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckRecommendRes : AppResBase
	{
		public bool success;

		public string message;

		public int[] weaponCardDataIds;

		public int[] protectorCardDataIds;

		public int[] nightMareCardDataIds;

		public int[] subWeaponCardDataIds;

		public int[] subProtectorCardDataIds;

		public int[] subNightMareCardDataIds;
	}
}
