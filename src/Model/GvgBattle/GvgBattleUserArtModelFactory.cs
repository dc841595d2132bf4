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
            // throws. A null record from FindById matches no master row, so the model gets a null
            // master row too.
            ArtMstRecord record = AriesSingleton<Rdb>.Instance.GetDataSync<ArtMstRecord>().Find(r => art != null && r.artMstId == art.artMstId);
            return new GvgBattleUserArtModel(art, record);
        }
    }
}
