/*
 * Keeps the user's quest settings in one local Rdb record: the join status, up to four join friend
 * IDs and the medal count. Reads take the first stored record, or build a fresh one with Anyone,
 * no friends and zero medals when none exists. That fresh record is not saved until a write. Each
 * write reads the current record, changes some fields, then replaces the whole table through
 * UpdateRecord, which deletes all records before registering the new one.
 */
using System.Linq;
using Aries.Common;
using RenvaNix.Core.Local;
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class UserQuestDataModelRepository : AriesSingleton<UserQuestDataModelRepository>
    {
        /// <summary>ステージ参加ステータスの初期値</summary>
        private const QuestJoinStatus initialJoinStatus = QuestJoinStatus.Anyone;

        /// <summary>参加フレンド初期値</summary>
        private const int initialJoinFriend = 0;

        /// <summary>初期メダル所持数</summary>
        private const int initialMedalNum = 0;

        /// <summary>
        /// クエストのユーザーに紐づくモデルを取得する
        /// </summary>
        /// <returns></returns>
        public UserQuestDataModel GetOwnData()
        {
            return UserQuestDataModelFactory.Instance.Create(GetRecord());
        }

        private UserQuestDataRecord GetRecord()
        {
            // Only the first stored record is used; any others are ignored until the next
            // UpdateRecord clears them.
            var userQuestDataRecord = Rdb.Instance.GetDataSync<UserQuestDataRecord>().FirstOrDefault();

            // 初期値設定
            if (userQuestDataRecord == null)
            {
                userQuestDataRecord = new UserQuestDataRecord();
                userQuestDataRecord.joinStatus = (int)initialJoinStatus;
                userQuestDataRecord.joinFriend1 = initialJoinFriend;
                userQuestDataRecord.joinFriend2 = initialJoinFriend;
                userQuestDataRecord.joinFriend3 = initialJoinFriend;
                userQuestDataRecord.joinFriend4 = initialJoinFriend;
                userQuestDataRecord.medalNum = initialMedalNum;
            }

            return userQuestDataRecord;
        }

        /// <summary>
        /// ローカルDBの更新をする
        /// </summary>
        public void UpdateRecord(UserQuestDataRecord record)
        {
            // Deleting before registering leaves the store holding only the record written here,
            // which is the one GetRecord then reads.
            DeleteAll();
            Rdb.Instance.RegistrationDataAtLocalDB(record);
        }

        /// <summary>
        /// ローカルDBの削除をする
        /// </summary>
        public void DeleteAll()
        {
            Rdb.Instance.DeleteAll<UserQuestDataRecord>();
        }

        /// <summary>ユーザーIDから参加フレンドを削除する</summary>
        public void DeleteByUserId(int userId)
        {
            // Each slot equal to userId is cleared to 0, so duplicate entries are all removed. The
            // record is saved even when nothing matched.
            var record = GetRecord();
            if (record.joinFriend1 == userId) record.joinFriend1 = 0;
            if (record.joinFriend2 == userId) record.joinFriend2 = 0;
            if (record.joinFriend3 == userId) record.joinFriend3 = 0;
            if (record.joinFriend4 == userId) record.joinFriend4 = 0;

            UpdateRecord(record);
        }

        /// <summary>参加ステータスを設定する</summary>
        public void SetJoinStatus(QuestJoinStatus questJoinStatus)
        {
            var record = GetRecord();
            record.joinStatus = (int)questJoinStatus;
            UpdateRecord(record);
        }

        /// <summary>参加フレンドを設定する</summary>
        public void SetJoinFriend(int joinFriend1, int joinFriend2, int joinFriend3, int joinFriend4)
        {
            var record = GetRecord();
            record.joinFriend1 = joinFriend1;
            record.joinFriend2 = joinFriend2;
            record.joinFriend3 = joinFriend3;
            record.joinFriend4 = joinFriend4;

            UpdateRecord(record);
        }

        /// <summary>参加フレンドをフレンドレコードの配列から設定する</summary>
        /// <param name="joinFriendList">フレンドレコードの配列</param>
        public void SetJoinFriendByJoinFriendRecordList(QuestFriendRecord[] joinFriendList)
        {
            // Entries past the fourth are ignored and missing ones become 0. Example: a
            // two-element array gives its two user IDs, then 0 and 0. A null array throws on
            // Length.
            var joinFriend1 = joinFriendList.Length > 0 ? joinFriendList[0].userId : 0;
            var joinFriend2 = joinFriendList.Length > 1 ? joinFriendList[1].userId : 0;
            var joinFriend3 = joinFriendList.Length > 2 ? joinFriendList[2].userId : 0;
            var joinFriend4 = joinFriendList.Length > 3 ? joinFriendList[3].userId : 0;
            SetJoinFriend(joinFriend1, joinFriend2, joinFriend3, joinFriend4);
        }

        /// <summary>指定したユーザーIDがクエスト参加フレンドかどうか判定</summary>
        /// <param name="userId">判定を行いたいユーザーID</param>
        public bool IsJoinFriendByUserId(int userId)
        {
            // Reads through GetOwnData, so when no record is stored every slot is 0 and a userId
            // of 0 counts as a join friend.
            var userQuestDataModel = GetOwnData();

            var isCompareJoinFriend1 = userQuestDataModel.JoinFriend1 == userId;
            var isCompareJoinFriend2 = userQuestDataModel.JoinFriend2 == userId;
            var isCompareJoinFriend3 = userQuestDataModel.JoinFriend3 == userId;
            var isCompareJoinFriend4 = userQuestDataModel.JoinFriend4 == userId;

            // どれか1つでも等しければ参加フレンド
            return isCompareJoinFriend1 || isCompareJoinFriend2 || isCompareJoinFriend3 || isCompareJoinFriend4;
        }
    }
}
