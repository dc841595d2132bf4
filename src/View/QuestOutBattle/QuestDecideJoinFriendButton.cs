using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
	/// <summary>
	/// クエスト開始時のフレンド選択画面での「申請する」ボタンを実行
	/// </summary>
	public class QuestDecideJoinFriendButton : BaseButton<IQuestFriendSelectEventHandller>
	{
		/// <summary>
		/// Executes the specified controller.
		/// </summary>
		/// <param name="controller">Controller.</param>
		public override void Execute(IQuestFriendSelectEventHandller controller)
		{
			// Takes no data; the handler decides what the request applies to.
			controller.OnClickDecideJoinFriendButton();
		}
	}
}
