/*
 * Exposes ultimate win-point reward master records as read-only models. Each model wraps one
 * record and answers every property from that record's matching field. The factory converts one
 * record or an array of records. The repository converts any enumerable by calling the factory's
 * shared instance for each element, so the two conversion paths agree.
 */
using Alice.Data.GvgEvent;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Util;

namespace Alice.Model.GvgEvent
{
    public class GvgUltimateWinPointRewardMstModel
    {

        /// <summary>
        /// The record behind this model; nothing else is stored.
        /// </summary>
        private GvgUltimateWinPointRewardMstList gvgUltimateWinPointRewardMstList;

        public GvgUltimateWinPointRewardMstModel(GvgUltimateWinPointRewardMstList gvgUltimateWinPointRewardMstList)
        {
            this.gvgUltimateWinPointRewardMstList = gvgUltimateWinPointRewardMstList;
        }

        public int GvgUltimateWinPointRewardMstId
        {
            get { return gvgUltimateWinPointRewardMstList.gvgUltimateWinPointRewardMstId; }
        }

        public int GvgEventId
        {
            get { return gvgUltimateWinPointRewardMstList.gvgEventId; }
        }

        /// <summary>
        /// The record's winPoint value, returned as a raw int with no checks or conversion.
        /// </summary>
        public int WinPoint
        {
            get { return gvgUltimateWinPointRewardMstList.winPoint; }
        }

        public int ObjectType
        {
            get { return gvgUltimateWinPointRewardMstList.objectType; }
        }

        public int ObjectId
        {
            get { return gvgUltimateWinPointRewardMstList.objectId; }
        }

        public int Num
        {
            get { return gvgUltimateWinPointRewardMstList.num; }
        }
    }

    public class GvgUltimateWinPointRewardMstModelFactory : AriesSingleton<GvgUltimateWinPointRewardMstModelFactory>
    {

        public GvgUltimateWinPointRewardMstModelFactory()
        {
        }


        public GvgUltimateWinPointRewardMstModel Create(GvgUltimateWinPointRewardMstList gvgUltimateWinPointRewardMstList)
        {
            return new GvgUltimateWinPointRewardMstModel(gvgUltimateWinPointRewardMstList);
        }


        /// <summary>
        /// Gives an empty list rather than null when the array is null or has no elements. Each
        /// record otherwise becomes one model, in input order.
        /// </summary>
        public List<GvgUltimateWinPointRewardMstModel> CreateList(GvgUltimateWinPointRewardMstList[] gvgUltimateWinPointRewardMstList)
        {
            List<GvgUltimateWinPointRewardMstModel> gvgUltimateWinPointRewardMstModel = new List<GvgUltimateWinPointRewardMstModel>();
            if (CollectionUtil.IsNullOrEmpty(gvgUltimateWinPointRewardMstList))
            {
                return gvgUltimateWinPointRewardMstModel;
            }

            foreach(var record in gvgUltimateWinPointRewardMstList) {
                gvgUltimateWinPointRewardMstModel.Add(Create(record));
            }

            return gvgUltimateWinPointRewardMstModel;
        }
    }

    public class GvgUltimateWinPointRewardMstModelRepository : AriesSingleton<GvgUltimateWinPointRewardMstModelRepository>
    {

        public GvgUltimateWinPointRewardMstModelRepository()
        {
        }

        /// <summary>
        /// Does not guard against null: Enumerable.Select throws ArgumentNullException for a null
        /// sequence. ToList evaluates the mapping immediately, giving one model per element.
        /// </summary>
        public List<GvgUltimateWinPointRewardMstModel> GetByRecord(IEnumerable<GvgUltimateWinPointRewardMstList> record)
        {
            return record.Select(x => AriesSingleton<GvgUltimateWinPointRewardMstModelFactory>.Instance.Create(x)).ToList();
        }
    }
}
