/*
 * Builds a member model from a guild member record, returning null for a null record. For a record
 * on the Rhs side it also attaches the enemy reward records whose enemyDataId equals the member's
 * userId.
 */
using System.Linq;
using Alice.Config.Battle;
using Alice.Data.QuestBattle;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
    public class QuestBattleMemberModelFactory : AriesSingleton<QuestBattleMemberModelFactory>
    {
        public QuestBattleMemberModel Create(QuestBattleMemberRecord member)
        {
            if (member == null) return null;

            var enemyRewardRecords = default(System.Collections.Generic.IEnumerable<QuestBattleEnemyRewardRecord>);
            // guildDataId holds the side value here, so Lhs members get a null reward sequence;
            // the Where below is lazy and runs its filter each time the model enumerates it.
            if (member.guildDataId == (int) SideType.Rhs)
            {
                enemyRewardRecords = AriesSingleton<Alice.Manager.QuestBattle.QuestBattleDataManager>.Instance
                    .QuestBattleEnemyReward.Where(r => r.enemyDataId == member.userId);
            }

            return new QuestBattleMemberModel(member, enemyRewardRecords);
        }
    }
}
