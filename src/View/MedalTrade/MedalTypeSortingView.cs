/*
 * Groups the SortingButtonView toggles used for medal trade sorting. At Start it collects the
 * child buttons when none are assigned and loads each button's saved state. After that, the
 * buttons can be reset to off, toggled by type number, and queried for the enabled types in array
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.MedalTrade;
using Alice.View.Deck;
using UnityEngine;

namespace Alice.View.MedalTrade
{
    public class MedalTypeSortingView : MonoBehaviour
    {
        [SerializeField]
        private SortingButtonView[] buttonViews;

        private void Start()
        {
            // ReferenceEquals only catches an unassigned array. An assigned but empty array is
            // kept as it is and leaves no buttons.
            if (ReferenceEquals(buttonViews, null))
            {
                buttonViews = GetComponentsInChildren<SortingButtonView>();
            }

            SetToPreferences();
        }

        public void SetToPreferences()
        {
            foreach (var button in buttonViews)
            {
                button.InitState();
            }
        }

        public void SetToDefault()
        {
            foreach (var button in buttonViews)
            {
                button.SetState(false);
            }
        }

        public void SelectType(int typeInt)
        {
            // The int is cast directly to the enum value, and only the first button whose Type
            // matches is toggled.
            var typeEnum = (MedalTradeMstModel.MedalExchangeCardSortingType) typeInt;
            buttonViews.Where(item => item.Type == typeEnum).ToList().FirstOrDefault().SwitchState();
        }

        public List<MedalTradeMstModel.MedalExchangeCardSortingType> GetSelected()
        {
            var result = new List<MedalTradeMstModel.MedalExchangeCardSortingType>();
            foreach (var buttonView in buttonViews)
            {
                if (buttonView.CurrentEnable)
                {
                    result.Add(buttonView.Type);
                }
            }

            return result;
        }
    }
}
