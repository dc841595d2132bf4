/*
 * Holds the outcome of one quest stage run: stage id, result code, reward count afterwards,
 * character and join type. Its flags mark follow-up events such as releases, a friend or guild
 * member joining, or the medal limit being reached.
 */
using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    public class QuestResultDataRecord : RecordBase
    {
        public int questStageMstId { get; set; }
        public int result { get; set; }
        public int rewardCountAfter { get; set; }
        public int characterMstId { get; set; }
        public int joinType { get; set; }
        public bool hasGuildRelease { get; set; }
        public bool hasQuestUnitRelease { get; set; }
        public bool hasQuestEventRelease { get; set; }
        public bool hasHatredClear { get; set; }
        public bool hasEventEnded { get; set; }
        public bool hasPlayedWithFriendOrGuildMember { get; set; }
        public bool hasReachedMaxMedalNumLimit { get; set; }
    }
}
