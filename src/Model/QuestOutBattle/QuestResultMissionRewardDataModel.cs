/*
 * Combines a player's mission record with an optional reward record from the quest result. Whether
 * the reward record is present decides if the mission counts as newly cleared.
 */
using Aries.Common;
using Boomlagoon.JSON;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestResultMissionRewardDataModel
    {
        private QuestMissionRecord questMissionRecord;
        private QuestMissionRewardRecord questMissionRewardRecord;

        public QuestResultMissionRewardDataModel(QuestMissionRecord questMissionRecord, QuestMissionRewardRecord questMissionRewardRecord)
        {
            this.questMissionRecord = questMissionRecord;
            this.questMissionRewardRecord = questMissionRewardRecord;
        }

        // 元々クリア済みのミッションか
        public bool IsAlreadyClear
        {
            // A new clear takes priority, so a mission with a reward record is never reported as
            // already cleared, even if isClear is also true.
            get { return !IsNewClear && questMissionRecord.isClear; }
        }

        // 新規クリアか
        public bool IsNewClear
        {
            // The factory passes null when no reward record matches the mission id, and that gives
            // false here.
            get { return questMissionRewardRecord != null; }
        }

        // 新規取得した報酬か
        public bool IsNewlyGet
        {
            // This reads through the reward record, so only read it when IsNewClear is true.
            get { return questMissionRewardRecord.isNew; }
        }        
    }
}
