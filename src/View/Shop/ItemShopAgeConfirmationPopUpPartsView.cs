/*
 * Displays a birthday for confirmation and primes the OK button with it. Show requires an
 * InitialData payload. Its birthday and minor flag go to BirthdayConfirmOkButton, and the
 * birthday's parts go into three texts before the popup opens.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.View.Shop
{
    public class ItemShopAgeConfirmationPopUpPartsView : PopupView
    {
        [SerializeField]
        private Text yearText = null;
        [SerializeField]
        private Text monthText = null;
        [SerializeField]
        private Text dayText = null;
        [SerializeField]
        private BirthdayConfirmOkButton birthdayConfirmOkButton = null;

        /// <summary>
        /// The payload Show expects: the birthday to confirm and whether the user counts as a
        /// minor.
        /// </summary>
        public class InitialData
        {
            public DateTime birthday;
            public bool isMinor;
            public InitialData(DateTime birthday, bool isMinor)
            {
                this.birthday = birthday;
                this.isMinor = isMinor;
            }
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            InitialData initialData = data as InitialData;
            // A missing or wrongly typed payload returns without opening the popup.
            if (initialData == null) return;

            // The button is primed before the popup opens, so OK always carries the birthday that
            // is displayed.
            birthdayConfirmOkButton.SetData(initialData.birthday, initialData.isMinor);
            SetBirthday(initialData.birthday);

            base.Show(container, action);
        }

        private void SetBirthday(DateTime birthday)
        {
            // Numbers are written unpadded: the month 3 shows as "3", not "03".
            yearText.text = birthday.Year.ToString();
            monthText.text = birthday.Month.ToString();
            dayText.text = birthday.Day.ToString();
        }
    }
}
