/*
 * Button on the art timer panel. BattleArtTimerView.ActiveTimer sets its public fields, and
 * Execute passes them to the guild battle UI handler to show the summon skill detail. Further
 * clicks are ignored for one second.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using Alice.Controller.Common;
using Alice.EventHandler.GvgBattle;

namespace Alice.View.Common
{
	/// <summary>
	/// Battle skill choice button in the Timer panel
	/// </summary>
	public class BattleSummonSkillBuffButtonView : BaseButton<IGvgBattleUiEventHandler>
	{
		public int artMstId;

		public bool isOwnSide;
		
		public int artCallPlayerID;

		public int guildIDCheck;
		
		private bool clicked = false;

		/// <summary>
		/// Execute the specified controller.
		/// </summary>
		/// <param name="controller">GvgBattleControllerのインスタンス.</param>
		public override void Execute(IGvgBattleUiEventHandler controller)
		{
			if(!clicked)
			{
				clicked = true;
				// The coroutine is started by name with a 1.0 s argument, so it must match the
				// ClickReset method name.
				StartCoroutine("ClickReset", 1.0f);
				controller.OnShowSummonSkillDetail(artMstId, isOwnSide, artCallPlayerID, guildIDCheck);
			}
		}

		private IEnumerator ClickReset(float waitTime)
		{
			yield return new WaitForSeconds(waitTime);
			clicked = false;
		}
		
	}
}
