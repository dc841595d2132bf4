/*
 * Holds quest battle data in one shared singleton whose public fields are filled and read by other
 * code.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestBattle;
using Aries.Common;

namespace Alice.Manager.QuestBattle
{
    public class QuestBattleDataManager : AriesSingleton<QuestBattleDataManager>
    {
        public int questHistoryId;

        public IEnumerable<QuestBattleCardRecord> QuestBattleCard;

        public List<QuestBattleMemberRecord> QuestBattleGuildMember = new List<QuestBattleMemberRecord>();
        public IEnumerable<QuestBattleGuildRecord> QuestBattleGuild;

        public IEnumerable<QuestBattleEnemyRewardRecord> QuestBattleEnemyReward;
        public IEnumerable<QuestBattleEnemySkillRecord> QuestBattleEnemySkill;
        public IEnumerable<QuestBattleUserArtRecord> QuestBattleUserArt;

        public QuestBattleGeneralValue QuestBattleGeneral;
        public QuestBattleValue QuestBattle;
        public QuestBattleRoomValue QuestBattleRoom;

        public List<QuestBattleSharedFromUserRecord> QuestBattleSharedFromUser =
            new List<QuestBattleSharedFromUserRecord>();

        public List<QuestBattleArtRecord> QuestBattleArt = new List<QuestBattleArtRecord>();

        /// <summary>
        /// Replaces the member list with members, copying ownTargetMemberRank and
        /// enemyTargetMemberRank onto each incoming record from the previous entry with the same
        /// userId. Members not in the new array are dropped, and if old userIds repeat, the first
        /// match wins.
        /// </summary>
        public void SetGuildMember(QuestBattleMemberRecord[] members)
        {
            QuestBattleGuildMember = members.Select(x =>
            {
                var record = QuestBattleGuildMember.FirstOrDefault(y =>
                {
                    return x.userId == y.userId;
                });
                if (record != null)
                {
                    x.ownTargetMemberRank = record.ownTargetMemberRank;
                    x.enemyTargetMemberRank = record.enemyTargetMemberRank;
                }
                return x;
            }).ToList();
        }
        /// <summary>
        /// Lists are emptied in place, so references held elsewhere also see them empty;
        /// questHistoryId, QuestBattleRoom, QuestBattleEnemyReward and QuestBattleEnemySkill keep
        /// their values.
        /// </summary>
        public void Clear()
        {
            QuestBattleCard = null;

            QuestBattleGuildMember.Clear();
            QuestBattleGuild = null;

            QuestBattleUserArt = null;

            QuestBattleGeneral = null;
            QuestBattle = null;

            QuestBattleArt.Clear();
            QuestBattleSharedFromUser.Clear();
        }
    }
}
