/*
 * Drives the favorite role filter row, with attack, recovery and support pairs of enable and
 * disable objects. Attack, recovery and support pass types 1, 2 and 3, and the disable handler
 * passes 0. The type is written to the popup's FavoriteRoleType and then drawn by SetButtonStatus,
 * which the popup also calls on open and reset.
 */
using UnityEngine;

namespace Alice.View.Card.RefinePopup
{
    /// <summary>
    /// 得意なロール
    /// </summary>
    public class CardRefineRoleParts : MonoBehaviour
    {
        /// <summary>
        /// 攻撃 押下不可
        /// </summary>
        [SerializeField]
        private GameObject attackDisableButton;

        /// <summary>
        /// 攻撃 押下可能
        /// </summary>
        [SerializeField]
        private GameObject attackEnableButton;

        /// <summary>
        /// 回復 押下不可
        /// </summary>
        [SerializeField]
        private GameObject recoveryDisableButton;

        /// <summary>
        /// 回復 押下可能
        /// </summary>
        [SerializeField]
        private GameObject recoveryEnableButton;

        /// <summary>
        /// 支援 押下不可
        /// </summary>
        [SerializeField]
        private GameObject supportDisableButton;

        /// <summary>
        /// 支援 押下可能
        /// </summary>
        [SerializeField]
        private GameObject supportEnableButton;

        /// <summary>
        /// Reset
        /// </summary>
        void Reset()
        {
            // Editor-time Reset shows all three enable objects, matching type 0.
            this.attackDisableButton.SetActive(false);
            this.attackEnableButton.SetActive(true);
            this.recoveryDisableButton.SetActive(false);
            this.recoveryEnableButton.SetActive(true);
            this.supportDisableButton.SetActive(false);
            this.supportEnableButton.SetActive(true);
        }

        /// <summary>
        /// ボタンステータスセット
        /// </summary>
        /// <param name="favoriteRoleType"></param>
        public void SetButtonStatus(int favoriteRoleType)
        {
            // Only the pair equal to the type shows its disable object; 2 selects recovery and
            // leaves attack and support enabled. Values outside 1 to 3 select none.
            this.attackDisableButton.SetActive(favoriteRoleType == 1);
            this.attackEnableButton.SetActive(favoriteRoleType != 1);
            this.recoveryDisableButton.SetActive(favoriteRoleType == 2);
            this.recoveryEnableButton.SetActive(favoriteRoleType != 2);
            this.supportDisableButton.SetActive(favoriteRoleType == 3);
            this.supportEnableButton.SetActive(favoriteRoleType != 3);

        }

        /// <summary>
        /// 攻撃 絞り込みボタン
        /// </summary>
        public void OnAttackEnableButton()
        {
            OnSetButton(1);
        }

        /// <summary>
        /// 回復 絞り込みボタン
        /// </summary>
        public void OnRecoveryEnableButton()
        {
            OnSetButton(2);
        }

        /// <summary>
        /// 支援 絞り込みボタン
        /// </summary>
        public void OnSupportEnableButton()
        {
            OnSetButton(3);
        }

        /// <summary>
        /// 役割 押下不可ボタン
        /// </summary>
        public void OnDisableButton()
        {
            // Zero clears the role filter.
            OnSetButton(0);
        }

        /// <summary>
        /// "絞り込み"押下時処理
        /// </summary>
        /// <param name="favoriteRoleType"></param>
        void OnSetButton(int favoriteRoleType)
        {
            // The popup is looked up on this object or an ancestor; if it is missing, the next
            // line throws.
            CardRefinePopupParts cardRefinePopupParts =  this.GetComponentInParent<CardRefinePopupParts>();
			// The value is set before the redraw, so the popup's stored value and this row agree.
			cardRefinePopupParts.FavoriteRoleType = favoriteRoleType;
            SetButtonStatus(favoriteRoleType);
        }
    }
}
