/*
 * Exposes the reward-data response's ranking record and its three reward arrays:
 * first-participation, ranking and win-point rewards.
 */
using Alice.Data.GvgEvent;
using Alice.Net.Http.GvgEvent;

namespace Alice.Model.GvgEvent
{
    public class GvgEventRewardMstModel
    {
        /// <summary>
        /// Every property reads this response when accessed, and the arrays are returned as the
        /// response holds them, so callers share them with the response.
        /// </summary>
        private GetGvgEventRewardDataRes getGvgEventRewardDataRes;

        /// <summary>
        /// A null response is stored as is and makes each property throw when it is read.
        /// </summary>
        public GvgEventRewardMstModel(GetGvgEventRewardDataRes getGvgEventRewardDataRes)
        {
            this.getGvgEventRewardDataRes = getGvgEventRewardDataRes;
        }

        /// <summary>
        /// イベントランキング情報
        /// </summary>
        public GvgEventRankingDataListRecord GvgEventRankingData { get { return getGvgEventRewardDataRes.gvgEventRankingData; } }
        /// <summary>
        /// ギルドイベント初参加報酬
        /// </summary>
        public GvgEventMainbattleRewardDataRecord[] GvgUltimateRewardMstList { get { return getGvgEventRewardDataRes.gvgUltimateRewardMstList; } }
        /// <summary>
        /// ギルドイベント順位報酬
        /// </summary>
        public GvgEventRankingRewardDataRecord[] GvgUltimateRankingRewardMstList { get { return getGvgEventRewardDataRes.gvgUltimateRankingRewardMstList; } }
        /// <summary>
        /// ギルドイベント勝利ポイント報酬
        /// </summary>
        public GvgEventWinPointRewardDataRecord[] GvgUltimateWinPointRewardMstList { get { return getGvgEventRewardDataRes.gvgUltimateWinPointRewardMstList; } }
    }
}
