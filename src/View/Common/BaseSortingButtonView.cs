/*
 * Toggles a sort button between sorted and unsorted visuals and can lock it. It starts unsorted at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.Config;

namespace Alice.View.Common
{
    public class BaseSortingButtonView : MonoBehaviour
    {
        [SerializeField]
        private GameObject sortedView;
        [SerializeField]
        private GameObject unsortedView;
        [SerializeField]
        private Button viewButton;
        [SerializeField]
        private Image viewButtonImage;

        private bool state;

        private void Start()
        {
            SetState(false);
        }

        /// <summary>
        /// Exactly one of the two view objects is active after this call.
        /// </summary>
        public void SetState(bool sorted)
        {
            state = sorted;
            sortedView.SetActive(state);
            unsortedView.SetActive(!state);
        }

        /// <summary>
        /// Button.enabled and interactable are set together, and the image gets the matching
        /// colour. Disabling also forces the unsorted view.
        /// </summary>
        public void EnableSort(bool enable)
        {
            viewButton.enabled = viewButton.interactable = enable;
            viewButtonImage.color = enable ? ViewDefine.buttonEnableColor : ViewDefine.buttonDisableColor;

            if(enable == false) SetState(false);
        }
    }
}
