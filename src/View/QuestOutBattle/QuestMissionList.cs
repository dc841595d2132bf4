/*
 * Shows one mission row: its name and a cleared icon.
 */
using Alice.Model.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestMissionList : MonoBehaviour
    {
        [SerializeField]
        private GameObject questSectionMissionOnIconImage;

        [SerializeField]
        private Text missionListDescriptionValueText;

        /// <summary>
        /// ミッションリストの中身表示
        /// </summary>
        /// <param name="questMissionMstModel"></param>
        /// <param name="isClear"></param>
        public void SetMissionListDescriptionValueView(QuestMissionMstModel questMissionMstModel, bool isClear)
        {
            // With a model, the name is written and the icon follows isClear; with null, the icon
            // is hidden, isClear is ignored and the text keeps whatever it showed before.
            if (questMissionMstModel != null)
            {
                missionListDescriptionValueText.text = questMissionMstModel.Name;
                questSectionMissionOnIconImage.SetActive(isClear);
            }
            else
            {
                questSectionMissionOnIconImage.SetActive(false);
            }
        }
    }
}
