/*
 * A character select button that sends its configured id and its own GameObject to the main story
 * handler when pressed. It lights its icon highlight only when that id matches the selected
 * character.
 */
using Alice.EventHandler.Museum;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Museum
{
	public class MuseumCharaterButton : BaseButton<IMuseumMainStoryEventHander>
	{
		[SerializeField]
		private int characterUniqueId;

		[SerializeField]
		private GameObject iconLightRoll;

		public override void Execute(IMuseumMainStoryEventHander controller)
		{
			controller.OnCharacterButton(characterUniqueId, gameObject);
		}

		public bool ActivateIconLightRoll(int selectedCharacterUniqueId)
		{
			// Returns true on a match so that callers can locate the selected button.
			if (selectedCharacterUniqueId == characterUniqueId)
			{
				iconLightRoll.SetActive(true);
				return true;
			}

			iconLightRoll.SetActive(false);
			return false;
		}

		public void SetIconLightRollActive(bool isActive)
		{
			iconLightRoll.SetActive(isActive);
		}
	}
}
