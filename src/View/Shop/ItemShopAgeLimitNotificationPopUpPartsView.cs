/*
 * Shows the user's registered age group. Show requires an InitialData payload holding the group's
 * integer value. SetAgeGroup matches that value against the AgeGroup enum and writes the matching
 * label, with rich-text colour, before the popup opens.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Alice.View.Common;

namespace Alice.View.Shop
{
    public class ItemShopAgeLimitNotificationPopUpPartsView : PopupView
    {
        [SerializeField]
        private Text ageRangeText = null;

        public class InitialData
        {
            public int ageGroup;
            public InitialData(int ageGroup)
            {
                this.ageGroup = ageGroup;
            }
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            InitialData initialData = data as InitialData;
            // A missing or wrongly typed payload returns without opening the popup.
            if (initialData == null) return;
            // The label is set before opening, so the popup never appears with old text.
            SetAgeGroup(initialData.ageGroup);
            base.Show(container, action);

        }

        private void SetAgeGroup(int ageGroup){
            // The integer is compared with the AgeGroup values cast to int. A value matching none
            // of the cases leaves the text unchanged.
            switch (ageGroup)
            {
                case (int)AgeGroup.UNKNOWN:
                    //不明
                    this.ageRangeText.text = "未登錄年齡";
                    break;
                case (int)AgeGroup.UNDER_15:
                    //15歳未満
                    this.ageRangeText.text = "您登錄為\n<color=#b42f00>【未滿16歲】</color>。";
                    break;
                case (int)AgeGroup.BETWEEN_15_AND_19:
                    // 15歳以上〜19歳以下
                    this.ageRangeText.text = "您登錄為\n<color=#b42f00>【16歲以上〜未滿20歲】</color>。";
                    break;
                case (int)AgeGroup.OVER_20:
                    // 20歳以上
                    this.ageRangeText.text = "您登錄為\n<color=#b42f00>【20歲以上】</color>。";
                    break;
            }
        }
    }
}
