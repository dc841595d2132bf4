/*
 * Base for views that draw a number as a row of digit images, with one Image per digit slot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core;
using RenvaNix.Core.Common;

namespace Alice.View.Common
{
    public abstract class AbstractUITextView : MonoBehaviour
    {
        protected Image[] dataNumberImageFont;
        private const int defaultMaxValue = Int32.MaxValue;

        protected AbstractUITextView() : base() { }

        /// <summary>
        /// The value is clamped to 0..maxValue, then digits are written from the last slot to the
        /// first. Example: 42 in 3 slots gives 0,4,2. 1234 in 3 slots gives 2,3,4, because higher
        /// digits are dropped. sampleImage must hold at least ten entries, indexed by digit.
        /// </summary>
        protected void setUITexTData(Image[] dataToNotify,Image[] sampleImage, int value, int maxValue=defaultMaxValue)
        {
            int clampedvalue = Mathf.Clamp(value, 0, maxValue);

            for (int i = dataToNotify.Length-1; i >= 0; i--)
            {
                int digit = (clampedvalue % 10);
                dataToNotify[i].sprite = sampleImage[Mathf.Clamp(digit, 0, 9)].sprite;
                clampedvalue = clampedvalue / 10;
            }
        }
    }
}
