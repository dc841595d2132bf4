/*
 * Forwards its click to the handler's OnEntryConfirmButtonClicked; it keeps no state and makes no
 * checks of its own.
 */
using Alice.View.Common;
using Alice.EventHandler.GvgEvent;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：参加一覧：参加/確定ボタン
	/// </summary>
	public class GvgEventEntryConfirmButton : BaseButton<IGvgEventEventHandler>
	{
		public override void Execute( IGvgEventEventHandler controller )
		{
			controller.OnEntryConfirmButtonClicked();
		}
	}
}
