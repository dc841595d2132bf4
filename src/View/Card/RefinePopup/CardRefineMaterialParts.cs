/*
 * Drives the single material card filter toggle. Pressing its enable object sets the popup's
 * CardType to 5, and pressing its disable object sets it back to 0; then the pair is redrawn.
 */
using UnityEngine;

namespace Alice.View.Card.RefinePopup
{
    /// <summary>
    /// 素材絞り込み
    /// </summary>
    public class CardRefineMaterialParts : MonoBehaviour
    {
        /// <summary>
        /// 押下不可
        /// </summary>
        [SerializeField]
        private GameObject materialCardDisableButton;

        /// <summary>
        /// 押下可能
        /// </summary>
        [SerializeField]
        private GameObject materialCardEnableButton;


        /// <summary>
        /// Reset
        /// </summary>
        void Reset()
        {
            this.materialCardDisableButton.SetActive(false);
            this.materialCardEnableButton.SetActive(true);
        }

        /// <summary>
        /// ボタンステータスセット
        /// </summary>
        /// <param name="favoriteRoleType"></param>
        public void SetButtonStatus(int favoriteRoleType)
        {
            // Only exactly 5 shows the disable object; 0 or any other value shows the enable
            // object.
            this.materialCardDisableButton.SetActive(favoriteRoleType == 5);
            this.materialCardEnableButton.SetActive(favoriteRoleType != 5);
        }

        /// <summary>
        /// "絞り込み"ボタン
        /// </summary>
        public void OnMaterialEnableButton()
        {
            OnSetButton(5);
        }

        /// <summary>
        /// 押下不可ボタン
        /// </summary>
        public void OnDisableButton()
        {
            OnSetButton(0);
        }

        /// <summary>
        /// "絞り込み"押下時処理
        /// </summary>
        /// <param name="cardType"></param>
        void OnSetButton(int cardType)
        {
            // The popup seeds CardType from the filter model's refineCardType when it opens, so a
            // 5 stored there reopens with this toggle on.
            CardRefinePopupParts cardRefinePopupParts =  this.GetComponentInParent<CardRefinePopupParts>();
            cardRefinePopupParts.CardType = cardType;
            SetButtonStatus(cardType);
        }
    }
}
