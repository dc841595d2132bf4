/*
 * Wraps a given title record in a new MissionTitleMstModel, reached through the factory's Instance
 * property.
 */
using Alice.Data.Mst;
using Alice.Model.Banner;
using Aries.Common;

namespace Alice.Model.Mission
{
	/// <summary>
	/// 報酬称号をシングルトンにするクラス
	/// </summary>
    public class MissionTitleMstModelFactory : AriesSingleton<MissionTitleMstModelFactory>
    {
		public MissionTitleMstModel Create(MissionTitleMstRecord record)
		{
			return new MissionTitleMstModel(record); 
		}
    }
}
