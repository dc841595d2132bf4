using System.Collections.Generic;
using System.Linq;
using Alice.Data.Gacha;

namespace Alice.Model.Gacha
{
	/// <summary>
	/// Groups a series with its draw data and pickups; itemNum is read from the first draw when the
	/// object is built.
	/// </summary>
	public class GachaSeriesModel
	{
		public GachaSeriesMstModel gachaSeriesMstModel;
		public IEnumerable<GachaDataModel> gachaDataModelList;
		public IEnumerable<GachaPickupDataModel> gachaPickupMstModelList;
		public int itemNum;

		public GachaSeriesModel(GachaSeriesMstModel gachaSeriesMstModel, IEnumerable<GachaDataModel> gachaDataModelList,
			IEnumerable<GachaPickupDataModel> gachaPickupMstModelList)
		{
			this.gachaSeriesMstModel = gachaSeriesMstModel;
			this.gachaDataModelList = gachaDataModelList;
			this.gachaPickupMstModelList = gachaPickupMstModelList;
			// First throws on an empty gachaDataModelList, so a series needs at least one draw;
			// later draws' itemNum are not read. A null list (GachaGroupModel sets the lists and
			// itemNum after) leaves itemNum to the caller.
			if (gachaDataModelList != null) itemNum = gachaDataModelList.First().gachaDataRecord.itemNum;
		}
	}
}
