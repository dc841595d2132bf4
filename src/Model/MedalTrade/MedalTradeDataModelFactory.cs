/*
 * Wraps a record without a null check, so a lookup that misses still yields a model, one whose
 * record is null.
 */
using Alice.Data.MedalTrade;
using Aries.Common;

namespace Alice.Model.MedalTrade
{
    public class MedalTradeDataModelFactory : AriesSingleton<MedalTradeDataModelFactory>
	{
		public MedalTradeDataModel Create( MedalTradeDataRecord medalTradeDataRecord )
        {
			return new MedalTradeDataModel( medalTradeDataRecord );
		}
	}
}
