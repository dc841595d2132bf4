using Alice.Data.Mst;
using Aries.Common;

namespace Alice.Model.Mst
{
	/// <summary>
	/// The only construction point; both repository methods create models through it.
	/// </summary>
	public class BattleEffectMstModelFactory : AriesSingleton<BattleEffectMstModelFactory>
	{
		/// <summary>
		/// Creates the specified battle effect mst record.
		/// </summary>
		/// <returns>The create.</returns>
		/// <param name="battleEffectMstRecord">Battle effect mst record.</param>
		public BattleEffectMstModel Create(BattleEffectMstRecord battleEffectMstRecord)
		{
			return new BattleEffectMstModel(battleEffectMstRecord);
		}
	}
}
