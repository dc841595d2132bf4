/*
 * Shows the contribution ranking popup for the most recent GvG match. Show expects an InitialData
 * wrapping the top model. It finds the schedule entry whose id equals the model's last gvg id and
 * uses it for the match-number and date texts. It then instantiates one ranking row per self-rank
 * entry under the list transform and finally calls DoShow.
 */
using System;
using Alice.Data.GvgOutBattle;
using Alice.Model.GvgOutBattle;
using Alice.Util;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
	public class GvgRankingTreatedPopUpParts : PopupView
	{
		public class InitialData
        {
            public GvgOutBattleTopModel gvgOutBattleTopModel;
			
			
			public InitialData(GvgOutBattleTopModel gvgOutBattleTopModel)
            {
	            this.gvgOutBattleTopModel = gvgOutBattleTopModel;               
			}
		}
        
        [SerializeField]
        private Text            gvgResultRankingTreatedValueText;
        [SerializeField]
        private Text            gvgTimeValueText;
        [SerializeField]
        private Transform       RankingPartsList;
        [SerializeField]
        private GameObject      rankingParts;
		
		
		public override void Show<T>(Transform container, T data, Action action = null)
		{
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }
            // Linear search whose match number is the 1-based position, so an entry at index 2
            // shows as number 3. With no match, both texts keep their previous values.
            for (int i = 0; i < initialData.gvgOutBattleTopModel.GvgSchedule.Length; i++)
            {
	            if (initialData.gvgOutBattleTopModel.GvgSchedule[i].gvgDataId == initialData.gvgOutBattleTopModel.LastGvgDataId)
	            {
		            SetGvgCountNumValueText(i + 1);
		            SetGvgTimeValueText(initialData.gvgOutBattleTopModel.GvgSchedule[i].battleStartTime);
		            break;
	            }
            }

            foreach (var rankingData in initialData.gvgOutBattleTopModel.SelfRank)
            {
                var ranking = UnityEngine.Object.Instantiate(rankingParts);
                // SetParent without a worldPositionStays argument keeps each row's world position
                // when it is reparented.
                ranking.transform.SetParent(RankingPartsList);
                ranking.GetComponent<RankingParts>().SetRankingParts(rankingData);
            }
            DoShow(container,action);
		}

        private void SetGvgCountNumValueText(int gvgCountNumValueNum)
        {
            // The search above always passes at least 1, so this branch only guards other callers.
            if (gvgCountNumValueNum <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
        
            gvgResultRankingTreatedValueText.text = "第" + gvgCountNumValueNum + "場的貢獻度排行榜已完成統計" ;
        }
        
        private void SetGvgTimeValueText(DateTime gvgTime)
        {
            // Only the date is shown, as year/month/day, and the time of day is dropped.
            gvgTimeValueText.text = gvgTime.ToString("yyyy/MM/dd");
        }
	}
}
