/*
 * Button whose Execute only forwards to the handler's OnMyGuildRankingButtonClicked, leaving the
 * screen change to the IMyPageEventHandler implementation.
 */
using Alice.EventHandler.MyPage;
using Alice.View.Common;
namespace Alice.View.MyPage
{
	/// <summary>
	/// ギルドランキングへ遷移するボタン.
	/// </summary>
	public class MyGuildRankingButton : BaseButton<IMyPageEventHandler>
	{
		#region implemented abstract members of BaseButton
		
		/// <summary>
		/// ギルドランキング画面に遷移.
		/// </summary>
		/// <param name="controller">Controller.</param>
		public override void Execute(IMyPageEventHandler controller)
		{
			controller.OnMyGuildRankingButtonClicked();
		}
		#endregion
	}
}
