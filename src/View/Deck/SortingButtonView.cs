/*
 * Toggle button for one medal exchange card sorting type. It keeps an on/off flag, can load that
 * flag from PlayerPrefs, and shows exactly one of its two state objects to match it. Callers read
 * Type and CurrentEnable to collect the selected types.
 */
using UnityEngine;

namespace Alice.View.Deck
{
    public class SortingButtonView : MonoBehaviour
    {
        [SerializeField]
        private GameObject enableButtonState;

        [SerializeField]
        private GameObject disableButtonState;

        [SerializeField]
        private Alice.Model.MedalTrade.MedalTradeMstModel.MedalExchangeCardSortingType type;
        public Alice.Model.MedalTrade.MedalTradeMstModel.MedalExchangeCardSortingType Type => type;

        private bool currentEnable = false;
        public bool CurrentEnable => currentEnable;

        public void SwitchState()
        {
            currentEnable = !currentEnable;
            UpdateState();
        }

        public void InitState()
        {
            // The saved int for this type's key counts as enabled only when it equals 1. A missing
            // key reads as 0, so the button starts off.
            SetState(PlayerPrefs.GetInt(Alice.Model.MedalTrade.MedalTradeMstModel.GetMatchKey(type)) == 1);
        }

        public void SetState(bool enable)
        {
            currentEnable = enable;
            UpdateState();
        }

        private void UpdateState()
        {
            enableButtonState.SetActive(currentEnable);
            disableButtonState.SetActive(!currentEnable);
        }
    }
}
