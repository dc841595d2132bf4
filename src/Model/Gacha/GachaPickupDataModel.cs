/*
 * Holds a gacha pickup data record in a public field and adds no behaviour of its own.
 */
using Alice.Data.Gacha;

namespace Alice.Model.Gacha
{
	public class GachaPickupDataModel
	{
		public GachaPickupDataRecord gachaPickupDataRecord;

		public GachaPickupDataModel(GachaPickupDataRecord gachaPickupDataRecord)
		{
			this.gachaPickupDataRecord = gachaPickupDataRecord;
		}
	}
}
