/*
 * Wraps a group master record without a null check, so a null record yields a model holding null.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.MedalTrade {
    public class MedalTradeGroupMstModelFactory : AriesSingleton<MedalTradeGroupMstModelFactory>
	{
		public MedalTradeGroupMstModel Create( MedalTradeGroupMstRecord medalTradeGroupMstRecord )
        {
			return new MedalTradeGroupMstModel( medalTradeGroupMstRecord );
		}
	}
}
