/*
 * Sort-options popup that switches pairs of button objects to show the chosen sort type and order.
 * Start runs Initialize, which first resets both choices to 0 and then selects type 1 and order 1,
 * so the popup opens with type 1 and order 1 chosen. In each pair the chosen index shows its
 * Disable object and hides its Enable object.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgResult
{
    public class GvgLogSortPopupParts : PopupView
    {
        [SerializeField] GameObject resetButton;

        [SerializeField] GameObject descendingOrderDisableButton;

        [SerializeField] GameObject descendingOrderEnableButton;

        [SerializeField] GameObject ascendingOrderDisableButton;

        [SerializeField] GameObject ascendingOrderEnableButton;

        [SerializeField] GameObject playerDisableButton;

        [SerializeField] GameObject playerEnableButton;

        [SerializeField] GameObject myGuildDisableButton;

        [SerializeField] GameObject myGuildEnableButton;

        [SerializeField] GameObject ougiDisableButton;

        [SerializeField] GameObject ougiEnableButton;

        [SerializeField] GameObject enemyGuildDisableButton;

        [SerializeField] GameObject enemyGuildEnableButton;

        void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
            OnSetAllResetButton();
            OnSetTypeButton(1);
            OnSetOrderTypeButton(1);
        }
        /// <summary>
        /// Selects type 0 and order 0.
        /// </summary>
        public void OnSetAllResetButton()
        {
            OnSetTypeButton(0);
            OnSetOrderTypeButton(0);
        }

        /// <summary>
        /// Index 0 is player, 1 ougi, 2 own guild and 3 enemy guild. Any other value, negative ones
        /// included, shows every Enable button and no Disable button.
        /// </summary>
        public void OnSetTypeButton(int sortType)
        {
            playerDisableButton.SetActive(sortType == 0);
            playerEnableButton.SetActive(sortType != 0);

            ougiDisableButton.SetActive(sortType == 1);
            ougiEnableButton.SetActive(sortType != 1);

            myGuildDisableButton.SetActive(sortType == 2);
            myGuildEnableButton.SetActive(sortType != 2);

            enemyGuildDisableButton.SetActive(sortType == 3);
            enemyGuildEnableButton.SetActive(sortType != 3);
        }

        /// <summary>
        /// Unlike OnSetTypeButton, this rejects negative values; 0 is ascending, 1 is descending,
        /// and 2 or more shows both Enable buttons.
        /// </summary>
        public void OnSetOrderTypeButton(int orderType)
        {
            if (orderType < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            ascendingOrderDisableButton.SetActive(orderType == 0);
            ascendingOrderEnableButton.SetActive(orderType != 0);

            descendingOrderDisableButton.SetActive(orderType == 1);
            descendingOrderEnableButton.SetActive(orderType != 1);
        }
    }
}
