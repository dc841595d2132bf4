/*
 * Drives the name-initial filter row of the refine popup, with an enable and a disable object for
 * each of eight initials from A to Ya. The eight enable handlers map to types 1 through 8 in row
 * order, and the disable handler maps to 0. Each handler writes its type to the popup's
 * ConsonantType and then toggles the pairs so that only the chosen initial shows its disable
 * object. The popup calls SetButtonStatus directly to restore or clear the row.
 */
using UnityEngine;

namespace Alice.View.Card.RefinePopup
{
    /// <summary>
    /// 絞り込み名前
    /// </summary>
    public class CardRefineConsonantParts : MonoBehaviour
    {
        /// <summary>
        /// A 押下不可
        /// </summary>
        [SerializeField]
        private GameObject memberNameADisableButton;

        /// <summary>
        /// A 押下可能
        /// </summary>
        [SerializeField]
        private GameObject memberNameAEnableButton;

        /// <summary>
        /// 	KA	 押下不可
        /// </summary>
        [SerializeField]
        private GameObject memberNameKaDisableButton;

        /// <summary>
        /// 	KA	押下可能
        /// </summary>
        [SerializeField]
        private GameObject memberNameKaEnableButton;

        /// <summary>
        /// 	SA	 押下不可
        /// </summary>
        [SerializeField]
        private GameObject memberNameSaDisableButton;

        /// <summary>
        /// 	SA	押下可能
        /// </summary>
        [SerializeField]
        private GameObject memberNameSaEnableButton;

        /// <summary>
        /// TA 押下不可
        /// </summary>
        [SerializeField]
        private GameObject memberNameTaDisableButton;

        /// <summary>
        /// TA 押下可能
        /// </summary>
        [SerializeField]
        private GameObject memberNameTaEnableButton;

        /// <summary>
        /// NA 押下不可
        /// </summary>
        [SerializeField]
        private GameObject memberNameNaDisableButton;

        /// <summary>
        /// NA 押下可能
        /// </summary>
        [SerializeField]
        private GameObject memberNameNaEnableButton;

        /// <summary>
        /// HA 押下不可
        /// </summary>
        [SerializeField]
        private GameObject memberNameHaDisableButton;

        /// <summary>
        /// HA 押下可能
        /// </summary>
        [SerializeField]
        private GameObject memberNameHaEnableButton;

        /// <summary>
        /// MA 押下不可
        /// </summary>
        [SerializeField]
        private GameObject memberNameMaDisableButton;

        /// <summary>
        /// MA 押下可能
        /// </summary>
        [SerializeField]
        private GameObject memberNameMaEnableButton;

        /// <summary>
        /// Ya 押下不可
        /// </summary>
        [SerializeField]
        private GameObject memberNameYaDisableButton;

        /// <summary>
        /// Ya 押下可能
        /// </summary>
        [SerializeField]
        private GameObject memberNameYaEnableButton;

        /// <summary>
        /// Reset
        /// </summary>
        void Reset()
        {
            // Editor-time Reset puts all eight pairs on their enable object, the same state
            // SetButtonStatus(0) produces.
            this.memberNameADisableButton.SetActive(false);
            this.memberNameAEnableButton.SetActive(true);
            this.memberNameKaDisableButton.SetActive(false);
            this.memberNameKaEnableButton.SetActive(true);
            this.memberNameSaDisableButton.SetActive(false);
            this.memberNameSaEnableButton.SetActive(true);
            this.memberNameTaDisableButton.SetActive(false);
            this.memberNameTaEnableButton.SetActive(true);
            this.memberNameNaDisableButton.SetActive(false);
            this.memberNameNaEnableButton.SetActive(true);
            this.memberNameHaDisableButton.SetActive(false);
            this.memberNameHaEnableButton.SetActive(true);
            this.memberNameMaDisableButton.SetActive(false);
            this.memberNameMaEnableButton.SetActive(true);
            this.memberNameYaDisableButton.SetActive(false);
            this.memberNameYaEnableButton.SetActive(true);

        }

        /// <summary>
        /// ボタンステータスセット
        /// </summary>
        /// <param name="memberNameType"></param>
        public void SetButtonStatus(int memberNameType)
        {
            // Pair n is selected exactly when the type equals n, with A as 1 and Ya as 8. For 4,
            // only Ta shows its disable object and the other seven show enable objects.
            this.memberNameADisableButton.SetActive(memberNameType == 1);
            this.memberNameAEnableButton.SetActive(memberNameType != 1);
            this.memberNameKaDisableButton.SetActive(memberNameType == 2);
            this.memberNameKaEnableButton.SetActive(memberNameType != 2);
            this.memberNameSaDisableButton.SetActive(memberNameType == 3);
            this.memberNameSaEnableButton.SetActive(memberNameType != 3);
            this.memberNameTaDisableButton.SetActive(memberNameType == 4);
            this.memberNameTaEnableButton.SetActive(memberNameType != 4);
            this.memberNameNaDisableButton.SetActive(memberNameType == 5);
            this.memberNameNaEnableButton.SetActive(memberNameType != 5);
            this.memberNameHaDisableButton.SetActive(memberNameType == 6);
            this.memberNameHaEnableButton.SetActive(memberNameType != 6);
            this.memberNameMaDisableButton.SetActive(memberNameType == 7);
            this.memberNameMaEnableButton.SetActive(memberNameType != 7);
            // Ya is the last pair, so values above 8, like those below 1, leave every pair on its
            // enable object.
            this.memberNameYaDisableButton.SetActive(memberNameType == 8);
            this.memberNameYaEnableButton.SetActive(memberNameType != 8);


        }

        /// <summary>
        /// A 絞り込みボタン
        /// </summary>
        public void OnAEnableButton()
        {
            // A is type 1. The numbers in these handlers must stay in step with the comparisons in
            // SetButtonStatus, or a press would highlight the wrong pair.
            OnSetButton(1);
        }

        /// <summary>
        /// KA 絞り込みボタン
        /// </summary>
        public void OnKaEnableButton()
        {
            OnSetButton(2);
        }

        /// <summary>
        /// SA 絞り込みボタン
        /// </summary>
        public void OnSaEnableButton()
        {
            OnSetButton(3);
        }

        /// <summary>
        /// TA 絞り込みボタン
        /// </summary>
        public void OnTaEnableButton()
        {
            // Ta is 4; each handler passes its position in the row.
            OnSetButton(4);
        }

        /// <summary>
        /// NA 絞り込みボタン
        /// </summary>
        public void OnNaEnableButton()
        {
            OnSetButton(5);
        }

        /// <summary>
        /// HA 絞り込みボタン
        /// </summary>
        public void OnHaEnableButton()
        {
            OnSetButton(6);
        }

        /// <summary>
        /// MA 絞り込みボタン
        /// </summary>
        public void OnMaEnableButton()
        {
            OnSetButton(7);
        }

        /// <summary>
        /// YA 絞り込みボタン
        /// </summary>
        public void OnYaEnableButton()
        {
            // Ya is 8, the highest type this row produces.
            OnSetButton(8);
        }

        /// <summary>
        /// 名前 押下不可ボタン
        /// </summary>
        public void OnDisableButton()
        {
            // Zero selects no initial, clearing this row's filter in the popup.
            OnSetButton(0);
        }

        /// <summary>
        /// "絞り込み"押下時処理
        /// </summary>
        /// <param name="memberNameType"></param>
        void OnSetButton(int memberNameType)
        {
            // Looks on this object and its ancestors for the popup; if none is found the next line
            // throws.
            CardRefinePopupParts cardRefinePopupParts = this.GetComponentInParent<CardRefinePopupParts>();
            // The value is stored on the popup first, so it survives when the popup later
            // re-applies all rows from its properties.
            cardRefinePopupParts.ConsonantType = memberNameType;
            // The local pairs are then redrawn from the same value, keeping the display and the
            // stored state equal.
            SetButtonStatus(memberNameType);
        }
    }
}
