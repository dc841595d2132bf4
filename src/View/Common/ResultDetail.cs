/*
 * Result panel exposing text fields and an end button. SetHeight sizes both frames to the same
 * width and switches between a normal and a taller rank-up height, showing the rank-up object only
 * for the taller one.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Clean;

namespace Alice.View.Common
{
    public class ResultDetail : MonoBehaviour
    {
        [SerializeField]
        public Transform frameLeft;
        [SerializeField]
        public Transform frameRight;
        [SerializeField]
        public GameObject rankup;

        [SerializeField]
        public ResultEndButton endButton;

        public Text apBefore;
        public Text apAfter;
        public Text apAdd;
        public Text rankBefore;
        public Text rankAfter;
        public Text expResult;
        public Text killResult;

        private float heightChange;
        /// <summary>
        /// Width shared by both frames on every SetHeight call.
        /// </summary>
        private float widthBase = 374f;

        /// <summary>
        /// The enum values are cast to float and used directly as frame heights.
        /// </summary>
        public enum FrameHeight
        {
            Normal = 360,
            Rankup = 420
        }

        public void SetHeight(bool rankupCheck)
        {
            // Each frame must carry a RectTransform. Otherwise the as-cast yields null and the
            // sizeDelta assignment throws.
            RectTransform leftFrameRect = frameLeft.GetComponent(typeof(RectTransform)) as RectTransform;
            RectTransform rightFrameRect = frameRight.GetComponent(typeof(RectTransform)) as RectTransform;

            // True gives 374x420 with the rank-up object shown. False gives 374x360 with it
            // hidden.
            if(rankupCheck)
            {
                rankup.SetActive(true);
                heightChange = (float)FrameHeight.Rankup;
            }
            else
            {
                rankup.SetActive(false);
                heightChange = (float)FrameHeight.Normal;
            }

            // Both frames get the same sizeDelta, which equals their size when their anchors don't
            // stretch.
            leftFrameRect.sizeDelta = new Vector2(widthBase, heightChange);
            rightFrameRect.sizeDelta = new Vector2(widthBase, heightChange);
        }
    }
}
