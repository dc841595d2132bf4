/*
 * Popup for choosing the conditions of a user search: four action-type toggles, each a pair of
 * on/off button objects, and a single-choice GvG join type drawn as parallel on/off button arrays.
 * Show casts its data to JoinInformationModel, labels every button from the config model, applies
 * the model's saved selections and then opens the popup. The toggle handlers keep a list of
 * selected action values, which ActionType packs into a bitmask, and GvgJoinType records the
 * chosen join index for callers to read. The stored model lets the reset button reapply the
 * original selections.
 */
using System;
using System.Collections.Generic;
using Alice.Model.Guild;
using Alice.View.Common;
using Alice.View.Deck;
using UnityEngine;

namespace Alice.View.Guild
{
    public class UserConditionsSearchPopupParts : PopupView
    {
        /// <summary>
        /// The values double as indices into the config label list and as the numbers stored in the
        /// selection list; None only fills index 0.
        /// </summary>
        private enum ActionViewType
        {
            None,
            Attack,
            Recovery,
            Support,
            Disturbance,
        }

        /// <summary>
        /// Used as indices into the join label list and both join button arrays, so each of them
        /// needs at least three entries.
        /// </summary>
        enum GvgJoinViewType
        {
            None,
            Freedom,
            Once,
        }

        [SerializeField]
        private GameObject attackOnButton;
        [SerializeField]
        private GameObject attackOffButton;
        [SerializeField]
        private GameObject recoveryOnButton;
        [SerializeField]
        private GameObject recoveryOffButton;
        [SerializeField]
        private GameObject supportOnButton;
        [SerializeField]
        private GameObject supportOffButton;
        [SerializeField]
        private GameObject disturbanceOnButton;
        [SerializeField]
        private GameObject disturbanceOffButton;
        [SerializeField]
        private GameObject[] gvgJoinTypeOnButtonList;
        [SerializeField]
        private GameObject[] gvgJoinTypeOffButtonList;
        [SerializeField, Header("コロシアム参加 > 注意文言")]
        private GameObject gvgJoinTypeErrorMessageOnText;
        [SerializeField]
        private GameObject gvgJoinTypeErrorMessageOffText;

        /// <summary>
        /// Holds enum values 1 to 4 with no duplicates, because only the four toggle handlers add
        /// to it and SetActionTypeList checks membership first.
        /// </summary>
        private List<int> actionTypeList = new List<int>();
        public int GvgJoinType { get; private set; }

        public int ActionType
        {
            get { return ConvertListToBit(actionTypeList); }
        }

        private JoinInformationModel joinInformationModel;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // data must be a JoinInformationModel; any other type becomes null here, and
            // Initialize then reads its members.
            var joinInformationModel = data as JoinInformationModel;
            Initialize(joinInformationModel);
            DoShow(container, action);
        }

        private void Initialize(JoinInformationModel joinInformationModel)
        {
            this.joinInformationModel = joinInformationModel;
            SetButtonText(joinInformationModel);
            // The saved join type picks which on button shows; the handler also stores it in
            // GvgJoinType.
            OnSetGvgJoinTypeOnButton(joinInformationModel.GuildConditionsUserSearchDataModel.GvgJoinType);
            // Each of the four handlers is called with selected or not, so the list ends up
            // matching the model even after earlier clicks; this is what lets reset work without
            // clearing the list.
            SetActionTypeButton(joinInformationModel.ActionTypeList);
        }

        private void SetButtonText(JoinInformationModel joinInformationModel)
        {
            var actionTypeList = joinInformationModel.GuildConfigModel.InvitationActionTypeList;
            // The label list is indexed by enum value, so it needs at least five entries, with
            // entry 0 unused here.
            attackOnButton.GetComponentInChildren<UnityEngine.UI.Text>().text = actionTypeList[(int)ActionViewType.Attack];
            attackOffButton.GetComponentInChildren<UnityEngine.UI.Text>().text = actionTypeList[(int)ActionViewType.Attack];
            recoveryOnButton.GetComponentInChildren<UnityEngine.UI.Text>().text = actionTypeList[(int)ActionViewType.Recovery];
            recoveryOffButton.GetComponentInChildren<UnityEngine.UI.Text>().text = actionTypeList[(int)ActionViewType.Recovery];
            supportOnButton.GetComponentInChildren<UnityEngine.UI.Text>().text = actionTypeList[(int)ActionViewType.Support];
            supportOffButton.GetComponentInChildren<UnityEngine.UI.Text>().text = actionTypeList[(int)ActionViewType.Support];
            disturbanceOnButton.GetComponentInChildren<UnityEngine.UI.Text>().text = actionTypeList[(int)ActionViewType.Disturbance];
            disturbanceOffButton.GetComponentInChildren<UnityEngine.UI.Text>().text = actionTypeList[(int)ActionViewType.Disturbance];

            var gvgJoinTypeList = joinInformationModel.GuildConfigModel.InvitationGvgJoinTypeList;
            // The loop includes None, so button index 0 is labelled too.
            foreach (GvgJoinViewType type in Enum.GetValues(typeof(GvgJoinViewType)))
            {
                gvgJoinTypeOnButtonList[(int)type].GetComponentInChildren<UnityEngine.UI.Text>().text = gvgJoinTypeList[(int)type];
                gvgJoinTypeOffButtonList[(int)type].GetComponentInChildren<UnityEngine.UI.Text>().text = gvgJoinTypeList[(int)type];
            }
        }

        public void OnResetButton()
        {
            Initialize(joinInformationModel);
        }

        public void OnSetAttackTypeButton(bool isActive)
        {
            attackOnButton.SetActive(isActive);
            attackOffButton.SetActive(!isActive);
            SetActionTypeList(isActive, ActionViewType.Attack);
        }

        public void OnSetRecoveryTypeButton(bool isActive)
        {
            recoveryOnButton.SetActive(isActive);
            recoveryOffButton.SetActive(!isActive);
            SetActionTypeList(isActive, ActionViewType.Recovery);
        }

        public void OnSetSupportTypeButton(bool isActive)
        {
            supportOnButton.SetActive(isActive);
            supportOffButton.SetActive(!isActive);
            SetActionTypeList(isActive, ActionViewType.Support);
        }

        public void OnSetDisturbanceTypeButton(bool isActive)
        {
            disturbanceOnButton.SetActive(isActive);
            disturbanceOffButton.SetActive(!isActive);
            SetActionTypeList(isActive, ActionViewType.Disturbance);
        }

        public void OnSetGvgJoinTypeOnButton(int gvgJoinType)
        {
            // Any index outside the arrays leaves every on button hidden, yet it is still stored
            // as GvgJoinType.
            for (var i = 0; i < gvgJoinTypeOffButtonList.Length; i++)
            {
                gvgJoinTypeOffButtonList[i].SetActive(i != gvgJoinType);
                gvgJoinTypeOnButtonList[i].SetActive(i == gvgJoinType);
            }
            GvgJoinType = gvgJoinType;
        }

        private void SetActionTypeButton(List<int> actionTypeList)
        {
            // None falls through the switch untouched.
            foreach (ActionViewType type in Enum.GetValues(typeof(ActionViewType)))
            {
                var isSelected = actionTypeList.Contains((int) type);

                switch (type)
                {
                    case ActionViewType.Attack:
                        OnSetAttackTypeButton(isSelected);
                        break;
                    case ActionViewType.Recovery:
                        OnSetRecoveryTypeButton(isSelected);
                        break;
                    case ActionViewType.Support:
                        OnSetSupportTypeButton(isSelected);
                        break;
                    case ActionViewType.Disturbance:
                        OnSetDisturbanceTypeButton(isSelected);
                        break;
                }
            }
        }

        private void SetActionTypeList(bool isActive, ActionViewType type)
        {
            var jobNum = (int) type;

            // The Contains checks make adding a value already present, or removing an absent one,
            // a no-op, so the list never gains duplicates.
            if (isActive)
            {
                if (actionTypeList.Contains(jobNum))
                {
                    return;
                }
                actionTypeList.Add(jobNum);
            }
            else
            {
                if (!actionTypeList.Contains(jobNum))
                {
                    return;
                }
                actionTypeList.Remove(jobNum);
            }
        }
        
        private int ConvertListToBit(List<int> list)
        {
            var bitNum = 0;
            for (var i = 0; i < list.Count; i++)
            {
                // Value v sets bit v-1, so Attack and Support (1 and 3) give 1 + 4 = 5; the mask
                // 0x1f keeps the shift within 0..31, and with no duplicates the sum equals a
                // bitwise OR.
                bitNum += 1 << ((list[i] - 1) & 0x1f);
            }
            return bitNum;
        }
        
    }
}
