/*
 * Assembles the current battle model from the summary, general and ultimate-art values held by
 * GvgBattleDataManager.
 */
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// ギルドバトルのモデルを提供するリポジトリ
    /// </summary>
    public class GvgBattleModelRepository : AriesSingleton<GvgBattleModelRepository>
    {
        /// <summary>
        /// ギルドバトルの概略モデルを見つける
        /// </summary>
        /// <returns></returns>
        public GvgBattleModel FindCurrent()
        {
            // Nothing is cached: each FindCurrent call builds a new model over the values the
            // manager holds at that moment, so callers see later updates only by calling again.
            var gvgBattle = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattle;
            var gvgBattleGeneral = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGeneral;
            var gvgBattleUltimateArt = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUltimateArt;
            
            var model = AriesSingleton<GvgBattleModelFactory>.Instance.Create(gvgBattle, gvgBattleGeneral, gvgBattleUltimateArt);
            
            return model;
        }
    }
}
