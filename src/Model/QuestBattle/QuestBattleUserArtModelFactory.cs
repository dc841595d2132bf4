/*
 * Pairs a user art record with the art master row that has the same artMstId. A null record never
 * matches in the lambda, so both references end up null.
 */
using Alice.Data.QuestBattle;
using Alice.Data.Mst;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestBattle
{
    public class QuestBattleUserArtModelFactory : AriesSingleton<QuestBattleUserArtModelFactory>
    {
        public QuestBattleUserArtModel Create(QuestBattleUserArtRecord art)
        {
            var artMst = AriesSingleton<Rdb>.Instance.GetDataSync<ArtMstRecord>()
                      .Find(r => art != null && r.artMstId == art.artMstId);
            return new QuestBattleUserArtModel(art, artMst);
        }
    }
}
