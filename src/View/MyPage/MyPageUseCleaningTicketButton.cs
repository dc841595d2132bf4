using Alice.EventHandler.MyPage;
using Alice.Model.Mst;
using Alice.View.Common;

namespace Alice.View.MyPage
{
	/// <summary>
	/// クリアチケット使用ボタン.
	/// </summary>
	public class MyPageUseCleaningTicketButton : BaseButton<IMyPageEventHandler>
	{
		/// <summary>
		/// Set through SetItemMstId before the button is pressed; until then it stays 0.
		/// </summary>
		private int itemMstId;

		/// <summary>
		/// アイテムMST設定.
		/// </summary>
		/// <param name="itemMstId">アイテムMST ID.</param>
		public void SetItemMstId(int itemMstId)
		{
			this.itemMstId = itemMstId;
		}

		/// <summary>
		/// 実行.
		/// </summary>
		/// <param name="controller">コントローラ.</param>
		public override void Execute(IMyPageEventHandler controller)
		{
            // Forwards the stored item id so the handler knows which ticket to use.
            controller.OnUseCleaningTicketButtonClicked(itemMstId);
        }
	}
}
