using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
	/// <summary>
	/// チャットボタン
	/// </summary>
	public class ProfileChatButton : BaseButton<IProfileEventHandler>
	{
		/// <summary>
		/// クリックできるか
		/// </summary>
		private bool canClick = true;
		
		/// <summary>
		/// データをセットする
		/// </summary>
		/// <param name="canClick">クリックできるか</param>
		public void SetData(bool canClick)
		{
			// Even when clicking is not allowed the press is still passed on, and the handler
			// decides what to do.
			this.canClick = canClick;
		}
		
		// ----------------イベントハンドラ------------------

		/// <summary>
		/// IProfileEventHandlerが実行される
		/// </summary>
		/// <param name="controller"></param>
		public override void Execute(IProfileEventHandler controller)
		{
			controller.OnChatButtonClicked(canClick);
		}
	}
}
