/*
 * Runs the gacha top page: it holds the banner scroll view and handles the press effect on a
 * banner. PrepareTransitionTopPickup dims the page, shows a copy of the pressed banner's image at
 * the banner's position, and hides the banner's own child object while remembering it. Reset
 * undoes this by hiding the dim and the copy and showing the remembered child again. Disabling the
 * page also hides the copy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャトップビュー
    /// </summary>
    public class GachaTopView : MonoBehaviour
    {
        [SerializeField]
        private GachaTopBannerScrollView gachaTopBannerScrollView;

        [SerializeField]
        private GameObject blackFade;

        [SerializeField]
        private GameObject pushedBanner;

        [SerializeField]
        private Image pushedBannerImage;

        [SerializeField]
        private GameObject topPageContent;

        [SerializeField]
        private GameObject pushedBannerContent;

        private GameObject selectedBannerChildObject;

        public GachaTopBannerScrollView GachaTopBannerScrollView
        {
            get
            {
                return gachaTopBannerScrollView;
            }
        }

        private void Awake()
        {
            // Falls back to a child search only when the field was never assigned.
            if (object.ReferenceEquals(null, gachaTopBannerScrollView))
            {
                gachaTopBannerScrollView = GetComponentInChildren<GachaTopBannerScrollView>();
            }

            // Turning the scroll view off and back on makes Unity run its OnDisable and OnEnable,
            // and those of its active children, once during Awake.
            gachaTopBannerScrollView.gameObject.SetActive(false);
            gachaTopBannerScrollView.gameObject.SetActive(true);
        }

        private void OnDisable()
        {
            // OnDisable can run while the object is being torn down, so an unassigned or destroyed
            // reference is skipped.
            if (pushedBanner == null)
            {
                return;
            }
            pushedBanner.SetActive(false);
        }

        public void Reset()
        {
            blackFade.SetActive(false);
            pushedBanner.SetActive(false);

            // Nothing is restored if no banner has been pressed yet; the reference is kept, so a
            // second Reset shows the same object again.
            if(!object.ReferenceEquals(null, selectedBannerChildObject))
            {
                selectedBannerChildObject.SetActive(true);
            }
        }

        /// <summary>
        /// The top content and the pressed-banner content are always switched together.
        /// </summary>
        public void EnableContent(bool enable)
        {
            topPageContent.SetActive(enable);
            pushedBannerContent.SetActive(enable);
        }

        public void PrepareTransitionTopPickup(GachaBannerView gachaBannerView)
        {
            // A null banner skips the whole effect, so the dim and the copy stay as they were.
            if (gachaBannerView == null)
            {
                return;
            }

            blackFade.gameObject.SetActive(true);
            // Copies the world position, so the copy sits over the real banner whatever their
            // parents are.
            pushedBanner.transform.position = gachaBannerView.transform.position;
            pushedBannerImage.sprite = gachaBannerView.BannerImageSprite;
            pushedBanner.gameObject.SetActive(true);

            // Stored before hiding so Reset can show the same object again, even after a different
            // banner has been set up.
            selectedBannerChildObject = gachaBannerView.ChildObject;
            gachaBannerView.ChildObject.SetActive(false);
        }
    }
}
