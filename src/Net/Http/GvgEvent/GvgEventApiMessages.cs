/*
 * Holds the msgpack request and response types for the guild-versus-guild event calls in
 * GvgEventApi, plus three plain record classes used as element types in the reward response. Each
 * request or response class derives from AppReqBase or AppResBase and is marked for msgpack type
 * mapping. The three record classes derive from RecordBase and carry no such attribute.
 */
using Alice.Net.Http.Common;
using MsgPack.Serialization;
using Alice.Data.GvgEvent;
using RenvaNix.Core.Local;

namespace Alice.Net.Http.GvgEvent
{
    [MsgpackTypemapAttribute]
    public class GetGvgEventDataRes : AppResBase
    {
        public int entryStatus;//マイギルドエントリーステータス
        public int eventStateType;//GVGイベント進行状態
        public int status;//全体ステータス
        public bool isInBattle;//本線陣取り中かどうかのステータス
        public int currentCampaignId;//現在行われているキャンペーンのID
        public int beforeCampaignId;//前回行われたキャンペーンのID
        public int guildDataId;//ギルドID
        public bool isCalculateFinished;//本線集計済みかどうか
        public int selectedGuildNum;//本戦出場ギルド数
        public GvgEventScheduleDataRecord gvgEventScheduleData;//スケジュール情報
        public GvgEventSelectionScheduleRecord[] selectionSchedule;//今回分の予選スケジュール
        public GvgEventSelectionScheduleRecord[] nextSelectionSchedule;//次回分の予選スケジュール
        public GvgEventRankingDataRecord gvgEventRankingData;//ギルド共通情報
        /// <summary>
        /// These three master lists use the GvgUltimate... element types, while
        /// GetGvgEventRewardDataRes has fields of the same names typed with the record classes
        /// declared below.
        /// </summary>
        public GvgUltimateRewardMstList[] gvgUltimateRewardMstList;//本戦進行中報酬マスタ一覧
        public GvgUltimateRankingRewardMstList[] gvgUltimateRankingRewardMstList;//本戦ランキング報酬マスタ一覧
        public GvgUltimateWinPointRewardMstList[] gvgUltimateWinPointRewardMstList; // 本戦累積報酬マスタ一覧

    }

    [MsgpackTypemapAttribute]
    public class GetGvgEventRankingReq : AppReqBase
    {
        public int guildDataId;//ギルドID
        public int pageNo;//ページ数 初期値1
        public int gvgTimeType; // GVGイベント時間の種別
    }
    
    /// <summary>
    /// 本線　陣取り状況取得
    /// </summary>
    [MsgpackTypemapAttribute]
    public class GetGvgEventRankingRes : AppResBase
    {
        public GvgEventRankingDataListRecord[] gvgEventRankingDataList;
        public int pageNo;//ページ数 初期値1
        public int maxPageNo;//最大ページ数

    }
    /// <summary>
    /// Each of the three reward records describes its reward by objectType, objectId and num. They
    /// differ in the condition field: result here, rankingType with ranking in the next class, and
    /// winPoint in the last.
    /// </summary>
    public class GvgEventMainbattleRewardDataRecord : RenvaNix.Core.Local.RecordBase
    {
        public int gvgUltimateRewardMstId { get; set; }
        public int gvgEventId { get; set; }
        public int result { get; set; }
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
    }

    public class GvgEventRankingRewardDataRecord : RenvaNix.Core.Local.RecordBase
    {
        public int gvgUltimateRankingRewardMstId { get; set; }
        public int gvgEventId { get; set; }
        public int rankingType { get; set; }
        public int ranking { get; set; }
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
    }

    public class GvgEventWinPointRewardDataRecord : RenvaNix.Core.Local.RecordBase
    {
        public int gvgUltimateWinPointRewardMstId { get; set; }
        public int gvgEventId { get; set; }
        public int winPoint { get; set; }
        public int objectType { get; set; }
        public int objectId { get; set; }
        public int num { get; set; }
    }

    /// <summary>
    /// 報酬情報取得
    /// </summary>
    [MsgpackTypemapAttribute]
    public class GetGvgEventRewardDataRes : AppResBase
    {
        public GvgEventRankingDataListRecord gvgEventRankingData; // GVGイベントランキングデータ
        /// <summary>
        /// The field names match those in GetGvgEventDataRes, but the element types here are the
        /// record classes declared above rather than the GvgUltimate... types.
        /// </summary>
        public GvgEventMainbattleRewardDataRecord[] gvgUltimateRewardMstList; // 本線進行中報酬マスタ一覧
        public GvgEventRankingRewardDataRecord[] gvgUltimateRankingRewardMstList; // 本線ランキング報酬マスタ一覧
        public GvgEventWinPointRewardDataRecord[] gvgUltimateWinPointRewardMstList; // 本戦累積報酬マスタ一覧
    }

    /// <summary>
    /// 本戦出場ギルド一覧情報取得(ページャーから操作する際に利用する)リクエスト情報
    /// </summary>
    [MsgpackTypemapAttribute]
    public class GetMainBattleGuildListReq : AppReqBase
    {
        public int pageNo;//ページ数
    }

    /// <summary>
    /// 本戦出場ギルド一覧情報取得(ページャーから操作する際に利用する)レスポンス情報
    /// </summary>
    [MsgpackTypemapAttribute]
    public class GetMainBattleGuildListRes : AppResBase
    {
        public GvgEventBattleListRecord[] gvgMainBattleGuildList;//本戦出場ギルド一覧
        public int pageNo;//ページ数
        public int maxPageNo;//最大ページ数

    }

    /// <summary>
    /// 本線進行中 称号情報取得 レスポンス情報
    /// </summary>
    [MsgpackTypemapAttribute]
    public class GetGvgEventTitleRes : AppResBase
    {
        /// <summary>
        /// Reuses the ranking-reward master element type for the title list.
        /// </summary>
        public GvgUltimateRankingRewardMstList[] gvgEventTitleList;//本線進行中称号マスタ一覧
    }
}
