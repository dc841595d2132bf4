/*
 * Pager button for the battle log. Its inspector mode picks the previous, next, first or last page
 * from the log view controller, and a valid page is requested from the controller with that view's
 * history type.
 */
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgBattle
{
	/// <summary>
	/// ギルバトのログ　pagerのボタンのView
	/// </summary>
	public class GvgBattleLogPagerButtonView : BaseButton<IGvgBattleUiEventHandler>
	{
        #region フィールド
        /// <summary>
		/// ボタンの機能
		/// </summary>
		private enum ButtonMode
		{
			Prev,
			Next,
			First,
			Last
		}

		/// <summary>
		/// 動作のモード
		/// </summary>
		[SerializeField]
		private ButtonMode buttonMode;

		/// <summary>
		/// 親のコントローラ
		/// </summary>
		[SerializeField]
		private GvgBattleLogViewController gvgBattleLogView;

        #endregion

        /// <summary>
        /// 実行時の処理
        /// </summary>
        /// <param name="controller"></param>
        public override void Execute(IGvgBattleUiEventHandler controller)
		{
			// -1 means no page: if the chosen getter returns a value below 0, or the mode matches
			// no case, no request is sent.
			int pageNum = -1;
			switch (buttonMode)
			{
				case ButtonMode.Prev:
					pageNum = gvgBattleLogView.GetPrevPage();
					break;
				case ButtonMode.Next:
					pageNum = gvgBattleLogView.GetNextPage();
					break;
				case ButtonMode.First:
					pageNum = gvgBattleLogView.GetFirstPage();
					break;
				case ButtonMode.Last:
					pageNum = gvgBattleLogView.GetLastPage();
					break;
			}
			if (pageNum > -1)
			{
				// The integer history type from the view is cast to HistoryType.
				controller.OnGetBattleHistoryWithType((HistoryType)gvgBattleLogView.GetHistoryType(), pageNum);
			}
		}
	}
}
