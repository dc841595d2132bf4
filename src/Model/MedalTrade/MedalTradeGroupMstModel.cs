/*
 * Holds one medal trade group master record in a public field, with no properties or logic.
 */
using Alice.Data.Mst;

namespace Alice.Model.MedalTrade
{
	public class MedalTradeGroupMstModel
	{
		public MedalTradeGroupMstRecord medalTradeGroupMstRecord;

		public MedalTradeGroupMstModel( MedalTradeGroupMstRecord medalTradeGroupMstRecord ) {
			this.medalTradeGroupMstRecord = medalTradeGroupMstRecord;
		}
	}
}
