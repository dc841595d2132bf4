/*
 * Builds a QuestBattleCardModel by finding the card's master row and then its quest skill master
 * row in the local Rdb store.
 */
using Alice.Data.Mst;
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.Skill;
using Aries.Common;
using Alice.Util;
using Alice.Model.Deck;
using RenvaNix.Core.Local;

namespace Alice.Model.QuestBattle
{
  public class QuestBattleCardModelFactory : AriesSingleton<QuestBattleCardModelFactory>
  {
    public QuestBattleCardModel Create(QuestBattleCardRecord card)
    {
      // The master row must exist: the next line reads its questSkillMstId, so if no row matches,
      // that line throws NullReferenceException.
      var cardMst = Rdb.Instance.GetDataSync<CardMstRecord>().Find(r => r.cardMstId == card.cardMstId);
      // A missing skill row leaves skillMst null, and the model's skill properties then throw when
      // read.
      var skillMst = Rdb.Instance.GetDataSync<SkillMstRecord>().Find(r => r.skillMstId == cardMst.questSkillMstId);
      return new QuestBattleCardModel(card: card, cardMst: cardMst, skillMst: skillMst);
    }
  }
}
