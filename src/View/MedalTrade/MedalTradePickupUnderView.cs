/*
 * Lower area of the medal trade screen when a pickup is shown. It exposes its list view, and SetUI
 * only activates its own object.
 */
using UnityEngine;

namespace Alice.View.MedalTrade
{
	/// <summary>
	/// ピックアップがあるときの勲章交換画面の下部：交換対象リストを持つ
	/// </summary>
	public class MedalTradePickupUnderView : MonoBehaviour
	{
		// 交換対象リスト
		[SerializeField] MedalTradeListScrollView medalTradeListScrollView = null;

		public MedalTradeListScrollView MedalTradeListScrollView { get { return medalTradeListScrollView; } }

		/// <summary>
		/// ピックアップ表示時の配置にする
		/// </summary>
		public void SetUI()
		{
			gameObject.SetActive(true);
		}
	}
}
