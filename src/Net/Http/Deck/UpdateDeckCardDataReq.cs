/*
 * Request that saves a deck's character, name and card data ids for each main and sub weapon,
 * protector and NightMare group.
 */
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Deck
{
	[MsgpackTypemap]
	public class UpdateDeckCardDataReq : AppReqBase
	{
		public int deckDataId;

		public int characterDataId;

		public string deckName;

		public int[] weaponCardDataIds;

		public int[] protectorCardDataIds;

		public int[] nightMareCardDataIds;

		public int[] subWeaponCardDataIds;

		public int[] subProtectorCardDataIds;

		public int[] subNightMareCardDataIds;
	}
}
