/*
 * Popup that displays the friend pass number carried in its InitData. The number is zero-padded to
 * at least five digits, and the popup then shows itself through DoShow.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Friend
{
    public class FriendPassGeneratePopupParts : PopupView
    {
        public class InitData
        {
            public int FriendPassNumber;

            public InitData(int FriendPassNumber)
            {
                this.FriendPassNumber = FriendPassNumber;
            }
        }

        [SerializeField]
        private Text friendPassValueText = default;

        private InitData initData;

        public override void Show<T>(Transform container, T data, System.Action action = null)
        {

            // Null data returns without showing the popup.
            if (data == null)
            {
                return;
            }
            initData = data as InitData;
            // D5 pads short values, so 42 becomes "00042"; values with six or more digits print in
            // full.
            friendPassValueText.text = initData.FriendPassNumber.ToString("D5");

            DoShow(container, action);
        }
    }
}
