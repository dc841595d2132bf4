/*
 * Drives the favorite member filter row, with three pairs of enable and disable objects for
 * members 1 to 3. The three enable handlers pass 1, 2 or 3, and the disable handler passes 0. The
 * value goes to the popup's FavoriteMemberType and then into SetButtonStatus, which the popup also
 * calls when it opens or clears all filters.
 */
using UnityEngine;

namespace Alice.View.Card.RefinePopup
{
    /// <summary>
    /// お気に入りメンバー1~3検索ボタン
    /// </summary>
    public class CardRefineFavoriteMemberParts : MonoBehaviour
    {
        /// <summary>
        /// 1 押下不可
        /// </summary>
        [SerializeField]
        private GameObject firstDisableButton;

        /// <summary>
        /// 1 押下可能
        /// </summary>
        [SerializeField]
        private GameObject firstEnableButton;

        /// <summary>
        /// 2 押下不可
        /// </summary>
        [SerializeField]
        private GameObject secondDisableButton;

        /// <summary>
        /// 2 押下可能
        /// </summary>
        [SerializeField]
        private GameObject secondEnableButton;

        /// <summary>
        /// 	3	 押下不可
        /// </summary>
        [SerializeField]
        private GameObject thirdDisableButton;

        /// <summary>
        /// 	3	押下可能
        /// </summary>
        [SerializeField]
        private GameObject thirdEnableButton;

        /// <summary>
        /// Reset
        /// </summary>
        void Reset()
        {
            // Editor-time Reset leaves all three pairs on their enable object, as type 0 would.
            this.firstDisableButton.SetActive(false);
            this.firstEnableButton.SetActive(true);
            this.secondDisableButton.SetActive(false);
            this.secondEnableButton.SetActive(true);
            this.thirdDisableButton.SetActive(false);
            this.thirdEnableButton.SetActive(true);

        }

        /// <summary>
        /// ボタンステータスセット
        /// </summary>
        /// <param name="favoriteMemberType"></param>
        public void SetButtonStatus(int favoriteMemberType)
        {
            // Only the pair matching the type shows its disable object; for 3, members 1 and 2
            // stay on enable. Values other than 1 to 3 select nothing.
            this.firstDisableButton.SetActive(favoriteMemberType == 1);
            this.firstEnableButton.SetActive(favoriteMemberType != 1);
            this.secondDisableButton.SetActive(favoriteMemberType == 2);
            this.secondEnableButton.SetActive(favoriteMemberType != 2);
            this.thirdDisableButton.SetActive(favoriteMemberType == 3);
            this.thirdEnableButton.SetActive(favoriteMemberType != 3);
       
        }

        /// <summary>
        /// 1 絞り込みボタン
        /// </summary>
        public void OnFirstEnableButton()
        {
            OnSetButton(1);
        }

        /// <summary>
        /// 2 絞り込みボタン
        /// </summary>
        public void OnSecondEnableButton()
        {
            OnSetButton(2);
        }

        /// <summary>
        /// 3 絞り込みボタン
        /// </summary>
        public void OnThirdEnableButton()
        {
            OnSetButton(3);
        }

        /// <summary>
        /// 押下不可ボタン
        /// </summary>
        public void OnDisableButton()
        {
            // Passing 0 clears the member filter.
            OnSetButton(0);
        }


        /// <summary>
        /// "絞り込み"押下時処理
        /// </summary>
        /// <param name="favoriteMemberType"></param>
        void OnSetButton(int favoriteMemberType)
        {
            // The popup is found on this object or an ancestor; without one the next line throws.
            CardRefinePopupParts cardRefinePopupParts =  this.GetComponentInParent<CardRefinePopupParts>();
            // The value is written before the redraw, so the popup's own SetButtonStatus later
            // shows the same choice.
            cardRefinePopupParts.FavoriteMemberType = favoriteMemberType;
            SetButtonStatus(favoriteMemberType);
        }
    }
}
