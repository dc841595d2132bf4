using Alice.Model.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Profile
{
	/// <summary>
	/// ギルド戦履歴
	/// </summary>
	public class GvgHistoryParts : MonoBehaviour
	{
		#region serialize

		/// <summary>
		/// ギルド戦通算戦績
		/// </summary>
		[SerializeField]
		private Text gvgHistoryValueText;

		#endregion

		#region function

		/// <summary>
		/// ギルド戦履歴データをセットする
		/// </summary>
		/// <param name="gvgWinNum"></param>
		/// <param name="gvgLoseNum"></param>
		public void SetGvgHistoryView(int gvgWinNum, int gvgLoseNum)
		{
			//値が存在しない場合は
			if (gvgWinNum < 0 || gvgLoseNum < 0)
			{
                // Zero is allowed, so "0勝 0敗" still shows; only negative counts are rejected.
                Debug.LogError("値が存在しない", this);
				return;
			}
			//ギルド戦通算戦績
			gvgHistoryValueText.text =
				gvgWinNum.ToString() + "勝 " +
				gvgLoseNum.ToString() + "敗";
		}

		#endregion
	}
}
