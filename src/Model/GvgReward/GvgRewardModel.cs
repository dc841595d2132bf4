/*
 * Reads guild battle reward master records from the local database and filters them for display.
 * On each call, the repository loads GvgRewardMstRecord rows through Rdb, wraps each in a model
 * via the factory, and then narrows the list by guild rank or by combo reward type. Both filters
 * drop records whose start and end times fail DateUtil.AreBothDatesValid, which the model also
 * exposes as IsValid.
 */
using Alice.Data.Mst;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Core.Local;
using RenvaNix.Util;

namespace Alice.Model.GvgReward
{
    public class GvgRewardModel
    {

        private GvgRewardMstRecord gvgRewardMstRecord;

        public GvgRewardModel(GvgRewardMstRecord gvgRewardMstRecord)
        {
            this.gvgRewardMstRecord = gvgRewardMstRecord;
        }

        public int GvgRewardMstId
        {
            get { return gvgRewardMstRecord.gvgRewardMstId; }
        }

        public int Rank
        {
            get { return gvgRewardMstRecord.rank; }
        }

        public int RewardType
        {
            get { return gvgRewardMstRecord.rewardType; }
        }

        public int Result
        {
            get { return gvgRewardMstRecord.result; }
        }

        public int ObjectType
        {
            get { return gvgRewardMstRecord.objectType; }
        }

        public int ObjectId
        {
            get { return gvgRewardMstRecord.objectId; }
        }

        public int Num
        {
            get { return gvgRewardMstRecord.num; }
        }

        public string Comment
        {
            get { return gvgRewardMstRecord.comment; }
        }

        public System.DateTime StartTime
        {
            get { return gvgRewardMstRecord.startTime; }
        }

        public System.DateTime EndTime
        {
            get { return gvgRewardMstRecord.endTime; }
        }

        public System.DateTime CreatedTime
        {
            get { return gvgRewardMstRecord.createdTime; }
        }

        /// <summary>
        /// Delegates to DateUtil with the record's start and end times; the date rule is applied
        /// there.
        /// </summary>
        public bool IsValid()
        {
            return DateUtil.AreBothDatesValid(gvgRewardMstRecord.startTime, gvgRewardMstRecord.endTime);
        }
    }

    public class GvgRewardModelFactory : AriesSingleton<GvgRewardModelFactory>
    {

        public GvgRewardModelFactory()
        {
        }

        public GvgRewardModel Create(GvgRewardMstRecord gvgRewardMstRecord)
        {
            return new GvgRewardModel(gvgRewardMstRecord);
        }
    }

    public class GvgRewardModelRepository : AriesSingleton<GvgRewardModelRepository>
    {

        public GvgRewardModelRepository()
        {
        }

        /// <summary>
        /// Nothing is cached: every call queries Rdb again and builds fresh models, so each filter
        /// method below does a full read.
        /// </summary>
        public List<GvgRewardModel> GetGvgRewardModelList()
        {
            return AriesSingleton<Rdb>.Instance.GetDataSync<GvgRewardMstRecord>(null)
                .Select(record => AriesSingleton<GvgRewardModelFactory>.Instance.Create(record))
                .ToList();
        }

        public List<GvgRewardModel> GetGvgRewardModelListByGuildRank(int guildRank)
        {
            var list = GetGvgRewardModelList();
            // Keeps a record if its Rank equals guildRank or the ALL rank type, and its dates pass
            // IsValid. Example: with guildRank 3, records ranked 3 and records ranked ALL are
            // kept, while a rank-3 record that fails the date check is dropped.
            return list.Where(x => (x.Rank == guildRank || x.Rank == (int)GvgRewardRankType.ALL) && x.IsValid() ).ToList();
        }

        public List<GvgRewardModel> GetGvgComboRewardModelList()
        {
            // Keeps combo and eventCombo rewards whose dates pass the check, whatever their rank;
            // the two branches differ only in reward type.
            return GetGvgRewardModelList().Where(x => (x.RewardType== (int)GvgRewardType.combo && DateUtil.AreBothDatesValid(x.StartTime,x.EndTime)) 
                || (x.RewardType == (int)GvgRewardType.eventCombo && DateUtil.AreBothDatesValid(x.StartTime, x.EndTime))).ToList();
        }

    }
}
