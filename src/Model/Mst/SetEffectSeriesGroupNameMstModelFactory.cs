/*
 * Singleton factory whose Create wraps a set effect series group name record in a new
 * SetEffectSeriesGroupNameMstModel on each call, without caching or validation.
 */
namespace Alice.Model.Mst
{
    /// <summary>
    /// セットシリーズ名マスターモデルファクトリー
    /// </summary>
    public class SetEffectSeriesGroupNameMstModelFactory : Aries.Common.AriesSingleton<SetEffectSeriesGroupNameMstModelFactory>
    {
        public SetEffectSeriesGroupNameMstModel Create(Alice.Data.Mst.SetEffectSeriesGroupNameMstRecord setEffectSeriesGroupNameMstRecord)
        {
            return new SetEffectSeriesGroupNameMstModel(setEffectSeriesGroupNameMstRecord);
        }
    }
}
