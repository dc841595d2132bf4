using Alice.EventHandler.MyPage;
using Alice.View.Common;

namespace Alice.View.MyPage
{
	/// <summary>
	/// 偉業ボタン.
	/// </summary>
	public class GvgButton : BaseButton<IMyPageEventHandler>
	{
		#region implemented abstract members of BaseButton
		/// <summary>
		/// The execute.
		/// </summary>
		/// <param name="controller">Controller.</param>
		public override void Execute(IMyPageEventHandler controller)
		{
			// All page buttons forward to the shared event handler and hold no state of their own.
			controller.OnGvgButtonClicked();
		}
		#endregion
	}
}
