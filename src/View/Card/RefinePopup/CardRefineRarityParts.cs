/*
 * Drives the rarity filter row with five pairs of enable and disable objects. Button ① maps to
 * type 2 and each following button adds one, up to ⑤ as 6, while the disable handler passes 0. The
 * type goes to the popup's CardRarityType and then into SetButtonStatus, which the popup also
 * calls on open and on reset.
 */
using UnityEngine;

namespace Alice.View.Card.RefinePopup
{
    /// <summary>
    /// レアリティ絞り込み
    /// </summary>
    public class CardRefineRarityParts : MonoBehaviour
    {

        /// <summary>
        /// ①押下不可
        /// </summary>
        [SerializeField]
        private GameObject rarity1DisableButton;

        /// <summary>
        /// ①押下可能
        /// </summary>
        [SerializeField]
        private GameObject rarity1EnableButton;

        /// <summary>
        /// ②押下不可
        /// </summary>
        [SerializeField]
        private GameObject rarity2DisableButton;

        /// <summary>
        /// ②押下可能
        /// </summary>
        [SerializeField]
        private GameObject rarity2EnableButton;

        /// <summary>
        /// ③押下不可
        /// </summary>
        [SerializeField]
        private GameObject rarity3DisableButton;

        /// <summary>
        /// ③押下可能
        /// </summary>
        [SerializeField]
        private GameObject rarity3EnableButton;

        /// <summary>
        /// ④押下不可
        /// </summary>
        [SerializeField]
        private GameObject rarity4DisableButton;

        /// <summary>
        /// ④押下可能
        /// </summary>
        [SerializeField]
        private GameObject rarity4EnableButton;

        /// <summary>
        /// ⑤押下不可
        /// </summary>
        [SerializeField]
        private GameObject rarity5DisableButton;

        /// <summary>
        /// ⑤押下可能
        /// </summary>
        [SerializeField]
        private GameObject rarity5EnableButton;

        /// <summary>
        /// Reset
        /// </summary>
        void Reset()
        {
            // Editor-time Reset puts all five pairs on their enable object, the same state that
            // types 0 and 1 produce.
            this.rarity1DisableButton.SetActive(false);
            this.rarity1EnableButton.SetActive(true);
            this.rarity2DisableButton.SetActive(false);
            this.rarity2EnableButton.SetActive(true);
            this.rarity3DisableButton.SetActive(false);
            this.rarity3EnableButton.SetActive(true);
            this.rarity4DisableButton.SetActive(false);
            this.rarity4EnableButton.SetActive(true);
            this.rarity5DisableButton.SetActive(false);
            this.rarity5EnableButton.SetActive(true);

        }

        /// <summary>
        /// ボタンステータスセット
        /// </summary>
        /// <param name="cardRarityType"></param>
        public void SetButtonStatus(int cardRarityType)
        {
            // Each pair n is selected when the type is n plus 1, so type 4 turns on only the ③
            // disable object. Type 1 matches no pair, like 0, and shows every enable object.
            this.rarity1DisableButton.SetActive(cardRarityType == 2);
            this.rarity1EnableButton.SetActive(cardRarityType != 2);
            this.rarity2DisableButton.SetActive(cardRarityType == 3);
            this.rarity2EnableButton.SetActive(cardRarityType != 3);
            this.rarity3DisableButton.SetActive(cardRarityType == 4);
            this.rarity3EnableButton.SetActive(cardRarityType != 4);
            this.rarity4DisableButton.SetActive(cardRarityType == 5);
            this.rarity4EnableButton.SetActive(cardRarityType != 5);
            this.rarity5DisableButton.SetActive(cardRarityType == 6);
            this.rarity5EnableButton.SetActive(cardRarityType != 6);
        }

        /// <summary>
        /// ①"絞り込み"ボタン
        /// </summary>
        public void OnOneEnableButton()
        {
            // ① sends 2, not 1; SetButtonStatus uses the same offset.
            OnSetButton(2);
        }

        /// <summary>
        /// ②"絞り込み"ボタン
        /// </summary>
        public void OnTwoEnableButton()
        {
            OnSetButton(3);
        }

        /// <summary>
        /// ③"絞り込み"ボタン
        /// </summary>
        public void OnThreeEnableButton()
        {
            // ③ sends 4, so rarity3's pair is the one selected.
            OnSetButton(4);
        }

        /// <summary>
        /// 押下不可ボタン
        /// </summary>
        public void OnDisableButton()
        {
            // 0 clears the rarity filter.
            OnSetButton(0);
        }

        /// <summary>
        /// ④"絞り込み"ボタン
        /// </summary>
        public void OnFourEnableButton()
        {
            OnSetButton(5);
        }

        /// <summary>
        /// ⑤"絞り込み"ボタン
        /// </summary>
        public void OnFiveEnableButton()
        {
            // ⑤ sends 6, the highest type this row produces.
            OnSetButton(6);
        }

        /// <summary>
        /// "絞り込み"押下時処理
        /// </summary>
        /// <param name="cardRarityType"></param>
        void OnSetButton(int cardRarityType)
        {
            // Looks up the popup on this object or an ancestor; the next line needs it to exist.
            CardRefinePopupParts cardRefinePopupParts =  this.GetComponentInParent<CardRefinePopupParts>();
            // The value is stored on the popup so a later redraw from the popup shows the same
            // rarity.
            cardRefinePopupParts.CardRarityType = cardRarityType;
            SetButtonStatus(cardRarityType);
        }
    }
}
