/*
 * Button that caches the deck given to SetDeckModel and, on click, passes it to the unit standby
 * handler. If SetDeckModel was never called, the handler receives null.
 */
using Alice.Model.Deck;
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
	/// <summary> クエストユニット編成ボタンの処理 </summary>
	public class QuestDeckDetailButton : BaseButton<IQuestUnitStandByEventHandller>
	{
		/// <summary>デッキモデルのキャッシュ</summary>
		private DeckModel deckModel;

		public void SetDeckModel(DeckModel deckModel)
		{
			this.deckModel = deckModel;
		}

		/// <summary>
		/// 実行
		/// </summary>
		/// <param name="controller">EventHandller</param>
		public override void Execute(IQuestUnitStandByEventHandller controller)
		{
			controller.OnClickDeckDetailButton(deckModel);
		}
	}
}
