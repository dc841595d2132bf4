/*
 * Loads the out-of-battle top screen data and wraps it in a read-only model. The repository calls
 * GvgOutBattleApi.GetTop, passes a non-null response through the factory, and gives the resulting
 * model to the callback; onError goes to the API call unchanged. The model holds the response, and
 * every property reads one of its fields at access time, so nothing is computed or cached.
 */
using Alice.Net.Http.GvgOutBattle;
using Aries.Common;
using Aries.Http;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.Model.GvgOutBattle
{

    public class GvgOutBattleTopModelFactory : AriesSingleton<GvgOutBattleTopModelFactory>
    {

        public GvgOutBattleTopModelFactory()
        {
        }


        public GvgOutBattleTopModel Create(GetTopRes getTopRes)
        {
            return new GvgOutBattleTopModel(getTopRes);
        }

    }



    public class GvgOutBattleTopModel
    {

        /// <summary>
        /// The response this model reads from; the properties only forward its fields.
        /// </summary>
        private GetTopRes getTopRecord;

        public GvgOutBattleTopModel(GetTopRes getTopRecord)
        {
            this.getTopRecord = getTopRecord;
        }

        public bool IsInBattle
        {
            get { return getTopRecord.isInBattle; }
        }

        public int BannerMstId
        {
            get { return getTopRecord.bannerMstId; }
        }

        public int Status
        {
            get { return getTopRecord.status; }
        }

        public bool IsCalculateFinished
        {
            get { return getTopRecord.isCalculateFinished; }
        }

        public int Rank
        {
            get { return getTopRecord.rank; }
        }

        public int WinCount
        {
            get { return getTopRecord.winCount; }
        }

        public int LoseCount
        {
            get { return getTopRecord.loseCount; }
        }

        public string GvgRankSubMsg
        {
            get { return getTopRecord.gvgRankSubMsg; }
        }

        public DateTime NextGvgTime
        {
            get { return getTopRecord.nextGvgTime; }
        }

        /// <summary>
        /// Array-valued properties return the response's own arrays rather than copies, so changing
        /// their elements changes what every reader sees.
        /// </summary>
        public Data.GvgOutBattle.GvgScheduleRecord[] GvgSchedule
        {
            get { return getTopRecord.gvgSchedule; }
        }

        public Data.GvgOutBattle.GvgUltimateArtInfo[] GvgUltimateArtInfoList
        {
            get { return getTopRecord.gvgUltimateArtInfoList; }
        }

        public int LastGvgDataId
        {
            get { return getTopRecord.lastGvgDataId; }
        }

        public Data.GvgOutBattle.SelfRankAliceRecord[] SelfRank
        {
            get { return getTopRecord.selfRank; }
        }

        public Data.Guild.GuildDataRecord GuildData
        {
            get { return getTopRecord.guildData; }
        }

    }

    public class GvgOutBattleTopModelRepository : AriesSingleton<GvgOutBattleTopModelRepository>
    {

        public GvgOutBattleTopModelRepository()
        {
        }

        /// <summary>
        /// The callback is called only from inside the handler given to GetTop; the default null
        /// onError is passed on as is.
        /// </summary>
        public void GetGvgBattleTopModel(Action<GvgOutBattleTopModel> callback, Action<IEnumerable<TelvonexResError>> onError = null)
        {
            GvgOutBattleApi.GetTop(res =>
            {
                // On a null response the method only writes a log message and skips the callback,
                // so callers receive nothing in that case.
                if (res == null)
                {
                    UnityEngine.Debug.Log("GVGトップ情報が存在しません。");
                    return;
                }

                // Creation goes through the factory's shared instance, so any change made in
                // GvgOutBattleTopModelFactory.Create applies here.
                callback(AriesSingleton<GvgOutBattleTopModelFactory>.Instance.Create(res));
            }, onError);
        }

    }
}
