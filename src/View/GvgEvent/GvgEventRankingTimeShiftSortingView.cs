/*
 * Single-select group of time-slot buttons. On Start it clears every button, enables the one whose
 * type equals the default set by the popup, and passes that type to the OK button. SelectType
 * repeats the same clear-then-enable step when the player picks a slot. GetSelected reads the
 * result back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    public class GvgEventRankingTimeShiftSortingView : MonoBehaviour
    {
        [SerializeField]
        private GvgEventRankingTimeShiftSortingButtonView[] buttonViews;
        [SerializeField]
        private GvgEventTimeShiftOkButton gvgEventTimeShiftOkButton;

        private GvgEventRankingTimeShiftType defaultState;

        public GvgEventRankingTimeShiftType DefaultState
        {
            set
            {
                defaultState = value;
            }
        }

        void Start()
        {
            // Falls back to the child buttons if the serialized array was never assigned.
            if (object.ReferenceEquals(buttonViews, null))
            {
                buttonViews = GetComponentsInChildren<GvgEventRankingTimeShiftSortingButtonView>();
            }
            // Unity calls Start before the first update, after Show in the same frame has set
            // DefaultState, so the default is already in place here.
            SetToDefault();
            foreach (GvgEventRankingTimeShiftSortingButtonView view in buttonViews)
            {
                // Every button whose type matches is enabled, so buttons that share a type would
                // all end up selected.
                if (view.Type == defaultState)
                {
                    view.SwitchState();
                    gvgEventTimeShiftOkButton.SetData((int)defaultState);
                }
            }
        }

        /// <summary>
        /// Relies on the first button being the slot reserved for the guild's own time.
        /// </summary>
        public void SetSelfRankingTime(GvgEventRankingTimeShiftType type, string buttonText)
        {
            buttonViews[0].SetType(type, buttonText);
        }

        private void SetToDefault()
        {
            foreach (GvgEventRankingTimeShiftSortingButtonView view in buttonViews)
            {
                view.SetState(false);
            }
        }

        /// <summary>
        /// For example, with index 2 all buttons are cleared, button 2 is enabled, and its type,
        /// cast to int, is sent to the OK button.
        /// </summary>
        public void SelectType(int index)
        {
            SetToDefault();
            buttonViews[index].SwitchState();
            gvgEventTimeShiftOkButton.SetData((int)buttonViews[index].Type);
        }

        /// <summary>
        /// Returns the types of enabled buttons in array order. This is normally one type, since
        /// selecting always clears the others first.
        /// </summary>
        public List<GvgEventRankingTimeShiftType> GetSelected()
        {
            List < GvgEventRankingTimeShiftType > selected= new List < GvgEventRankingTimeShiftType >();
            foreach (GvgEventRankingTimeShiftSortingButtonView view in buttonViews)
            {
                if(view.CurrentEnable)
                    selected.Add(view.Type);
            }
            return selected;
        }
    }
}
