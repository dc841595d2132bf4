/*
 * A click on this battle list button is forwarded to OnBattleListButtonClicked. ActivateNewBadge
 * can show the new badge.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.GvgEvent;
using Alice.Model.GvgEvent;

namespace Alice.View.GvgEvent
{
	/// <summary>
	/// ギルド対抗イベント：TOP画面：対戦一覧ボタン
	/// </summary>
	public class GvgEventBattleListButton : BaseButton<IGvgEventEventHandler>
	{
		[SerializeField] UnityEngine.UI.Image newBadge;

		public void ActivateNewBadge()
		{
			// The badge is optional; without one, the call does nothing.
			if ( newBadge == null ) {
				return;
			}

			newBadge.gameObject.SetActive( true );
		}

		public override void Execute( IGvgEventEventHandler controller )
		{
			controller.OnBattleListButtonClicked();
		}
	}
}
