/*
 * Tracks an open flag and swaps two images to match it. Setup sets the starting state, Switch
 * flips it, and SetOpen applies it. While open, the off image shows; while closed, the on image
 * shows.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Bbs.ReplyList
{
    [RequireComponent(typeof(Image))]
    public class BbsReplyListPullButton : MonoBehaviour
    {
        [SerializeField] private GameObject onButtonImage;

        [SerializeField] private GameObject offButtonImage;

        public bool IsOpen { get; private set; }

        public void Setup(bool isOpen)
        {
            IsOpen = isOpen;
            SetOpen(isOpen, false);
        }

        public void Switch(bool isAnimate)
        {
            SetOpen(!IsOpen, isAnimate);
        }

        public void SetOpen(bool isOpen, bool isAnimate)
        {
            IsOpen = isOpen;

            // The mapping is inverted from the image names: open shows offButtonImage and closed
            // shows onButtonImage.
            if (IsOpen)
            {
                onButtonImage.SetActive(false);
                offButtonImage.SetActive(true);
            }
            else
            {
                onButtonImage.SetActive(true);
                offButtonImage.SetActive(false);
            }
        }
    }
}
