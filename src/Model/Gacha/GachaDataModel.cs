/*
 * Holds one gacha data record from the server response as a public field.
 */
using Alice.Data.Gacha;

namespace Alice.Model.Gacha
{
	public class GachaDataModel
	{
		public GachaDataRecord gachaDataRecord;
		public GachaDataModel(GachaDataRecord gachaDataRecord)
		{
			this.gachaDataRecord = gachaDataRecord;
		}
	}
}
