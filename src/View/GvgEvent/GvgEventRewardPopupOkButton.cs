/*
 * Forwards clicks on the reward popup's OK button to the handler's OnClickRewardPopupOkButton.
 */
using Alice.EventHandler.GvgEvent;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// グランドバトル報酬ポップアップ
	/// OKボタン
	/// </summary>
	public class GvgEventRewardPopupOkButton : BaseButton<IGvgEventEventHandler>
	{
		public override void Execute(IGvgEventEventHandler controller)
		{
			controller.OnClickRewardPopupOkButton();
		}
	}
}
