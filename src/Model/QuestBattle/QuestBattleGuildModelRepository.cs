/*
 * Finds the guild record for a battle side in QuestBattleDataManager and wraps it in a model.
 * FindOwn maps to Lhs and FindEnemy to Rhs.
 */
using Alice.Data.Mst;
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.Skill;
using Aries.Common;
using System.Linq;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.QuestBattle
{
  public class QuestBattleGuildModelRepository : AriesSingleton<QuestBattleGuildModelRepository>
  {
    public QuestBattleGuildModel FindBySide(Alice.Config.Battle.SideType side)
    {
      // The side's enum value is used as the guildDataId. When nothing matches, null goes to the
      // factory, which logs an error and returns a model with no record.
      var questBattleGuildRecord = QuestBattleDataManager.Instance.QuestBattleGuild.Where(r => r.guildDataId == (int)side).FirstOrDefault();
      return QuestBattleGuildModelFactory.Instance.Create(questBattleGuildRecord);
    }

    public QuestBattleGuildModel FindOwn()
    {
      return FindBySide(Alice.Config.Battle.SideType.Lhs);
    }

    public QuestBattleGuildModel FindEnemy()
    {
      return FindBySide(Alice.Config.Battle.SideType.Rhs);
    }
  }
}
