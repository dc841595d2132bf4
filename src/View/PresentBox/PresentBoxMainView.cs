using Alice.EventHandler.Common;
using UnityEngine;
using Alice.Model.User;

namespace Alice.View.PresentBox
{
	/// <summary>
	/// プレゼントボックスView
	/// </summary>
	public class PresentBoxMainView : MonoBehaviour
	{
		/// <summary>
		/// プレゼントリスト
		/// </summary>
		[SerializeField] private PresentBoxListView presentBoxListView;

		/// <summary>
		/// プレゼントページャ
		/// </summary>
		[SerializeField] private PresentBoxPagerView presentBoxPagerView;

		/// <summary>
		/// プレゼントリストのView
		/// </summary>
		public PresentBoxListView PresentBoxListView
		{
			// Lets a controller reach the inspector-wired list without a scene lookup.
			get { return presentBoxListView; }
		}

		/// <summary>
		/// プレゼントページャのView
		/// </summary>
		public PresentBoxPagerView PresentBoxPagerView
		{
			// Shares the pager type with the history screen.
			get { return presentBoxPagerView; }
		}
	}
}
