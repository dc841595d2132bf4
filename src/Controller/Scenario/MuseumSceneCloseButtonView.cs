/*
 * Forwards a press of this button to the scenario event handler's museum-close callback, with no
 * arguments.
 */
using UnityEngine;
using Alice.EventHandler.Scenario;
using Alice.View.Common;


namespace Alice.Controller.Scenario
{
	public class MuseumSceneCloseButtonView : BaseButton<IScenarioEventHandler>
	{
		public override void Execute(IScenarioEventHandler controller)
		{
            controller.OnMuseumSceneCloseButton();
		}
		
	}
}
