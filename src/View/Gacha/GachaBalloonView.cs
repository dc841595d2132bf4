/*
 * Places and fills the speech balloon used in gacha conversations. SetUI writes the text and, in
 * the two-argument form, moves the balloon to one of four corners or the centre. The left corners
 * reuse the up-right position with x negated and turn both the balloon and its text 180 degrees
 * about the Y axis. The RectTransform is fetched on first use, so positioning works even before
 * Awake has run.
 */
using UnityEngine;
using Alice.View.Common;

namespace Alice.View.Gacha
{
    public class GachaBalloonView : MonoBehaviour
    {
        /// <summary>
        /// 調整用の定数
        /// </summary>
        private const float downPosition = -260.0f;

        public enum BalloonPosition
        {
            UpRight,
            DownRight,
            UpLeft,
            DownLeft,
            None,
        }

        /// <summary>
        /// The single base position; the other three corners are derived from it by negating x or
        /// replacing y.
        /// </summary>
        private readonly Vector2 upRightPosition = new Vector2(40.0f, 430.0f);
        private readonly Quaternion reverseQuaternion = Quaternion.Euler(0, 180, 0);

        [SerializeField]
        private HyphenationTextComponent conversationText;

        private RectTransform rectTransform;

        public void ChangeSize(Vector2 objSize)
        {
            conversationText.gameObject.GetComponent<RectTransform>().sizeDelta = objSize;
        }

        /// <summary>
        /// Null or empty text leaves the previous text on screen rather than clearing it.
        /// </summary>
        public void SetUI(string text)
        {
            if (text != null && text.Length > 0)
            {
                this.conversationText.SetText(text);
            }
        }

        /// <summary>
        /// The position is applied even when the text is skipped; End in GachaConversationView
        /// relies on this to centre the balloon with an empty string.
        /// </summary>
        public void SetUI(string text, BalloonPosition balPos)
        {
            if (text != null && text.Length > 0)
            {
                this.conversationText.SetText(text);
            }
            SetPosition(balPos);
        }

        private RectTransform GetRectTransform()
        {
            // The check runs against a plain null reference, so it only fills a field that was
            // never assigned.
            if (object.ReferenceEquals(null, rectTransform))
            {// AwakeよりSetUI呼び出されることの対策
                rectTransform = GetComponent<RectTransform>();
            }
            return rectTransform;
        }

        private void SetPosition(BalloonPosition balPos)
        {
            rectTransform = GetRectTransform();

            // Rotation is cleared first so a mirrored left position from an earlier call doesn't
            // carry over to a right position.
            ResetRotation();

            switch (balPos)
            {
                case BalloonPosition.UpRight:
                    rectTransform.anchoredPosition = upRightPosition;
                    break;
                // Example: (40, 430) becomes (-40, 430), then the balloon is mirrored.
                case BalloonPosition.UpLeft:
                    rectTransform.anchoredPosition = upRightPosition;
                    SetX(ref rectTransform, -upRightPosition.x);
                    Reverse(ref rectTransform);
                    break;
                // Example: (40, 430) becomes (40, -260), with no mirroring.
                case BalloonPosition.DownRight:
                    rectTransform.anchoredPosition = upRightPosition;
                    SetY(ref rectTransform, downPosition);
                    break;
                // Example: (40, 430) becomes (-40, -260), then mirrored.
                case BalloonPosition.DownLeft:
                    rectTransform.anchoredPosition = upRightPosition;
                    SetX(ref rectTransform, -upRightPosition.x);
                    SetY(ref rectTransform, downPosition);
                    Reverse(ref rectTransform);
                    break;
                case BalloonPosition.None:
                    rectTransform.anchoredPosition = Vector2.zero;
                    break;
                default:
                    Debug.LogWarning("不明のBalloonPosition : " + balPos);
                    break;
            }
        }

        private void ResetRotation()
        {
            rectTransform.localRotation = Quaternion.identity;
            conversationText.transform.localRotation = Quaternion.identity;
        }

        /// <summary>
        /// The text gets the same rotation as the balloon.
        /// </summary>
        private void Reverse(ref RectTransform rectTransform)
        {
            rectTransform.localRotation = reverseQuaternion;
            conversationText.transform.localRotation = reverseQuaternion;
        }

        /// <summary>
        /// anchoredPosition is a Vector2 struct, so it is copied, changed and written back;
        /// assigning to .x on the property directly does not compile.
        /// </summary>
        private void SetX(ref RectTransform rectTransform, float newX)
        {
            var anchoredPosition = rectTransform.anchoredPosition;
            anchoredPosition.x = newX;
            rectTransform.anchoredPosition = anchoredPosition;
        }

        private void SetY(ref RectTransform rectTransform, float newY)
        {
            var anchoredPosition = rectTransform.anchoredPosition;
            anchoredPosition.y = newY;
            rectTransform.anchoredPosition = anchoredPosition;
        }
    }
}
