/*
 * Searches QuestBattleDataManager's current battle card records and wraps each match in a new
 * QuestBattleCardModel through the factory, which also reads the master tables. Single-card
 * lookups return null when nothing matches.
 */
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.QuestBattle
{
  public class QuestBattleCardModelRepository : AriesSingleton<QuestBattleCardModelRepository>
  {

    public QuestBattleCardModel FindById(int id)
    {
      // If several records share the id, the first in collection order is used.
      var questBattleCardRecord = QuestBattleDataManager.Instance.QuestBattleCard.Where(r => r.cardDataId == id).FirstOrDefault();
      if (questBattleCardRecord == null)
      {
        return null;
      }
      else
      {
        return QuestBattleCardModelFactory.Instance.Create(questBattleCardRecord);
      }
    }

    public IEnumerable<QuestBattleCardModel> FindByStatus(StatusType type)
    {
      // Lazy: the filter and the factory run again on each enumeration. So status changes made in
      // between are reflected, and every pass builds new models with new master lookups.
      return QuestBattleDataManager.Instance.QuestBattleCard.Where(r => r.status == (int)type).Select(r => QuestBattleCardModelFactory.Instance.Create(r));
    }

    public IEnumerable<QuestBattleCardModel> FindByAll()
    {
      // Also lazy, with one new model per record on each enumeration.
      return QuestBattleDataManager.Instance.QuestBattleCard.Select(r => QuestBattleCardModelFactory.Instance.Create(r));
    }

    public QuestBattleCardModel FindLeastViewSequenceByStatusType(StatusType type)
    {
      // Among the cards with the given status, this takes the lowest viewSequence. OrderBy is
      // stable, so a tie goes to the earlier record. For example, with sequences 3, 1, 1, the
      // first record with 1 is returned.
      var questBattleCardRecord = QuestBattleDataManager.Instance.QuestBattleCard.Where(r => r.status == (int)type).OrderBy(r => r.viewSequence).FirstOrDefault();
      if (questBattleCardRecord != null)
      {
        return QuestBattleCardModelFactory.Instance.Create(questBattleCardRecord);
      }
      else
      {
        return null;
      }
    }
  }
}
