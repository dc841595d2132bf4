/*
 * Deck recommendation request with an attribute, a character, an isSubDeck flag and the current
 * card data ids for each main and sub slot group.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class DeckRecommendReq : AppReqBase
	{
		public int attribute;

		public int characterDataId;

		public bool isSubDeck;

		public int[] weaponCardDataIds;

		public int[] protectorCardDataIds;

		public int[] nightMareCardDataIds;

		public int[] subWeaponCardDataIds;

		public int[] subProtectorCardDataIds;

		public int[] subNightMareCardDataIds;
	}
}
