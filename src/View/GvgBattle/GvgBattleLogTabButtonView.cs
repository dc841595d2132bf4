/*
 * A tab button for the battle log. When executed, it asks the UI event handler for the history
 * category set on it in the Inspector, and it can switch its own on and off images.
 */
using Alice.View.Common;
using Alice.EventHandler.GvgBattle;

using UnityEngine;

namespace Alice.View.GvgBattle {
	public class GvgBattleLogTabButtonView : BaseButton<IGvgBattleUiEventHandler> {
		[SerializeField]
		TabButtonMode buttonMode;
		[SerializeField]
		GvgBattleLogViewController gvgBattleLogView;
		[SerializeField]
		GameObject buttonImageOff;
		[SerializeField]
		GameObject buttonImageOn;


		public override void Execute(IGvgBattleUiEventHandler controller)
		{
			// Maps each tab mode to a HistoryType, with Summon mapping to Art, and always passes 0
			// as the second argument.
			switch(buttonMode)
			{
			case TabButtonMode.All:
				controller.OnGetBattleHistoryWithType(HistoryType.All,0);
				break;
			case TabButtonMode.Own:
				controller.OnGetBattleHistoryWithType(HistoryType.Self,0);
				break;
			case TabButtonMode.OwnTeam:
				controller.OnGetBattleHistoryWithType(HistoryType.MyGuild,0);
				break;
			case TabButtonMode.EnemyTeam:
				controller.OnGetBattleHistoryWithType(HistoryType.EnemyGuild,0);
				break;
			case TabButtonMode.Summon:
				controller.OnGetBattleHistoryWithType(HistoryType.Art,0);
				break;
			}
		}

		/// <summary>
		/// Exactly one of the two images is active at a time.
		/// </summary>
		public void SetButtonSelected(bool selected)
		{
			buttonImageOn.SetActive(selected);
			buttonImageOff.SetActive(!selected);
		}

		private enum TabButtonMode
		{
			All,
			Own,
			OwnTeam,
			EnemyTeam,
			Summon,
		}
	}
}
