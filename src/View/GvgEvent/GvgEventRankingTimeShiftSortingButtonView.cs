/*
 * Toggle button for one ranking time slot. It switches between an enabled and a disabled child
 * object according to a local flag. SetType can relabel every Text under it, inactive ones
 * included, and retarget its slot.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    public class GvgEventRankingTimeShiftSortingButtonView : MonoBehaviour
    {
        [SerializeField]
        GameObject enableButtonState;
        [SerializeField]
        GameObject disableButtonState;
        [SerializeField]
        GvgEventRankingTimeShiftType type;

        /// <summary>
        /// Starts false, and neither state object is updated until SetState or SwitchState is
        /// called.
        /// </summary>
        bool currentEnable = false;

        public GvgEventRankingTimeShiftType Type
        {
            get { return type; }
        }

        public bool CurrentEnable
        {
            get { return currentEnable; }
        }

        public void SetType(GvgEventRankingTimeShiftType type, string buttonText)
        {
            this.type = type;
            Text[] texts = GetComponentsInChildren<Text>(true);
            foreach (Text text in texts)
            {
                text.text = buttonText;
            }
        }

        /// <summary>
        /// Flips the flag and then refreshes the visuals. The sorting view calls it only after
        /// clearing every button, so it acts as a select.
        /// </summary>
        public void SwitchState()
        {
            currentEnable = !currentEnable;
            UpdateState();
        }

        public void SetState(bool enable)
        {
            currentEnable = enable;
            UpdateState();
        }

        /// <summary>
        /// Keeps the two state objects mutually exclusive.
        /// </summary>
        private void UpdateState()
        {
            enableButtonState.SetActive(currentEnable);
            disableButtonState.SetActive(!currentEnable);
        }
    }
}
