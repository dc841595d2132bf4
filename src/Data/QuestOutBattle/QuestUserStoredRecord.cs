using System;
using RenvaNix.Core.Local;

namespace Alice.Data.QuestOutBattle
{
    [Serializable]
    public class QuestUserStoredRecord : ExcludeDeleteLocalUserRecord
    {
        /// <summary>
        /// The user id is the key, but UpdateRecord clears the whole table before saving, so the
        /// table holds only the last user that was written.
        /// </summary>
        [SQLite4Unity3d.PrimaryKey]
        public uint userId
        {
            get;
            set;
        }
        /// <summary>
        /// QuestMapType
        /// </summary>
        /// <returns></returns>
        public int questMapType { get; set; }

        /// <summary>
        /// 00_MainQuest, 01_EventQuest, ..., また、ゲームのフレンズ進化クエストなど、メインとイベント以外のクエストは0x00が付けて100に足す
        /// </summary>
        /// <returns></returns>
        public int questMapGroupType { get; set; }

        /// <summary>
        /// ノーマル/ハード/ベリーハード QuestLevelType
        /// </summary>
        /// <returns></returns>
        public int questLevelType { get; set; }

        /// <summary>
        /// QuestAreaMstId
        /// </summary>
        /// <returns></returns>
        public int questAreaMstId { get; set; }

        public int questStageMstId { get; set; }

        /// <summary>
        /// 選択したキャラクターからキャラクターデータのIdを取得して保持する
        /// </summary>
        public int selectedCharacterDataId { get; set; }

        /// <summary>
        /// クエスト結果画面から強制遷移されるとき、LastResultQuestDataId!=0
        /// </summary>
        public int lastResultQuestDataId { get; set; }

        /// <summary>
        /// クエストエリア選択画面の最後に選択したエリアの mst id,normalだけ
        /// </summary>
        public int lastAreaMstIdForDisplayAreaMenu { get; set; }

        /// <summary>
        /// 最後に開かれたクエストの部隊番号
        /// </summary>
        public int lastCharacterOrderNo { get; set; }

        /// <summary>
        ///まだ役目終了していないフレンズの情報を使ったか
        /// </summary>
        public int joinFriendSettingStatusType { get; set; }

        /// <summary>
        /// お知らせムービーが押されたか押されてないか
        /// </summary>
        public bool doNoticeMovie { get; set; }

        /// <summary>
        /// お知らせムービーを遊んだかどうか
        /// </summary>
        public bool doneNoticeMovie { get; set; }

        /// <summary>
        /// アリスクエストが利用可能になっただけのエリアの場合、
        /// 最初のリザルト演出があったか否か
        /// </summary>
        public bool doneForceAreaReleaseEffect { get; set; }

        /// <summary>
        /// アリスクエストの新規開放グループ
        /// </summary>
        public int newReleaseMapGroupType { get; set; }
        
        /// <summary>
        /// 再起動してきた場合のクエスト参加してるかどうか
        /// </summary>
        public bool isJoinQuestForReconnect { get; set; }
    }
}
