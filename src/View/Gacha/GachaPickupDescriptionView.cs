/*
 * Shows the first-step card story of a pickup, cut to 41 characters plus an ellipsis when longer
 * than 42.
 */
using Alice.Model.Card;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
	public class GachaPickupDescriptionView : MonoBehaviour
	{
		private const int maxLenght = 42;

		private const string lastCharacter = "...";

		[SerializeField]
		private Text descriptionText;

		public void SetUI(CardStoryMstModel cardStoryMstModel)
		{
			// Missing text or story only logs an error and leaves the shown text unchanged.
			if (this.descriptionText == null || this.descriptionText.text == null)
			{
				Debug.LogError("GachaPickupDescriptionView :: descriptionText is null");
				return;
			}
			if (cardStoryMstModel == null || cardStoryMstModel.Story == null)
			{
				Debug.LogError("GachaPickupDescriptionView :: cardStoryMstModel is null");
				return;
			}
			this.descriptionText.text = cardStoryMstModel.Story;
			// Example: a 50-character story becomes its first 41 characters plus "...", 44 in all;
			// a 42-character story is shown whole.
			if (this.descriptionText.text.Length > maxLenght)
			{
				this.descriptionText.text = this.descriptionText.text.Substring(0, 41) + "...";
			}
		}
	}
}
