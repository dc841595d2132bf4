/*
 * Shows the off button first, then forwards the press to the handler's OnEvolutionExecute.
 */
using Alice.EventHandler.Evolution;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Evolution
{
	public class EvolutionExecuteButton : BaseButton<IEvolutionEventHandler>
	{
		[SerializeField] private GameObject offButton;

		public override void Execute(IEvolutionEventHandler controller)
		{
			offButton.SetActive(true);
			controller.OnEvolutionExecute();
		}
	}
}
