/*
 * Fills a scrollable list with one text row per reward, cloned from a prefab under a shared
 * parent. A null or empty reward map yields a single placeholder row and disables scrolling.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// グランドバトル報酬ポップアップ
	/// リスト表示View
	/// </summary>
	public class GvgEventRewardPopupListView : MonoBehaviour
	{
		[SerializeField] private ScrollRect scrollRect = null;
		[SerializeField] private Text rewardTextPrefab = null;
		[SerializeField] private Transform rewardTextParent = null;
	
		// 定数
		private const string noRewardStr = "沒有獲得報酬";
		private const string rewardStr = "{0} x {1}";

		// スクロールできる最小値
		private const int minimumToScroll = 3;
	
		public void SetUI(Dictionary<string, int> rewardList)
		{
			// 報酬なしの時
			if (rewardList.IsNullOrEmpty())
			{
				var noReward = CreateRewardText();
				noReward.text = noRewardStr;
            
				// 報酬なしの時はスクロールさせない
				scrollRect.enabled = false;
				return;
			}

			foreach (var reward in rewardList)
			{
				var text = CreateRewardText();
				// Each entry becomes "name x count" with group separators, e.g. key "Potion" and
				// value 1500 give "Potion x 1,500".
				text.text = string.Format(rewardStr, reward.Key, reward.Value.ToString("#,0"));
			}
		}

		private Text CreateRewardText()
		{
			var text = Instantiate(rewardTextPrefab);
			text.gameObject.SetActive(false);
			// Passing false makes the clone keep its prefab-local position and scale under the new
			// parent.
			text.transform.SetParent(rewardTextParent, false);
			text.text = string.Empty;
			text.gameObject.SetActive(true);

			return text;
		}
	}
}
