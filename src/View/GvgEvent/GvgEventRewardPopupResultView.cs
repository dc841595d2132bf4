/*
 * Writes one result line into a single Text, wrapping the value in a rich-text color tag. The
 * three setters overwrite each other, so only the last call shows.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// グランドバトル報酬ポップアップ
	/// 勝利回数、ランキング順位、獲得ポイントに関するView
	/// </summary>
	public class GvgEventRewardPopupResultView : MonoBehaviour
	{
		// 定数
		private const string pointResultStr = "結果：{0}點";
		private const string rankResultStr = "結果：第{0}名";
		private const string winLoseResultStr = "結果：{0}";
		private const string winResultStr = "WIN";
		private const string loseResultStr = "LOSE";

		[SerializeField] private Text resultText = null;
	
		public void SetUIForPointResult(int point)
		{
			var pointStr = $"<color=#{"B42F00"}>"
			               + point.ToString("#,0")
			               + "</color>";
        
			// For example, point 12000 gives "結果：" + color-tagged "12,000" + "點". The rank setter
			// formats the same way.
			resultText.text = string.Format(pointResultStr, pointStr);
		}

		public void SetUIForRankResult(int rank)
		{
			var rankStr = $"<color=#{"B42F00"}>"
			              + rank.ToString("#,0")
			              + "</color>";
        
			resultText.text = string.Format(rankResultStr, rankStr);
		}

		public void SetUIForWinLoseResult(bool isWin)
		{
			string result;
			if (!isWin)
			{
				// A loss gets its own color; a win uses the same color as the point and rank
				// values.
				result = $"<color=#{"447573"}>"
				         + loseResultStr
				         + "</color>";
			}
			else
			{
				result = $"<color=#{"B42F00"}>"
				         + winResultStr
				         + "</color>";
			}

			resultText.text = string.Format(winLoseResultStr, result);
		}
	}
}
