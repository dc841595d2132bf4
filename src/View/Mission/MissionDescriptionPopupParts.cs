/*
 * Popup that describes one mission and its reward. InitialData is built from a mission model plus
 * a reward sprite and name supplied by the caller. Show copies the sprite, the name with its
 * count, and the description into the popup. It then enlarges the icon for card and character
 * rewards and hands over to DoShow. Null data returns before anything is shown.
 */
using System;
using Alice.Model.Common;
using Alice.Model.Mission;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Mission
{
    /// <summary>
    /// ミッションお知らせ ポップアップ処理
    /// </summary>
    public class MissionDescriptionPopupParts : PopupView
    {
        private const string missionDescriptionRewardStr = "{0} x {1}";

        [SerializeField]
        private Image missionDescriptionRewardIconImage = null;

        [SerializeField]
        private RectTransform missionDescriptionRewardIconBackgroundImage = null;

        [SerializeField]
        private Text missionDescriptionRewarNameText = null;

        [SerializeField]
        private Text missionDescriptionText = null;

        private InitialData initData;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            if (ReferenceEquals(data, null))
            {
                // Sorry　適当なエラーが得られませんでしたので、Error表示無し。
                return;
            }
            // Callers must pass an InitialData, because any other type becomes null through this
            // cast.
            initData = data as InitialData;

            missionDescriptionRewardIconImage.sprite = initData.missionDescriptionRewardSprite;
            // A count of 1 or less shows only the name, while a count of 1500 shows as "name x
            // 1,500".
            missionDescriptionRewarNameText.text =
                initData.missionDescriptionRewardCount <= 1
                ? initData.missionDescriptionRewardName
                : string.Format(missionDescriptionRewardStr,initData.missionDescriptionRewardName, initData.missionDescriptionRewardCount.ToString("#,0"));
            missionDescriptionText.text = initData.missionDescription;

            // For card and character rewards, the icon takes the background's size and the
            // background is hidden, so the icon fills that area.
            if(ObjectModel.IsCardObject(initData.objectType) || ObjectModel.IsCharacterObject(initData.objectType))
            {
                missionDescriptionRewardIconImage.rectTransform.sizeDelta =missionDescriptionRewardIconBackgroundImage.sizeDelta;
                missionDescriptionRewardIconBackgroundImage.gameObject.SetActive(false);
            }

            DoShow(container, action);
        }

        /// <summary>
        /// Count, description and object type are read from the mission record, while the sprite
        /// and display name come from the caller.
        /// </summary>
        public class InitialData
        {
            public Sprite missionDescriptionRewardSprite;
            public string missionDescriptionRewardName;
            public int missionDescriptionRewardCount;
            public string missionDescription;
            public int objectType;

            public InitialData(MissionMstModel missionMstModel,Sprite missionDescriptionRewardIconSprite, string objectName)
            {
                missionDescriptionRewardSprite = missionDescriptionRewardIconSprite;
                missionDescriptionRewardCount = missionMstModel.missionMstRecord.num;
                missionDescriptionRewardName = objectName;
                missionDescription = missionMstModel.missionMstRecord.description;
                objectType = missionMstModel.missionMstRecord.objectType;
            }
        }
    }
}
