/*
 * Shows a number using sprite digits. Awake collects the font sprites from FontContainer, and
 * Notify passes them with this object's images and the values to setUITexTData.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
    public class UITextView : AbstractUITextView
    {
        private Image[] imageNumber = default;
        public GameObject FontContainer;

        void Awake()
        {
            dataNumberImageFont = FontContainer.GetComponentsInChildren<Image>();
            // If FontContainer is a child of this object, hiding it first keeps its images out of
            // imageNumber, because GetComponentsInChildren skips inactive objects by default.
            FontContainer.SetActive(false);
            imageNumber = GetComponentsInChildren<Image>();
        }

        public void Notify(int value, int maxValue)
        {
            setUITexTData(imageNumber, this.dataNumberImageFont, value, maxValue);
        }
    }
}
