/*
 * Wraps the three battle value objects in a GvgBattleModel. The model's constructor is internal,
 * so code outside this assembly gets models through this factory.
 */
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// ギルドバトルの概略モデルを生成するファクトリ
    /// </summary>
    public class GvgBattleModelFactory : AriesSingleton<GvgBattleModelFactory>
    {
        /// <summary>
        /// ギルドバトルの概略モデル
        /// </summary>
        /// <param name="gvg"></param>
        /// <param name="general"></param>
        /// <returns></returns>
        public GvgBattleModel Create(GvgBattleValue gvg, GvgBattleGeneralValue general, GvgBattleUltimateArtValue ultimateArt)
        {
            return new GvgBattleModel(gvg, general, ultimateArt);
        }
    }
}
