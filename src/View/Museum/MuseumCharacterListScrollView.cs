using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Museum
{
	public class MuseumCharacterListScrollView : MonoBehaviour
	{
		[SerializeField]
		private MuseumCharaterButton[] museumCharaterButton;

		private float museumCharaterButtonWidth;

		private float contentPositionX;

		private void Start()
		{
			// The scroll step is taken once from the first button's sizeDelta.x, so the array must
			// hold at least one button by Start. The content's x at Start is where the row begins.
			museumCharaterButtonWidth = museumCharaterButton[0].GetComponent<RectTransform>().sizeDelta.x;
			contentPositionX = GetComponent<ScrollRect>().content.localPosition.x;
		}

		public void Initialize(int selectedCharacterUniqueId)
		{
			foreach (var button in museumCharaterButton)
			{
				// Every button is updated, and only the matching one also moves the scroll
				// position.
				var result = button.ActivateIconLightRoll(selectedCharacterUniqueId);

				if (result)
				{
					// The sibling index is used as the button's position in the row.
					SetFocusCharaIcon(button.gameObject.transform.GetSiblingIndex());
				}
			}
		}

		public void SetUI(int selectedCharacterUniqueId)
		{
			foreach (var button in museumCharaterButton)
			{
				button.ActivateIconLightRoll(selectedCharacterUniqueId);
			}
		}

		public void SetAllIconLightRollActive(bool isActive)
		{
			foreach (var button in museumCharaterButton)
			{
				button.SetIconLightRollActive(isActive);
			}
		}

		private void SetFocusCharaIcon(int siblingIndex)
		{
			var pos = GetComponent<ScrollRect>().content.localPosition;
			// Moves the content left by step times index from where the row begins. With a step
			// of 100 and index 3, x is 300 below its x at Start, however often it is called.
			GetComponent<ScrollRect>().content.localPosition =
				new Vector3(contentPositionX - museumCharaterButtonWidth * siblingIndex, pos.y, pos.z);
		}
	}
}
