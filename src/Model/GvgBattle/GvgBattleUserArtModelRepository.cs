/*
 * Turns the manager's user-art records into models through GvgBattleUserArtModelFactory, either
 * all of them or the one matching an art master ID.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Aries.Common;

namespace Alice.Model.GvgBattle
{
    /// <summary>
    /// ギルドで使用可能なアーツのモデルを提供するリポジトリ
    /// </summary>
    public class GvgBattleUserArtModelRepository : AriesSingleton<GvgBattleUserArtModelRepository>
    {
        /// <summary>
        /// アーツのモデルを見つける(全て)
        /// </summary>
        /// <returns></returns>
        public IEnumerable<GvgBattleUserArtModel> FindAll()
        {
            // The query is deferred, so Create runs for each record only when the result is
            // enumerated, and it runs again on every enumeration.
            return from r in AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUserArt
                   select AriesSingleton<GvgBattleUserArtModelFactory>.Instance.Create(r);
        }

        /// <summary>
        /// アーツのモデルを見つける(単体)
        /// </summary>
        /// <returns></returns>
        public GvgBattleUserArtModel FindById(int id)
        {
            // The record stays null when the list is absent or no entry has this artMstId. Create
            // is still called, so a model is always returned, wrapping a null record.
            GvgBattleUserArtRecord record = null;
            if (!object.ReferenceEquals(AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUserArt, null))
            {
                record = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUserArt.FirstOrDefault(r => r.artMstId == id);
            }
            return AriesSingleton<GvgBattleUserArtModelFactory>.Instance.Create(record);
        }
    }
}
