/*
 * Wraps a QuestBattleGuildRecord in a new QuestBattleGuildModel, passing null through to the
 * constructor's logged-error path.
 */
using Alice.Data.QuestBattle;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
  public class QuestBattleGuildModelFactory : AriesSingleton<QuestBattleGuildModelFactory>
  {
    public QuestBattleGuildModel Create(QuestBattleGuildRecord record)
    {
      return new QuestBattleGuildModel(record);
    }
  }
}
