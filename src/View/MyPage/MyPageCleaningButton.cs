/*
 * Cleaning button that forwards its execution to the handler's OnCleaningButtonClicked.
 */
using Alice.EventHandler.MyPage;
using Alice.View.Common;

namespace Alice.View.MyPage
{
	public class MyPageCleaningButton : BaseButton<IMyPageEventHandler>
	{
		public override void Execute(IMyPageEventHandler controller)
		{
			controller.OnCleaningButtonClicked();
		}
	}
}
