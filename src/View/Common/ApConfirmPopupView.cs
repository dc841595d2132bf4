/*
 * Shows the AP confirmation popup with one of two cleaning buttons. When cleaning can be played
 * the on button appears; otherwise the off button appears and the cleaning button view gets the
 * remaining seconds. InitData carries those two values in.
 */
using System;
using UnityEngine;
using Alice.View.MyPage;

namespace Alice.View.Common
{
    public class ApConfirmPopupView : PopupView
    {
        [SerializeField] private GameObject cleanOnButton;
        [SerializeField] private GameObject cleanOffButton;
        [SerializeField] private CleaningButtonView cleaningButtonView;
        
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Any other data type is ignored entirely, so the popup is not shown at all.
            if (data is InitData)
            {
                var showData = data as InitData;
                cleanOnButton.SetActive(showData.canPlayCleaning);
                cleanOffButton.SetActive(!showData.canPlayCleaning);
                if (!showData.canPlayCleaning)
                {
                    // Only the unavailable case needs the countdown, since the off button is the
                    // one visible then.
                    cleaningButtonView.SetCleaningTime(showData.remainingSecond, 0);
                }
                base.Show(container, data, action);
            }
        }

        public class InitData
        {
            public bool canPlayCleaning;
            public int remainingSecond;

            public InitData(bool canPlayCleaning, int remainingSecond)
            {
                this.canPlayCleaning = canPlayCleaning;
                this.remainingSecond = remainingSecond;
            }
        }
    }
}
