/*
 * Fetches the result of one guild battle and exposes it through a read-only model. The repository
 * asks GvgOutBattleApi for the result of a given gvgDataId and, when a response arrives, wraps it
 * in a model and passes that to the caller's callback; onError is forwarded unchanged. The model
 * keeps the response and reads each value when it is accessed: the scalar values come from its
 * gvgResult part, and the reward, MVP rank, self rank and art info come straight from the
 * response. The factory gives the same construction to code that already holds a response.
 */
using Alice.Net.Http.GvgOutBattle;
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;

namespace Alice.Model.GvgOutBattle
{


    public class GvgOutBattleResultModelFactory : AriesSingleton<GvgOutBattleResultModelFactory>
    {

        public GvgOutBattleResultModelFactory()
        {
        }


        /// <summary>
        /// Builds a new wrapper on every call without caching, so two calls with the same response
        /// give two distinct models.
        /// </summary>
        public GvgOutBattleResultModel Create(GetResultAliceRes getResultRes)
        {
            return new GvgOutBattleResultModel(getResultRes);
        }




    }









    public class GvgOutBattleResultModel
    {

        /// <summary>
        /// The response itself is kept; values are not copied into the model, so each getter reads
        /// through it.
        /// </summary>
        private GetResultAliceRes getResultRes;

        public GvgOutBattleResultModel(GetResultAliceRes getResultRes)
        {
            this.getResultRes = getResultRes;
        }

        /// <summary>
        /// This property and the scalar ones below dereference getResultRes.gvgResult on every
        /// read. A response without gvgResult therefore throws NullReferenceException at the first
        /// property read, not at construction.
        /// </summary>
        public int GvgDataId
        {
            get { return getResultRes.gvgResult.gvgDataId; }
        }

        public int SelfGuildDataId
        {
            get { return getResultRes.gvgResult.selfGuildDataId; }
        }

        public string SelfGuildName
        {
            get { return getResultRes.gvgResult.selfGuildName; }
        }

        public int SelfTotalGuildPoint
        {
            get { return getResultRes.gvgResult.selfTotalGuildPoint; }
        }

        public int EnemyGuildDataId
        {
            get { return getResultRes.gvgResult.enemyGuildDataId; }
        }

        public string EnemyGuildName
        {
            get { return getResultRes.gvgResult.enemyGuildName; }
        }

        public int EnemyTotalGuildPoint
        {
            get { return getResultRes.gvgResult.enemyTotalGuildPoint; }
        }

        public int EnemyComboCount
        {
            get { return getResultRes.gvgResult.enemyComboCount; }
        }

        public int SelfRankUserId
        {
            get { return getResultRes.gvgResult.selfRankUserId; }
        }

        public string SelfRankUserName
        {
            get { return getResultRes.gvgResult.selfRankUserName; }
        }

        public int SelfRankNum
        {
            get { return getResultRes.gvgResult.selfRankNum; }
        }
        public int SelfRankGuildPoint
        {
            get { return getResultRes.gvgResult.selfRankGuildPoint; }
        }

        public int SelfComboCount
        {
            get { return getResultRes.gvgResult.selfComboCount; }
        }

        public int EnemyRankUserId
        {
            get { return getResultRes.gvgResult.enemyRankUserId; }
        }

        public string EnemyRankUserName
        {
            get { return getResultRes.gvgResult.enemyRankUserName; }
        }

        public int EnemyRankNum
        {
            get { return getResultRes.gvgResult.enemyRankNum; }
        }

        public int EnemyRankGuildPoint
        {
            get { return getResultRes.gvgResult.enemyRankGuildPoint; }
        }

        public int BattleCount
        {
            get { return getResultRes.gvgResult.battleCount; }
        }

        public DateTime BattleStartTime
        {
            get { return getResultRes.gvgResult.battleStartTime; }
        }

        public DateTime BattleEndTime
        {
            get { return getResultRes.gvgResult.battleEndTime; }
        }

        public int PartySequence
        {
            get { return getResultRes.gvgResult.partySequence; }
        }

        public int ScheduleNo
        {
            get { return getResultRes.gvgResult.scheduleNo; }
        }

        /// <summary>
        /// Returns the response's own array reference, so any change to an element is visible to
        /// every holder of this model.
        /// </summary>
        public Data.Mst.GvgRewardMstRecord[] GvgReward
        {
            get { return getResultRes.gvgReward; }
        }

        public Data.GvgOutBattle.GvgMvpRankAliceRecord[] GvgMvpRank
        {
            get { return getResultRes.gvgMvpRank; }
        }

        public Data.GvgOutBattle.SelfRankAliceRecord[] SelfRank
        {
            get { return getResultRes.selfRank; }
        }

        /// <summary>
        /// Unlike the array properties around it, this is a single art info record taken from the
        /// top level of the response.
        /// </summary>
        public Data.GvgOutBattle.GvgUltimateArtInfo GvgUltimateArtInfo
        {
            get { return getResultRes.gvgUltimateArtInfo; }
        }

    }



    public class GvgOutBattleResultModelRepository : AriesSingleton<GvgOutBattleResultModelRepository>
    {

        public GvgOutBattleResultModelRepository()
        {
        }

        /// <summary>
        /// The callback is invoked only from the response handler passed to GetAliceResult, never
        /// directly by this method. onError defaults to null and is passed through unchanged.
        /// </summary>
        public void GetGvgBattleResultModel(int gvgDataId, Action<GvgOutBattleResultModel> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            GvgOutBattleApi.GetAliceResult(gvgDataId, res =>
            {
                // A null response is only logged: neither callback nor onError is invoked, so a
                // caller waiting on either gets no signal.
                if (res == null)
                {
                    UnityEngine.Debug.Log("GVGリザルト情報が存在しません。");
                    return;
                }

                // The callback receives a model built from res.
                callback(new GvgOutBattleResultModel(res));
            }, onError);
        }

    }
}
