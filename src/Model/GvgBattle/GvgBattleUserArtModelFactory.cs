using Alice.Data.GvgBattle;
using Alice.Data.Mst;
using Alice.Manager;
using Alice.Manager.GvgBattle;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// Joins a guild art record with its art master row looked up by art master id.
    /// </summary>
    public class GvgBattleUserArtModelFactory : AriesSingleton<GvgBattleUserArtModelFactory>
    {
        public GvgBattleUserArtModel Create(GvgBattleUserArtRecord art)
        {
            // Find returns null when no master row matches, and every master-based property then
            // throws. Dereferences art directly, so the null record FindById can pass in throws
            // here.
            ArtMstRecord record = AriesSingleton<Rdb>.Instance.GetDataSync<ArtMstRecord>().Find(r => r.artMstId == art.artMstId);
            return new GvgBattleUserArtModel(art, record);
        }
    }
}
