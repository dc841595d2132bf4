using Alice.EventHandler.Common;
using UnityEngine;

namespace Alice.View.PresentBox
{
	/// <summary>
	/// プレゼント受取履歴View
	/// </summary>
	public class PresentHistoryMainView : MonoBehaviour
	{
		/// <summary>
		/// プレゼント受取履歴リスト
		/// </summary>
		[SerializeField] private PresentHistoryListView presentHistoryListView;

		/// <summary>
		/// プレゼント受取履歴ページャ
		/// </summary>
		[SerializeField] private PresentBoxPagerView presentBoxPagerView;

		/// <summary>
		/// プレゼント受取履歴リストのView
		/// </summary>
		public PresentHistoryListView PresentHistoryListView
		{
			// Lets the controller fill the history rows.
			get { return presentHistoryListView; }
		}

		/// <summary>
		/// プレゼント受取履歴ページャのView
		/// </summary>
		public PresentBoxPagerView PresentBoxPagerView
		{
			// The history screen reuses PresentBoxPagerView for its page text and arrows.
			get { return presentBoxPagerView; }
		}
	}
}
