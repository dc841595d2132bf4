/*
 * Popup for entering a friend pass that can show an error message. Show reads the message from its
 * InitData, sets the label and then shows itself through the base PopupView. SetErrorMessage stays
 * public, so the label can be changed while the popup is open.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Friend
{
    public class FriendPassInputPopupParts : PopupView
    {
        public class InitData
        {
            public string errorMessage;

            public InitData(string errorMessage = "")
            {
                this.errorMessage = errorMessage;
            }
        }

        [SerializeField]
        private Text errorMessage = default;

        private InitData initData;

        public override void Show<T>(Transform container, T data, System.Action action = null)
        {
            // Null data returns early, and the popup is not shown.
            if (data == null)
            {
                return;
            }
            initData = data as InitData;
            SetErrorMessage(initData.errorMessage);
            base.Show(container, action);
        }

        public void SetErrorMessage(string errorMessage)
        {
            // A null or empty message hides the label; any other text shows it.
            this.errorMessage.gameObject.SetActive(!string.IsNullOrEmpty(errorMessage));
            this.errorMessage.text = errorMessage;
        }
    }
}
