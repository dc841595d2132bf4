/*
 * Holds one gacha serif master record in a public field and nothing more.
 */
using Alice.Data.Mst;

namespace Alice.Model.Gacha
{
	public class GachaSerifMstModel
	{
		public GachaSerifMstRecord gachaSerifMstRecord;

		public GachaSerifMstModel(GachaSerifMstRecord gachaSerifMstRecord)
		{
			this.gachaSerifMstRecord = gachaSerifMstRecord;
		}
	}
}
