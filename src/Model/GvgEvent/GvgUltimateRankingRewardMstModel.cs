/*
 * Wraps ultimate ranking reward master records in read-only models and builds lists of them. Each
 * model keeps the record it was given, and every property reads one field of that record when it
 * is accessed. The factory turns a single record or an array into models. The repository maps any
 * enumerable of records through the factory's shared instance, so both paths produce the same kind
 * of model for each record.
 */
using Alice.Data.GvgEvent;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Util;

namespace Alice.Model.GvgEvent
{

    public class GvgUltimateRankingRewardMstModel
    {

        /// <summary>
        /// The only state of the model; every property below reads a field of this record.
        /// </summary>
        private GvgUltimateRankingRewardMstList gvgUltimateRankingRewardMstList;

        public GvgUltimateRankingRewardMstModel(GvgUltimateRankingRewardMstList gvgUltimateRankingRewardMstList)
        {
            this.gvgUltimateRankingRewardMstList = gvgUltimateRankingRewardMstList;
        }

        /// <summary>
        /// Reads gvgUltimateRankingRewardMstId from the wrapped record.
        /// </summary>
        public int GvgUltimateWinPointRewardMstId
        {
            get { return gvgUltimateRankingRewardMstList.gvgUltimateRankingRewardMstId; }
        }

        public int GvgEventId
        {
            get { return gvgUltimateRankingRewardMstList.gvgEventId; }
        }

        public int Ranking
        {
            get { return gvgUltimateRankingRewardMstList.ranking; }
        }

        public int ObjectType
        {
            get { return gvgUltimateRankingRewardMstList.objectType; }
        }

        public int ObjectId
        {
            get { return gvgUltimateRankingRewardMstList.objectId; }
        }

        public int Num
        {
            get { return gvgUltimateRankingRewardMstList.num; }
        }
    }

    public class GvgUltimateRankingRewardMstModelFactory : AriesSingleton<GvgUltimateRankingRewardMstModelFactory>
    {

        public GvgUltimateRankingRewardMstModelFactory()
        {
        }


        public GvgUltimateRankingRewardMstModel Create(GvgUltimateRankingRewardMstList gvgUltimateRankingRewardMstList)
        {
            return new GvgUltimateRankingRewardMstModel(gvgUltimateRankingRewardMstList);
        }


        /// <summary>
        /// Returns a new empty list for a null or empty array, so callers can iterate without a
        /// null check. Otherwise it builds one model per record in array order, duplicates
        /// included.
        /// </summary>
        public List<GvgUltimateRankingRewardMstModel> CreateList(GvgUltimateRankingRewardMstList[] gvgUltimateRankingRewardMstList)
        {
            List<GvgUltimateRankingRewardMstModel> gvgUltimateRankingRewardMstModel = new List<GvgUltimateRankingRewardMstModel>();
            if (CollectionUtil.IsNullOrEmpty(gvgUltimateRankingRewardMstList))
            {
                return gvgUltimateRankingRewardMstModel;
            }

            foreach(var record in gvgUltimateRankingRewardMstList) {
                gvgUltimateRankingRewardMstModel.Add(Create(record));
            }

            return gvgUltimateRankingRewardMstModel;
        }
    }

    public class GvgUltimateRankingRewardMstModelRepository : AriesSingleton<GvgUltimateRankingRewardMstModelRepository>
    {

        public GvgUltimateRankingRewardMstModelRepository()
        {
        }

        /// <summary>
        /// Unlike CreateList, this method has no null guard: Enumerable.Select throws
        /// ArgumentNullException if record is null, and an empty sequence gives an empty list.
        /// ToList runs the mapping right away, so the list does not change if the source changes
        /// later.
        /// </summary>
        public List<GvgUltimateRankingRewardMstModel> GetByRecord(IEnumerable<GvgUltimateRankingRewardMstList> record)
        {
            return record.Select(x => AriesSingleton<GvgUltimateRankingRewardMstModelFactory>.Instance.Create(x)).ToList();
        }
    }
}
