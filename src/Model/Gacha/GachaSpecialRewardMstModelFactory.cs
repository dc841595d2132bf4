/*
 * Creates a new GachaSpecialRewardMstModel for each given special reward master record and passes
 * the record through unchanged.
 */
using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Gacha
{
	public class GachaSpecialRewardMstModelFactory : AriesSingleton<GachaSpecialRewardMstModelFactory>
	{
		public GachaSpecialRewardMstModel Create(GachaSpecialRewardMstRecord gachaSpecialRewardMstRecord)
		{
			return new GachaSpecialRewardMstModel(gachaSpecialRewardMstRecord);
		}
	}
}
