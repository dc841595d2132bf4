/*
 * Switches a guild total-point ranking between its points panel and a status text.
 * SetTotalGuildPointRankingView passes true, which shows the points panel and hides the text
 * object while still writing a fixed string into it.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
	public class TotalGuildPointRanking : MonoBehaviour
	{
		/// <summary>
		/// ギルド合計ポイントランキングのパーツ
		/// </summary>
		[SerializeField] private GameObject totalGuildPointParts;
		
		/// <summary>
		/// ギルド合計ポイントランキングの集計中テキスト用のオブジェクト
		/// </summary>
		[SerializeField] private GameObject totalGuildPointRankingText;

		public void SetTotalGuildPointRankingView()
		{
			SetGvgMatchingEndView(true, "統計中");
		}
		
		private void SetGvgMatchingEndView(bool isTreated, string totalGuildPointRankingString)
		{
			totalGuildPointParts.SetActive(isTreated);
			totalGuildPointRankingText.SetActive(!isTreated);
			// The text object must carry a Text component, and the string is written even while
			// the object is hidden.
			totalGuildPointRankingText.GetComponent<Text>().text = totalGuildPointRankingString;
		}
	}
}
