/*
 * Button that asks the controller to change the AI mode while ignoring repeated clicks; toggle
 * separately swaps the on/off sprite and the effect frame.
 */
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Venus.View.GvgBattle
{
	public class GvgBattleChangeAiModeButtonView : BaseButton<IGvgBattleUiEventHandler>
	{
		[SerializeField]
		private Image buttonTarget;
		[SerializeField]
		private Sprite onImageSprite;
		[SerializeField]
		private Sprite offImageSprite;

		[SerializeField] private GameObject effectFrame;
		private bool active;
		private Color startColor;
		private float lastClickTimer;

		private void Start()
		{
		}

		/// <summary>
		/// true shows the on look and sets active to false; false shows the off look and sets
		/// active to true; null picks the branch from active in the same way, so repeated null
		/// calls alternate.
		/// </summary>
		public void toggle(bool? toggleSwitch = null)
		{
			bool toggleSwitchON = true;

			if (toggleSwitch != null)
			{
				if ((bool)toggleSwitch == toggleSwitchON && toggleSwitch != null)
				{
					buttonTarget.sprite = onImageSprite; effectFrame.SetActive(true); active = false;
				}
				else { buttonTarget.sprite = offImageSprite; effectFrame.SetActive(false); active = true; }
			}
			else
			{
				if (active) { buttonTarget.sprite = onImageSprite; effectFrame.SetActive(true); active = false; }
				else { buttonTarget.sprite = offImageSprite; effectFrame.SetActive(false); active = true; }
			}

		}
		public override void Execute(IGvgBattleUiEventHandler controller)
		{
			if (!GetComponent<Button>().interactable) return;

			// Clicks within one second of the last accepted click are dropped: if a click is
			// accepted at 10.0, one at 10.6 is ignored and one at 11.0 passes.
			if (Time.time - lastClickTimer < 1.0f) return;

			lastClickTimer = Time.time;
			Debug.LogWarning("Auto Execute :: " + active);
			controller.OnChangeAiMode();
		}
	}
}
