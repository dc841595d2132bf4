/*
 * Popup shown after a mission reward is received. Show instantiates one MissionRewardView under
 * the reward parent. It fills the view with the reward count and with the reward name, which
 * ObjectModel looks up from the mission's object type and ID in the card and item lists. It then
 * calls DoShow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.Mission;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッション 報酬獲得後　ポップアップ処理
    /// </summary>
    public class MissionRewardResultPopupParts : PopupView
    {
        [SerializeField]
        private MissionRewardView missionRewardViewPrefab = null;

        [SerializeField]
        private RectTransform missionRewardViewParent;

        private InitialData initData;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            if (ReferenceEquals(data, null))
            {
                // Sorry　適当なエラーが得られませんでしたので、Error表示無し。
                return;
            }
            // Data that is not an InitialData becomes null through this cast.
            initData = data as InitialData;

            var rewardView = UnityEngine.Object.Instantiate(missionRewardViewPrefab);
            // The view stays inactive while it is parented and filled, and is activated only once
            // its text is set.
            rewardView.gameObject.SetActive(false);
            rewardView.transform.SetParent(missionRewardViewParent, false);
            var rewardName = ObjectModel.GetObjectName(initData.missionMstModel.missionMstRecord.objectType, initData.missionMstModel.missionMstRecord.objectId, initData.cardMstModelList, initData.itemMstModelList);
            rewardView.SetUI(rewardName,initData.missionMstModel.missionMstRecord.num);
            rewardView.gameObject.SetActive(true);

            DoShow(container, action);
        }

        /// <summary>
        /// Carries the card and item master lists, which are used only for the name lookup, plus
        /// the mission whose record supplies the object type, ID and count.
        /// </summary>
        public class InitialData
        {
            public IEnumerable<ItemMstModel> itemMstModelList;
            public IEnumerable<CardMstModel> cardMstModelList;
            public MissionMstModel missionMstModel;

            public InitialData(IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList, MissionMstModel missionMstModel)
            {
                this.cardMstModelList = cardMstModelList;
                this.itemMstModelList = itemMstModelList;
                this.missionMstModel = missionMstModel;

            }
        }
    }
}
