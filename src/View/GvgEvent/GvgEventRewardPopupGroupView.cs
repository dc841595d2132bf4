using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// One reward group of the grand battle reward popup: its result line and its reward list.
	/// </summary>
	public class GvgEventRewardPopupGroupView : MonoBehaviour
	{
		[SerializeField] private GvgEventRewardPopupResultView resultView = null;
		[SerializeField] private GvgEventRewardPopupListView listView = null;

		/// <summary>
		/// 獲得ポイントに応じた報酬
		/// </summary>
		public void SetPointUI(Dictionary<string, int> rewardList, int point)
		{
			resultView.SetUIForPointResult(point);
			listView.SetUI(rewardList);
			gameObject.SetActive(true);
		}

		/// <summary>
		/// ランキング順位に応じた報酬
		/// </summary>
		public void SetRankUI(Dictionary<string, int> rewardList, int rank)
		{
			resultView.SetUIForRankResult(rank);
			listView.SetUI(rewardList);
			gameObject.SetActive(true);
		}

		/// <summary>
		/// 勝利数に応じた報酬
		/// </summary>
		public void SetWinLoseUI(Dictionary<string, int> rewardList, bool isWin)
		{
			resultView.SetUIForWinLoseResult(isWin);
			listView.SetUI(rewardList);
			gameObject.SetActive(true);
		}
	}
}
