/*
 * Gives a read-only view of one side's guild record in a quest battle: its side and its combo
 * state.
 */
using Alice.Data.QuestBattle;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
  [Dump]
  public class QuestBattleGuildModel
  {
    QuestBattleGuildRecord record;

    internal QuestBattleGuildModel(QuestBattleGuildRecord record)
    {
      // A null record is logged and left unset. The model is still created, but every property
      // then throws NullReferenceException.
      if (record == null)
      {
        UnityEngine.Debug.LogError("guild data not found");
        return;
      }
      this.record = record;
    }

    public int GuildDataId
    {
      get
      {
        return record.guildDataId;
      }
    }

    public Alice.Config.Battle.SideType Side
    {
      get
      {
        // guildDataId and side are separate fields of the record.
        return (Alice.Config.Battle.SideType)record.side;
      }
    }

    public int ComboCount
    {
      get
      {
        return record.comboCount;
      }
    }

    public int ComboCurrentUserId
    {
      get
      {
        return record.comboCurrentUserId;
      }
    }
  }
}
