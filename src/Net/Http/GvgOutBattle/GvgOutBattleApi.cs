using System;
using System.Collections.Generic;
using Alice.Net.Http.Common;
using Alice.Data.GvgOutBattle;
using Alice.Data.Guild;
using Aries.Http;

namespace Alice.Net.Http.GvgOutBattle
{
    /// <summary>
    /// GvgOutBattle卓外戦TOP情報取得：結果
    /// </summary>
    [MsgpackTypemap]
    public class GetTopRes : AppResBase
    {
        /// <summary>
        /// 卓外戦中フラグ
        /// </summary>
        public bool isInBattle;

        /// <summary>
        /// 卓外戦バナーマスタID
        /// </summary>
        public int bannerMstId;

        /// <summary>
        /// 卓外戦状態
        /// </summary>
        public int status;

        /// <summary>
        /// 卓外戦集計終了フラグ
        /// </summary>
        public bool isCalculateFinished;

        /// <summary>
        /// ランク
        /// </summary>
        public int rank;

        /// <summary>
        /// 勝利数
        /// </summary>
        public int winCount;

        /// <summary>
        /// 敗北数
        /// </summary>
        public int loseCount;

        /// <summary>
        /// 卓外戦ランクサブメッセージ
        /// </summary>
        public string gvgRankSubMsg;

        /// <summary>
        /// 卓外戦次の開催周期
        /// </summary>
        public DateTime nextGvgTime;

        /// <summary>
        /// 卓外戦スケジュール情報
        /// </summary>
        public GvgScheduleRecord[] gvgSchedule;

        /// <summary>
        /// 卓外戦結界術情報
        /// </summary>
        public GvgUltimateArtInfo[] gvgUltimateArtInfoList;

        /// <summary>
        /// 自ギルドが参加した最後の卓外戦のデータID。 
        /// まだ一度も参加していない場合、0
        /// </summary>
        public int lastGvgDataId;

        /// <summary>
        /// 最初の結果ページから現在までの自ギルドの順位
        /// </summary>
        public SelfRankAliceRecord[] selfRank;

        /// <summary>
        /// 自ギルド情報
        /// </summary>
        public GuildDataRecord guildData;
    }

    /// <summary>
    /// GvgOutBattle卓外戦実績情報取得：結果
    /// </summary>
    [MsgpackTypemap]
    public class GetResultRes : AppResBase
    {
        /// <summary>
        /// 卓外戦結果情報
        /// </summary>
        public GvgResultRecord gvgResult;

        /// <summary>
        /// 卓外戦MVPランキング集計情報
        /// </summary>
        public GvgMvpRankRecord gvgMvpRank;

        /// <summary>
        /// 自ギルド順位情報
        /// </summary>
        public SelfRankRecord selfRank;
    }

    /// <summary>
    /// GvgOutBattle卓外戦実績情報取得：結果
    /// </summary>
    [MsgpackTypemap]
    public class GetResultAliceRes : AppResBase
    {
        /// <summary>
        /// 卓外戦結果情報
        /// </summary>
        public GvgResultRecord gvgResult;

        /// <summary>
        /// 卓外戦報酬マスタ最新情報
        /// </summary>
        public Data.Mst.GvgRewardMstRecord[] gvgReward;

        /// <summary>
        /// 卓外戦MVPランキング集計情報
        /// </summary>
        public GvgMvpRankAliceRecord[] gvgMvpRank;

        /// <summary>
        /// 自ギルド順位情報
        /// </summary>
        public SelfRankAliceRecord[] selfRank;

        /// <summary>
        /// 卓外戦結界術情報
        /// </summary>
        public GvgUltimateArtInfo gvgUltimateArtInfo;
    }

    /// <summary>
    /// GvgOutBattle卓外戦対戦履歴情報取得：結果
    /// </summary>
    [MsgpackTypemap]
    public class GetBattleHistoryRes : AppResBase
    {
        /// <summary>
        /// 卓外戦対戦履歴情報
        /// </summary>
        public GvgBattleHistoryRecord[] gvgBattleHistory;

        /// <summary>
        /// 卓外戦対戦履歴情報の実際のページ数
        /// </summary>
        public int gvgBattleHistoryPage;
    }

    /// <summary>
    /// GvgOutBattle卓外戦参加期間情報取得：結果
    /// </summary>
    [MsgpackTypemap]
    public class GetGvgViewParamsRes: AppResBase
    {
        /// <summary>
        /// ギルド名
        /// </summary>
        public string guildName;
        
        /// <summary>
        /// 卓外戦ステータス
        /// </summary>
        public int status;
        
        /// <summary>
        /// 卓外戦待機時間状態
        /// </summary>
        public int isBattleWaitTime;
        
        /// <summary>
        /// 卓外戦終了予定時間
        /// </summary>
        public DateTime battleTime;
        
        /// <summary>
        /// グランドコロシアム状態
        /// </summary>
        public int isGrandColosseum;

        /// <summary>
        /// ファイナル状態
        /// </summary>
        public int isFinals;
    }

    /// <summary>
    /// ギルメダ卓外戦 HTTP取得リクエスト
    /// </summary>
    public class GvgOutBattleApi
    {
        /// <summary>
        /// URL-取得：GvgOutBattle卓外戦TOP情報
        /// </summary>
        private const string GetTopUrl = "/api/gvg_out_battle/get_top";

        /// <summary>
        /// URL-取得：GvgOutBattle卓外戦結果情報
        /// </summary>
        private const string GetResultUrl = "/api/gvg_out_battle/get_result";

        /// <summary>
        /// URL-取得：GvgOutBattle卓外戦MVP情報
        /// </summary>
        private const string GetMvpRankUrl = "/api/gvg_out_battle/get_mvp_rank";

        /// <summary>
        /// URL-取得：GvgOutBattle卓外戦対戦履歴情報
        /// </summary>
        private const string GetBattleHistoryUrl = "/api/gvg_out_battle/get_battle_history";
        
        /// <summary>
        /// URL-取得：GvgOutBattle卓外戦開催期間情報
        /// </summary>
        private const string GetGvgViewParamsUrl = "/api/gvg_out_battle/get_gvg_view_params";

        /// <summary>
        /// グランドコロシアムかどうか
        /// </summary>
        public static bool isGrandColosseum = false;

        /// <summary>
        /// ファイナルかどうか
        /// GetGvgViewParamsを呼び出す前は初期値falseなので、呼び出す前に使うことは
        /// `しないでください`。
        /// </summary>
        public static bool isFinal = false;

        /// <summary>
        /// GvgOutbattle卓外戦結果情報取得：リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class GetResultReq : AppReqBase
        {
            /// <summary>
            /// 卓外戦開催ID
            /// </summary>
            public int gvgDataId;
        }

        /// <summary>
        /// GvgOutbattle卓外戦対戦履歴情報取得：リクエスト
        /// </summary>
        [MsgpackTypemap]
        public class GetBattleHistoryReq : AppReqBase
        {
            /// <summary>
            /// 卓外戦開催ID
            /// </summary>
            public int gvgDataId;

            /// <summary>
            /// 対戦履歴取得タイプ
            /// </summary>
            public int type;

            /// <summary>
            /// 対戦履歴ページ番号
            /// </summary>
            public int pageNo;
        }

        /// <summary>
        /// GvgBattle卓外戦参加期間情報取得
        /// </summary>
        /// <param name="onSuccess">成功時のコールバック</param>
        /// <param name="onError">エラー時のコールバック</param>
        /// <returns>Telvonex HTTP Wrapper Class</returns>
        public static ITelvonexAPI GetGvgViewParams(Action<GetGvgViewParamsRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Runs before onSuccess, so the caller and anything it triggers already see the
            // refreshed static flags.
            Action<GetGvgViewParamsRes> action = res => {
                // The server sends ints, and only exactly 1 counts as true; 0 or any other value
                // clears the flag.
                isFinal = (res.isFinals == 1);
                // These statics persist across calls and keep the last reply's values until the
                // next successful GetGvgViewParams.
                isGrandColosseum = (res.isGrandColosseum == 1);
            };
            // Adding a null onSuccess leaves action unchanged, so the default argument is valid.
            action += onSuccess;
            // Unlike the other calls this returns the API handle to the caller. It uses the
            // overload without a request object, so no body fields are sent.
            return AppMsgPackDataApi.Post<GetGvgViewParamsRes>(GetGvgViewParamsUrl, action, onError, true);
        }

        /// <summary>
        /// GvgOutBattle卓外戦TOP情報取得
        /// </summary>
        /// <param name="onSuccess">成功時のコールバック</param>
        /// <param name="onError">エラー時のコールバック</param>
        public static void GetTop(Action<GetTopRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // No request fields and no local caching: the reply goes straight to onSuccess, so the
            // caller owns storing it.
            AppMsgPackDataApi.Post<GetTopRes>(GetTopUrl, onSuccess, onError);
        }

        /// <summary>
        /// GvgOutBattle卓外戦実績情報取得
        /// </summary>
        /// <param name="gvgDataId">卓外戦開催ID</param>
        /// <param name="onSuccess">成功時のコールバック</param>
        /// <param name="onError">エラー時のコールバック</param>
        public static void GetResult(int gvgDataId, Action<GetResultRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var req = new GetResultReq();
            req.gvgDataId = gvgDataId;
            // Shares the same endpoint as GetAliceResult. The two differ only in the response type
            // the reply is read into.
            AppMsgPackDataApi.Post<GetResultReq, GetResultRes>(GetResultUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// GvgOutBattle卓外戦実績情報取得
        /// </summary>
        /// <param name="gvgDataId">卓外戦開催ID</param>
        /// <param name="onSuccess">成功時のコールバック</param>
        /// <param name="onError">エラー時のコールバック</param>
        public static void GetAliceResult(int gvgDataId, Action<GetResultAliceRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Reuses GetResultReq and GetResultUrl. The reply is read into GetResultAliceRes,
            // whose reward, MVP and rank fields are arrays instead of single records.
            var req = new GetResultReq();
            req.gvgDataId = gvgDataId;
            // Nothing is cached here; onSuccess receives the deserialized reply directly.
            AppMsgPackDataApi.Post<GetResultReq, GetResultAliceRes>(GetResultUrl, req, onSuccess, onError);
        }

        /// <summary>
        /// GvgOutBattle卓外戦対戦履歴情報取得
        /// </summary>
        /// <param name="gvgDataId">卓外戦開催ID</param>
        /// <param name="type">対戦履歴取得タイプ</param>
        /// <param name="pageNo">対戦履歴ページ番号</param>
        /// <param name="onSuccess">成功時のコールバック</param>
        /// <param name="onError">エラー時のコールバック</param>
        public static ITelvonexAPI GetBattleHistory(int gvgDataId, int type, int pageNo, Action<GetBattleHistoryRes> onSuccess = null, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // The three fields are copied into the request as given. Per GetBattleHistoryRes, the
            // real page count comes back as gvgBattleHistoryPage, which the caller can compare
            // against pageNo.
            var req = new GetBattleHistoryReq();
            req.gvgDataId = gvgDataId;
            req.type = type;
            req.pageNo = pageNo;
            // Returns the handle like GetGvgViewParams, so the caller can keep a reference to the
            // request it started.
            return AppMsgPackDataApi.Post<GetBattleHistoryReq, GetBattleHistoryRes>(GetBattleHistoryUrl, req, onSuccess, onError);
        }
    }
}
