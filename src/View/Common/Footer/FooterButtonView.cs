/*
 * Holds a footer tab's foreground and background button, image and icon, letting the footer show
 * or hide the foreground (selected) button and reset both layers to a plain, interactive or
 * non-interactive state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common.Footer
{
	public class FooterButtonView : MonoBehaviour
	{
		[SerializeField] private Button foregroundFooterButton;

		[SerializeField] private Image foregroundFooterImage;

		[SerializeField] private Image foregroundFooterIcon;

		[SerializeField] private Button backgroundFooterButton;

		[SerializeField] private Image backgroundFooterImage;

		[SerializeField] private Image backgroundFooterIcon;

		private RectTransform foregroundFooterRectTransform;

		private RectTransform backgroundFooterRectTransform;

		/// <summary>
		/// Looked up once and cached, so repeated SetState calls do not repeat GetComponent.
		/// </summary>
		private RectTransform ForegroundFooterRectTransform
		{
			get
			{
				if (foregroundFooterRectTransform == null)
				{
					foregroundFooterRectTransform = foregroundFooterButton.GetComponent<RectTransform>();
				}

				return foregroundFooterRectTransform;
			}
		}

		private RectTransform BackgroundFooterRectTransform
		{
			get
			{
				if (backgroundFooterRectTransform == null)
				{
					backgroundFooterRectTransform = backgroundFooterButton.GetComponent<RectTransform>();
				}

				return backgroundFooterRectTransform;
			}
		}

		public void SetForegroundState(bool state)
		{
			foregroundFooterButton.gameObject.SetActive(state);
		}

		public void SetState(bool state)
		{
			// Turning raycastTarget off on both images stops the tab from receiving taps while
			// state is false.
			foregroundFooterImage.raycastTarget = backgroundFooterImage.raycastTarget = state;
			foregroundFooterIcon.color = foregroundFooterImage.color = Color.white;
			backgroundFooterIcon.color = backgroundFooterImage.color = Color.white;
			// Zero offsets make each rect fill its anchors exactly, undoing any resizing or
			// shifting left from earlier animation.
			BackgroundFooterRectTransform.offsetMax = Vector2.zero;
			BackgroundFooterRectTransform.offsetMin = Vector2.zero;
			ForegroundFooterRectTransform.offsetMax = Vector2.zero;
			ForegroundFooterRectTransform.offsetMin = Vector2.zero;
		}
	}
}
