/*
 * A footer tab that starts a scene transition and greys itself out for the scene it leads to. On
 * start it disables itself when the active scene already has its target name; on press it
 * transitions only to a different scene, then re-enables every footer tab in the scene and
 * disables itself, so just the tab being pressed stays pressed.
 */
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common.Footer
{
	public class FooterTransitionSceneButton : TransitionSceneButton
	{
		[SerializeField] private GameObject footerButtonTurnOnParts;

		[SerializeField] private GameObject footerButtonTurnOffParts;

		[SerializeField] private BaseController.FooterButtonType footerButtonType;

		public BaseController.FooterButtonType FooterButtonType
		{
			get { return footerButtonType; }
		}

		public void Start()
		{
			bool isInteractive = !UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals(sceneName);
			SwitchState(isInteractive);
		}

		public override void Execute(ITransitionSceneStartEventHandler controller)
		{
			var transitionSceneButtons = FindObjectsOfType<FooterTransitionSceneButton>();

			var button = GetComponent<Button>();
			// A button already disabled does nothing, which blocks repeat presses on the current
			// tab.
			if (!button.interactable)
			{
				return;
			}

			if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals(sceneName))
			{
				base.Execute(controller);
			}

			// All tabs, this one included, are reset to interactive first; the SwitchState(false)
			// that follows must come after the loop, or the loop would undo it.
			foreach (var transitiontSceneButton in transitionSceneButtons)
			{
				transitiontSceneButton.SwitchState(true);
			}

			SwitchState(false);
		}

		public void SwitchState(bool isInteractive)
		{
			// The off parts are the idle look and the on parts the selected look; they are always
			// shown opposite to each other.
			footerButtonTurnOffParts.SetActive(isInteractive);
			footerButtonTurnOnParts.SetActive(!isInteractive);
			GetComponent<Button>().interactable = isInteractive;
		}
	}
}
