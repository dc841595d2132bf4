/*
 * Lets the player pick a sort key and a sort direction for the friend list, and marks each pick by
 * toggling paired on and off button objects. Show expects data to be a QuestFriendSelectModel: it
 * seeds both picks from that model through Initialize and then displays the popup. The button
 * handlers update SortParam and SortOrderBy, which callers can read later.
 */
using System;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.CardMerge
{
    public class FriendSelectSortingPopupParts : PopupView
    {
        [SerializeField]
        private GameObject[] sortingUpDownChangeOnButtonList;
        [SerializeField]
        private GameObject[] sortingUpDownChangeOffButtonList;
        [SerializeField]
        private GameObject[] sortingTypeChangeOnButtonList;
        [SerializeField]
        private GameObject[] sortingTypeChangeOffButtonList;

        public QuestFriendSelectModel.SortParamType SortParam { get; private set; }
        public QuestFriendSelectModel.SortOrderByType SortOrderBy { get; private set; }

        public override void Show<T>(Transform container, T data = default(T), Action action = null)
        {
            var obj = data as QuestFriendSelectModel;
            Initialize(obj);
            DoShow(container, action);
        }

        public void Initialize(QuestFriendSelectModel questFriendSelectModel)
        {
            OnSetUpDownSortingButton((int)questFriendSelectModel.SortOrderBy);
            OnSetSortingTypeButton((int)questFriendSelectModel.SortParam);
        }

        // 昇順・降順押した時
        public void OnSetUpDownSortingButton(int orderType)
        {
            // The index i stands for the enum value, so button i shows as selected only when i
            // equals orderType. For example, orderType 1 turns on button 1 and turns off every
            // other button. Both arrays are indexed together, so the on list needs at least as
            // many entries as the off list.
            for (var i = 0; i < sortingUpDownChangeOffButtonList.Length; i++)
            {
                sortingUpDownChangeOffButtonList[i].SetActive(i == orderType ? false : true);
                sortingUpDownChangeOnButtonList[i].SetActive(i == orderType ? true : false);
            }
            SortOrderBy = (QuestFriendSelectModel.SortOrderByType)orderType;
        }

        // ソートパラメータ種別を押した時
        public void OnSetSortingTypeButton(int sortingType)
        {
            // Works the same way as the direction buttons: the On object at index sortingType is
            // active and every other index shows its Off object.
            for (var i = 0; i < sortingTypeChangeOffButtonList.Length; i++)
            {
                sortingTypeChangeOffButtonList[i].SetActive(i == sortingType ? false : true);
                sortingTypeChangeOnButtonList[i].SetActive(i == sortingType ? true : false);
            }
            SortParam = (QuestFriendSelectModel.SortParamType)sortingType;
        }
    }
}
