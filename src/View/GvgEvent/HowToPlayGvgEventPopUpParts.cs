/*
 * Popup for the guild battle how-to-play pages. Show needs an InitialData that carries the number
 * of images. It displays the popup, starts auto-scrolling and then sets up the snap selector with
 * that page count.
 */
using System;

using Alice.View.Common;

using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルド対抗戦で遊び方のポップアップを表示するView
    /// </summary>
    public class HowToPlayGvgEventPopUpParts : PopupView
    {
        #region private member
        
        [SerializeField] private ScrollSnapSelector howToPlayScrollSnapSelector;
        #endregion

        #region public method

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data, or data of any other type, makes the cast return null, and the popup is
            // not shown.
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }

            DoShow(container, action);
            howToPlayScrollSnapSelector.StartAutoScroll();
            howToPlayScrollSnapSelector.InitScrollSnapSelector(initialData.imageNum, 1, 0, 0);
        }
        #endregion
        
        #region public class
        public class InitialData
        {
            public int imageNum;

            public InitialData(int imageNum)
            {
                this.imageNum = imageNum;
            }
        }

        #endregion
        
    }
}
