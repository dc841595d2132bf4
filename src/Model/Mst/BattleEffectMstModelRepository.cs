/*
 * Reads battle effect master records from the local Rdb and wraps them through
 * BattleEffectMstModelFactory, either all of them or one by id.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Mst
{
	/// <summary>
	/// 演出Mstデータレポジトリ
	/// </summary>
	public class BattleEffectMstModelRepository : AriesSingleton<BattleEffectMstModelRepository>
	{
		/// <summary>
		/// 演出Mst情報一覧を取得する
		/// </summary>
		/// <returns>The all.</returns>
		public IEnumerable<BattleEffectMstModel> GetAll()
		{
			var records = AriesSingleton<Rdb>.Instance.GetDataSync<BattleEffectMstRecord>();
			// Returned lazily, so each enumeration builds new models.
			return records.Select(rec => AriesSingleton<BattleEffectMstModelFactory>.Instance.Create(rec));
		}

		/// <summary>
		/// 指定した戦闘演出Mst情報を取得する
		/// </summary>
		/// <returns>The by mst identifier.</returns>
		/// <param name="battleEffectMstId">Battle effect mst identifier.</param>
		public BattleEffectMstModel GetByMstId(int battleEffectMstId)
		{
			var records = AriesSingleton<Rdb>.Instance.GetDataSync<BattleEffectMstRecord>();
			// With duplicate ids, the first record in Rdb order wins. An unknown id yields null,
			// which SeManager.PlayBattleEffectSe treats as nothing to play.
			var model = records.Where(rec => rec.battleEffectMstId == battleEffectMstId)
				.Select(rec => AriesSingleton<BattleEffectMstModelFactory>.Instance.Create(rec))
				.FirstOrDefault();

			return model;
		}
	}
}
