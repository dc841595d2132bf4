/*
 * Turns ultimate reward master records into read-only models that expose the record's fields one
 * to one. The factory creates one model per record, either singly or from an array. The repository
 * maps an enumerable through that same factory instance, so any caller gets models built the same
 * way.
 */
using Alice.Data.GvgEvent;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Util;

namespace Alice.Model.GvgEvent
{
    public class GvgUltimateRewardMstModel
    {

        /// <summary>
        /// Held for the model's lifetime; each property is a direct read of one of its fields.
        /// </summary>
        private GvgUltimateRewardMstList gvgUltimateRewardMstList;

        public GvgUltimateRewardMstModel(GvgUltimateRewardMstList gvgUltimateRewardMstList)
        {
            this.gvgUltimateRewardMstList = gvgUltimateRewardMstList;
        }

        public int GvgUltimateRewardMstId
        {
            get { return gvgUltimateRewardMstList.gvgUltimateRewardMstId; }
        }

        public int GvgEventId
        {
            get { return gvgUltimateRewardMstList.gvgEventId; }
        }

        /// <summary>
        /// Passes the record's result value through as a raw int, without converting or checking
        /// it.
        /// </summary>
        public int Result
        {
            get { return gvgUltimateRewardMstList.result; }
        }

        public int ObjectType
        {
            get { return gvgUltimateRewardMstList.objectType; }
        }

        public int ObjectId
        {
            get { return gvgUltimateRewardMstList.objectId; }
        }

        public int Num
        {
            get { return gvgUltimateRewardMstList.num; }
        }
    }

    public class GvgUltimateRewardMstModelFactory : AriesSingleton<GvgUltimateRewardMstModelFactory>
    {

        public GvgUltimateRewardMstModelFactory()
        {
        }


        public GvgUltimateRewardMstModel Create(GvgUltimateRewardMstList gvgUltimateRewardMstList)
        {
            return new GvgUltimateRewardMstModel(gvgUltimateRewardMstList);
        }


        /// <summary>
        /// A null or empty array yields a fresh empty list, never null. Each record otherwise
        /// becomes one model, in the array's order.
        /// </summary>
        public List<GvgUltimateRewardMstModel> CreateList(GvgUltimateRewardMstList[] gvgUltimateRewardMstList)
        {
            List<GvgUltimateRewardMstModel> gvgUltimateRewardMstModel = new List<GvgUltimateRewardMstModel>();
            if (CollectionUtil.IsNullOrEmpty(gvgUltimateRewardMstList))
            {
                return gvgUltimateRewardMstModel;
            }

            foreach(var record in gvgUltimateRewardMstList) {
                gvgUltimateRewardMstModel.Add(Create(record));
            }

            return gvgUltimateRewardMstModel;
        }
    }

    public class GvgUltimateRewardMstModelRepository : AriesSingleton<GvgUltimateRewardMstModelRepository>
    {

        public GvgUltimateRewardMstModelRepository()
        {
        }

        /// <summary>
        /// There is no null check here, so a null sequence makes Enumerable.Select throw
        /// ArgumentNullException. The result is materialized at once by ToList.
        /// </summary>
        public List<GvgUltimateRewardMstModel> GetByRecord(IEnumerable<GvgUltimateRewardMstList> record)
        {
            return record.Select(x => AriesSingleton<GvgUltimateRewardMstModelFactory>.Instance.Create(x)).ToList();
        }
    }
}
