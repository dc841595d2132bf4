/*
 * Keeps the current user's quest-screen selections and flags outside battle in a single local
 * record. A read-only model casts the stored ints to enums, a singleton factory builds it, and a
 * repository reads and writes it. Reads go through GetRecord, which filters stored records by
 * TelvonexUserInfo.UserId and, when none matches, returns an unsaved record filled with starting
 * values. Every setter reads that record, changes one field and hands the whole record to
 * UpdateRecord, which deletes every stored record of this type before registering it. The first
 * setter call is therefore what persists the defaults.
 */
using Alice.Data.QuestOutBattle;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;
using System.Linq;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// クエスト dataModel 
    /// </summary>
    [DumpAttribute]
    public class QuestUserStoredDataModel
    {
        /// <summary>
        /// Held by reference and never reloaded, so it reflects the store only as of the Get call
        /// that built this model.
        /// </summary>
        private QuestUserStoredRecord questUserStoredRecord;

        public QuestUserStoredDataModel(
            QuestUserStoredRecord questUserStoredRecord)
        {
            this.questUserStoredRecord = questUserStoredRecord;
        }

        /// <summary>
        /// クエストマップタイプ
        /// </summary>
        public QuestMapType QuestMapType
        {
            // Like the other enum getters, the cast does not check the value, so an int outside
            // QuestMapType comes through as that number.
            get { return (QuestMapType)questUserStoredRecord.questMapType; }
        }

        /// <summary>
        /// クエストマップグループタイプ
        /// </summary>
        public QuestMapGroupType QuestMapGroupType
        {
            // A record that was never saved reads 1 here, from initialQuestMapGroupType.
            get { return (QuestMapGroupType)questUserStoredRecord.questMapGroupType; }
        }

        /// <summary>
        /// クエストレベル
        /// </summary>
        public QuestLevelType QuestLevelType
        {
            get { return (QuestLevelType)questUserStoredRecord.questLevelType; }
        }

        /// <summary>
        /// クエストエリアId
        /// </summary>
        public int QuestAreaMstId
        {
            get { return questUserStoredRecord.questAreaMstId; }
        }

        /// <summary>
        /// クエストステージId
        /// </summary>
        public int QuestStageMstId
        {
            get { return questUserStoredRecord.questStageMstId; }
        }

        /// <summary>
        /// 選択したキャラクターからキャラクターデータのIdを取得して保持する
        /// </summary>
        public int SelectedCharacterDataId
        {
            get { return questUserStoredRecord.selectedCharacterDataId; }
        }

        /// <summary>
        /// クエスト結果画面から強制遷移されるとき、LastResultQuestDataId!=0
        /// </summary>
        public int LastResultQuestDataId
        {
            get { return questUserStoredRecord.lastResultQuestDataId; }
        }

        /// <summary>
        /// 前回真エリアメニュー画面のプレイした場所
        /// </summary>
        public int LastAreaMstIdForDisplayAreaMenu
        {
            get { return questUserStoredRecord.lastAreaMstIdForDisplayAreaMenu; }
        }

        /// <summary>
        /// 最後のクエリのキャラクターオーダ番号
        /// </summary>
        public int LastCharacterOrderNo
        {
            get { return questUserStoredRecord.lastCharacterOrderNo; }
        }

        /// <summary>
        /// フレンズ設定処理の状態
        /// </summary>
        public JoinFriendSettingStatusType JoinFriendSettingData
        {
            // Any stored value other than 0, 1 or 99 passes the cast unchanged, and
            // HasInitializedJoinFriendSetting then counts it as initialized.
            get { return (JoinFriendSettingStatusType)questUserStoredRecord.joinFriendSettingStatusType; }
        }
        
        /// <summary>
        /// フレンズ設定処理の状態を表すenum
        /// </summary>
        public enum JoinFriendSettingStatusType
        {
            NotModify = 0,//役目終了
            Modify = 1,//役目終了しまだ時間制限が終わってない状態
            None = 99,//保存前のデフォルト値, アプリを起動する時に、一回初期化する
        }
        
        /// <summary>
        /// お知らせムービーが押されたか押されてないか
        /// </summary>
        public bool DoNoticeMovie
        {
            get
            {
                return questUserStoredRecord.doNoticeMovie;
            }
        }
        /// <summary>
        /// お知らせムービーを遊んだかどうか
        /// </summary>
        public bool DoneNoticeMovie
        {
            get
            {
                return questUserStoredRecord.doneNoticeMovie;
            }
        }
        
        /// <summary>
        /// アリスクエストの新規で開放されたイベントマップグルーフタイプ
        /// </summary>
        public QuestMapGroupType NewReleaseMapGroupType
        {
            // Reads 0 after ResetNewReleaseMapGroupType or in a record that was never saved, cast
            // to QuestMapGroupType like any other int.
            get { return (QuestMapGroupType)questUserStoredRecord.newReleaseMapGroupType; }
        }
        
        /// <summary>
        /// 再起動してきた場合のクエスト参加してるかどうかの状態
        /// </summary>
        public bool IsJoinQuestForReconnect
        {
            get { return questUserStoredRecord.isJoinQuestForReconnect; }
        }

        /// <summary>
        /// フレンズ情報の初期化が行われているか
        /// </summary>
        public bool HasInitializedJoinFriendSetting
        {
            // False only for None (99), the value GetRecord gives an unsaved record. It turns true
            // once SetJoinFriendSettingStatusType stores NotModify or Modify.
            get { return JoinFriendSettingData != JoinFriendSettingStatusType.None; }
        }

        /// <summary>
        /// フレンズ設定したかどうか
        /// </summary>
        public bool HasModifyJoinFriendSetting
        {
            // True only for Modify (1); None and NotModify both give false.
            get { return JoinFriendSettingData == JoinFriendSettingStatusType.Modify; }
        }
    }

    /// <summary>
    /// クエストユーザ情報のファクトリ
    /// </summary>
    public class QuestUserStoredDataModelFactory : AriesSingleton<QuestUserStoredDataModelFactory>
    {
        /// <summary>
        /// 作成
        /// </summary>
        /// <param name="questUserStoredRecord"></param>
        /// <returns></returns>
        public QuestUserStoredDataModel Create(QuestUserStoredRecord questUserStoredRecord)
        {
            // The model keeps this record reference, so later changes to that object show through
            // its getters.
            return new QuestUserStoredDataModel(questUserStoredRecord);
        }
    }

    public class QuestUserStoredDataModelRepository : AriesSingleton<QuestUserStoredDataModelRepository>
    {
        /// <summary>
        /// クエストマップタイプ初期値
        /// </summary>
        private const int initialQuestMapType = 0;

        /// <summary>
        /// クエストマップグループタイプ初期値
        /// </summary>
        private const int initialQuestMapGroupType = 1;
        /// <summary>
        /// クエストレベル初期値
        /// </summary>
        private const int initialQuestMapLevelType = 1;
        /// <summary>
        /// クエストエリアId初期値
        /// </summary>
        private const int initialQuestAreaMstId = 1;
        /// <summary>
        /// クエストステージId初期値
        /// </summary>
        private const int initialQuestStageMstId = 1;

        /// <summary>
        /// クエストキャラクターデータId初期値
        /// </summary>
        private const int initialSelectedCharacterDataId = 0;

        /// <summary>
        /// クエストクエリのデータId初期値
        /// </summary>
        private const int initialLastQeckDataId = 0;

        /// <summary>
        /// 最後に選択したエリアId初期値
        /// </summary>
        private const int initialLastAreaMstIdForNormalQuest = 0;

        /// <summary>
        /// 最後のクエリのキャラクターオーダ番号初期値
        /// </summary>
        private const int initialLastCharacterOrderNo = 0;

        /// <summary>
        /// Starts at None, so HasInitializedJoinFriendSetting reports false until a status has been
        /// written.
        /// </summary>
        private const QuestUserStoredDataModel.JoinFriendSettingStatusType
            initialJoinFriendSettingStatusType = QuestUserStoredDataModel.JoinFriendSettingStatusType.None;

        /// <summary>
        /// Returns the starting values without saving when no record exists, so calling Get alone
        /// never writes to the store.
        /// </summary>
        public QuestUserStoredDataModel Get()
        {
            var record = GetRecord();
            return QuestUserStoredDataModelFactory.Instance.Create(record);
        }

        private QuestUserStoredRecord GetRecord()
        {
            // Loads every stored record and filters in memory; FirstOrDefault takes the first
            // match if several rows share the user id.
            var record = Rdb.Instance.GetDataSync<QuestUserStoredRecord>()
                .Where(item => item.userId == TelvonexUserInfo.UserId).FirstOrDefault();

            // No stored record yet. Fields not set below, such as lastResultQuestDataId, the two
            // movie flags, newReleaseMapGroupType and isJoinQuestForReconnect, stay at 0 or false.
            if (record == null)
            {
                record = new QuestUserStoredRecord();
                record.userId = TelvonexUserInfo.UserId;
                record.questMapType = initialQuestMapType;
                record.questMapGroupType = initialQuestMapGroupType;
                record.questLevelType = initialQuestMapLevelType;
                record.questAreaMstId = initialQuestAreaMstId;
                record.questStageMstId = initialQuestStageMstId;
                record.selectedCharacterDataId = initialSelectedCharacterDataId;
                record.lastAreaMstIdForDisplayAreaMenu = initialLastAreaMstIdForNormalQuest;
                record.lastCharacterOrderNo = initialLastCharacterOrderNo;
                record.joinFriendSettingStatusType = (int)initialJoinFriendSettingStatusType;
            }
            return record;
        }

        /// <summary>
        /// The record must come from GetRecord before this runs. Delete removes every stored
        /// QuestUserStoredRecord, including rows with other user ids, and only this one record is
        /// registered again.
        /// </summary>
        private void UpdateRecord(QuestUserStoredRecord record)
        {
            Delete();
            Rdb.Instance.RegistrationDataAtLocalDB(record);
        }

        /// <summary>
        /// Also public: after it, Get falls back to the starting values until a setter writes
        /// again.
        /// </summary>
        public void Delete()
        {
            Rdb.Instance.DeleteAll<QuestUserStoredRecord>();
        }

        /// <summary>
        /// QuestMapType をセットする
        /// </summary>
        /// <param name="questMapType"></param>
        public void SetQuestMapType(QuestMapType questMapType)
        {
            // Loading the full record first carries every other field through UpdateRecord's
            // delete and re-register, and the same holds for each setter below.
            var record = GetRecord();
            record.questMapType = (int)questMapType;
            UpdateRecord(record);
        }

        /// <summary>
        /// QuestMapGroupType をセットする
        /// </summary>
        /// <param name="questMapGroupType"></param>
        public void SetQuestMapGroupType(QuestMapGroupType questMapGroupType)
        {
            var record = GetRecord();
            record.questMapGroupType = (int)questMapGroupType;
            UpdateRecord(record);
        }

        /// <summary>
        /// QuestLevelType をセットする
        /// </summary>
        /// <param name="questLevelType"></param>
        public void SetQuestLevelType(QuestLevelType questLevelType)
        {
            var record = GetRecord();
            record.questLevelType = (int)questLevelType;
            UpdateRecord(record);
        }

        /// <summary>
        /// QuestAreaMstId をセットする
        /// </summary>
        /// <param name="questAreaMstId"></param>
        public void SetQuestAreaMstId(int questAreaMstId)
        {
            var record = GetRecord();
            record.questAreaMstId = questAreaMstId;
            UpdateRecord(record);
        }

        /// <summary>
        /// QuestStageMstId をセットする
        /// </summary>
        /// <param name="questStageMstId"></param>
        public void SetQuestStageMstId(int questStageMstId)
        {
            var record = GetRecord();
            record.questStageMstId = questStageMstId;
            UpdateRecord(record);
        }

        /// <summary>
        /// クエストで選んだキャラクターのデータIdをセットする
        /// </summary>
        /// <param name="characterDataId"></param>
        public void SetSelectedCharacterDataId(int characterDataId)
        {
            var record = GetRecord();
            record.selectedCharacterDataId = characterDataId;
            UpdateRecord(record);
        }

        /// <summary>
        /// クエストキャラクターの選定画面のためのデータをセットする
        /// </summary>
        /// <param name="lastResultQuestDataId"></param>
        public void SetLastResultQuestDataId(int lastResultQuestDataId)
        {
            var record = GetRecord();
            // GetRecord assigns no starting value to this field, so it stays 0 until this setter
            // runs.
            record.lastResultQuestDataId = lastResultQuestDataId;
            UpdateRecord(record);
        }

        /// <summary>
        /// クエストのエリア選択画面に再度入ったときにプレイしたエリアIdをセットする
        /// </summary>
        /// <param name="areaMstId"></param>
        public void SetLastAreaMstIdForDisplayAreaMenu(int areaMstId)
        {
            var record = GetRecord();
            record.lastAreaMstIdForDisplayAreaMenu = areaMstId;
            UpdateRecord(record);
        }

        /// <summary>
        /// クエストのキャラクター選択画面に再度入ったときにクリックした部隊番号を覚えておく
        /// </summary>
        /// <param name="lastCharacterOrderNo"></param>
        public void SetLastCharacterOrderNo(int lastCharacterOrderNo)
        {
            var record = GetRecord();
            record.lastCharacterOrderNo = lastCharacterOrderNo;
            UpdateRecord(record);
        }

        /// <summary>
        /// フレンズ情報をセットする
        /// </summary>
        /// <param name="joinFriendSettingStatusType"></param>
        public void SetJoinFriendSettingStatusType(
            QuestUserStoredDataModel.JoinFriendSettingStatusType joinFriendSettingStatusType)
        {
            var record = GetRecord();
            // Storing None (99) here makes HasInitializedJoinFriendSetting false again.
            record.joinFriendSettingStatusType = (int)joinFriendSettingStatusType;
            UpdateRecord(record);
        }
        
        /// <summary>
        /// 次のクエストグループをセット
        /// </summary>
        public void UpdateNextQuestMapGroupType()
        {
            // The increment changes only this local copy; the two setters each reload the record
            // and store the new value, giving three reads and two writes. Example: a stored group
            // of 1, or no record at all with its default of 1, ends with both questMapGroupType
            // and newReleaseMapGroupType at 2.
            var record = GetRecord();
            record.questMapGroupType ++;
            SetQuestMapGroupType((QuestMapGroupType)record.questMapGroupType);
            SetNewReleaseMapGroupType((QuestMapGroupType)record.questMapGroupType);
        }

        /// <summary>
        /// アリスクエストの新規開放したグループをセット
        /// </summary>
        public void SetNewReleaseMapGroupType(QuestMapGroupType questMapGroupType)
        {
            var record = GetRecord();
            record.newReleaseMapGroupType = (int)questMapGroupType;
            UpdateRecord(record);
        }
        
        /// <summary>
        /// アリスクエストの新規開放したグループをリセット
        /// </summary>
        public void ResetNewReleaseMapGroupType()
        {
            var record = GetRecord();
            // Writing 0 sets the field back to the value an unsaved record already has, since
            // GetRecord never assigns it.
            record.newReleaseMapGroupType = 0;
            UpdateRecord(record);
        }
        
        /// <summary>
        /// 再起動してきた場合のクエスト参加してるかどうか
        /// </summary>
        /// <param name="sJoinQuest"></param>
        public void SetIsJoinQuestForReconnect(bool sJoinQuest)
        {
            var record = GetRecord();
            // Through UpdateRecord, this also writes every other field of the current record.
            record.isJoinQuestForReconnect = sJoinQuest;
            UpdateRecord(record);
        }
    }
}
