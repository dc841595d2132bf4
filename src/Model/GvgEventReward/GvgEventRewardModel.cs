/*
 * Gathers what the event reward view needs from a single event data response. The constructor
 * converts the three ultimate reward master lists into models through their repositories. It also
 * builds a ranking data model when the response carries ranking data. All work is done once at
 * construction; the public fields then hold the results.
 */
using Alice.Model.GvgEvent;
using Alice.Net.Http.GvgEvent;
using Aries.Common;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.Model.GvgEventReward
{
    public class GvgEventRewardModel
    {

        public enum GvgEventRewardType
        {
            /// <summary>
            /// Members take the implicit values 0, 1 and 2 in declaration order.
            /// </summary>
            winPoint,
            ranking,
            finalBattle
        }

        private GetGvgEventDataRes getGvgEventDataRes;
        public GvgEventRankingDataModel gvgEventRankingDataModel;
        public List<GvgUltimateWinPointRewardMstModel> gvgUltimateWinPointRewardMstModelList = new List<GvgUltimateWinPointRewardMstModel>();
        public List<GvgUltimateRankingRewardMstModel> gvgUltimateRankingRewardMstModelList = new List<GvgUltimateRankingRewardMstModel>();
        public List<GvgUltimateRewardMstModel> gvgUltimateRewardMstModelList = new List<GvgUltimateRewardMstModel>();

        public GvgEventRewardModel(GetGvgEventDataRes getGvgEventDataRes)
        {
            this.getGvgEventDataRes = getGvgEventDataRes;

            // Each list is rebuilt by its repository and replaces the empty list from the field
            // initializer. A null list in the response makes GetByRecord throw.
            gvgUltimateWinPointRewardMstModelList = AriesSingleton<GvgUltimateWinPointRewardMstModelRepository>.Instance.GetByRecord(getGvgEventDataRes.gvgUltimateWinPointRewardMstList);
            gvgUltimateRankingRewardMstModelList = AriesSingleton<GvgUltimateRankingRewardMstModelRepository>.Instance.GetByRecord(getGvgEventDataRes.gvgUltimateRankingRewardMstList);
            gvgUltimateRewardMstModelList = AriesSingleton<GvgUltimateRewardMstModelRepository>.Instance.GetByRecord(getGvgEventDataRes.gvgUltimateRewardMstList);


            // When the response has no ranking data, this field stays null, so readers must check
            // it before use.
            if (getGvgEventDataRes.gvgEventRankingData != null)
            {
                gvgEventRankingDataModel = AriesSingleton<GvgEventRankingDataModelFactory>.Instance
                    .Create(getGvgEventDataRes.gvgEventRankingData);
            }
        }
    }
}
