/*
 * Button whose Execute only forwards to the handler's OnCharacterVoiceButtonClicked; what happens
 * is up to the IMyPageEventHandler implementation.
 */
using Alice.EventHandler.MyPage;
using Alice.View.Common;

namespace Alice.View.MyPage
{
	/// <summary>
	/// キャラクターボイスボタン.
	/// </summary>
	public class MyPageCharacterVoiceButton : BaseButton<IMyPageEventHandler>
	{
		#region implemented abstract members of BaseButton
		/// <summary>
		/// The execute.
		/// </summary>
		/// <param name="controller">Controller.</param>
		public override void Execute(IMyPageEventHandler controller)
		{
			controller.OnCharacterVoiceButtonClicked();
		}
		#endregion
	}
}
