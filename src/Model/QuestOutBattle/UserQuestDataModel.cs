/*
 * Wraps the user's quest data record and exposes its fields read-only: the join status cast to
 * QuestJoinStatus, four join friend user IDs, the medal count and reset time, and the created and
 * updated times. Each property reads the record on every access. When no record is stored, the
 * repository's fresh record sets only the join status, friends and medal count, so the reset time
 * and timestamps hold whatever a new record starts with.
 */
using System;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>ユーザーのクエストに関する情報モデルクラス</summary>
    public class UserQuestDataModel
    {
        /// <summary>
        /// Set once in the constructor with no null check.
        /// </summary>
        private Data.QuestOutBattle.UserQuestDataRecord userQuestDataRecord;

        public UserQuestDataModel(Data.QuestOutBattle.UserQuestDataRecord userQuestDataRecord)
        {
            this.userQuestDataRecord = userQuestDataRecord;
        }

        /// <summary>ステージ参加ステータス</summary>
        public QuestJoinStatus JoinStatus
        {
            get { return (QuestJoinStatus)userQuestDataRecord.joinStatus; }
        }

        /// <summary>フレンド参加ユーザーID1</summary>
        public int JoinFriend1
        {
            get { return userQuestDataRecord.joinFriend1; }
        }

        /// <summary>フレンド参加ユーザーID2</summary>
        public int JoinFriend2
        {
            get { return userQuestDataRecord.joinFriend2; }
        }

        /// <summary>フレンド参加ユーザーID3</summary>
        public int JoinFriend3
        {
            get { return userQuestDataRecord.joinFriend3; }
        }

        /// <summary>フレンド参加ユーザーID4</summary>
        public int JoinFriend4
        {
            get { return userQuestDataRecord.joinFriend4; }
        }

        /// <summary>メダル所持数</summary>
        public int MedalNum
        {
            get { return userQuestDataRecord.medalNum; }
        }

        /// <summary>メダルリセット時間</summary>
        public DateTime MedalResetTime
        {
            get { return userQuestDataRecord.medalResetTime; }
        }

        public DateTime CreatedTime
        {
            get { return userQuestDataRecord.createdTime; }
        }

        public DateTime UpdatedTime
        {
            get { return userQuestDataRecord.updatedTime; }
        }
    }
}
