/*
 * Button that keeps the boost item model last passed to SetItemMstId and, on click, hands it to
 * the boost event handler. Before any SetItemMstId call, the handler receives null.
 */
using UnityEngine;
using Alice.Model.Item;
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
	/// <summary>
	/// クエストブースト画面ボタン押下処理
	/// </summary>
	public class QuestBoostButton : BaseButton<IQuestBoostButtonEventHandler>
	{
		BoostItemModel boostItemModel;

		/// <summary>
		/// ブーストのアイテムのmstIdをセットして
		/// </summary>
		/// <param name="boostItemModel">BoostItemModel</param>
		public void SetItemMstId(BoostItemModel boostItemModel)
		{
			this.boostItemModel = boostItemModel;
		}

		/// <summary>
		/// クエストブースト画面ボタン実行処理
		/// </summary>
		/// <param name="controller">IQuestBoostButtonEventHandlerインターフェース</param>
		public override void Execute(IQuestBoostButtonEventHandler controller)
		{
			controller.OnClickQuestBoostButton(boostItemModel);
		}
	}
}
