/*
 * Turns the data manager's user art records into models through QuestBattleUserArtModelFactory.
 * FindAll is a lazy Select that needs a non-null list and builds fresh models on each enumeration.
 * FindById tolerates a null list and, when nothing matches, still returns a model, with null
 * records.
 */
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.QuestBattle
{
    public class QuestBattleUserArtModelRepository : AriesSingleton<QuestBattleUserArtModelRepository>
    {
        public IEnumerable<QuestBattleUserArtModel> FindAll()
        {
            return AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleUserArt
                .Select(r => AriesSingleton<QuestBattleUserArtModelFactory>.Instance.Create(r));
        }

        public QuestBattleUserArtModel FindById(int id)
        {
            QuestBattleUserArtRecord art = null;
            if (AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleUserArt != null)
            {
                // id is compared with artMstId, and the first record in list order is taken.
                art = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleUserArt
                    .FirstOrDefault(r => r.artMstId == id);
            }
            return AriesSingleton<QuestBattleUserArtModelFactory>.Instance.Create(art);
        }
    }
}
