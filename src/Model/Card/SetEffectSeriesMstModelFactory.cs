/*
 * Singleton factory that returns a new SetEffectSeriesMstModel wrapping the given record on each
 * Create call, with nothing cached or shared between calls.
 */
namespace Alice.Model.Card
{
    /// <summary>
    /// セットモデルファクトリークラス
    /// </summary>
    public class SetEffectSeriesMstModelFactory : Aries.Common.AriesSingleton<SetEffectSeriesMstModelFactory>
    {
        public SetEffectSeriesMstModel Create(Alice.Data.Mst.SetEffectSeriesMstRecord setEffectSeriesMstRecord)
        {
            return new SetEffectSeriesMstModel(setEffectSeriesMstRecord);
        }
    }
}
