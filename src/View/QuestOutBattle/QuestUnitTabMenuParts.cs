/*
 * Draws the quest tab bar as a pair of on and off button objects for each index, plus bell icons
 * for the friend and guild member tabs. The selected index shows its on object and hides its off
 * object, and every other index does the reverse. Each bell icon follows the model's stage check
 * for its tab.
 */
using UnityEngine;
using Alice.Config.QuestMenu;
using Alice.Model.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitTabMenuParts : MonoBehaviour
    {
        [SerializeField] private GameObject[] unitQuestTabMenuOnButtonList;

        [SerializeField] private GameObject[] unitQuestTabMenuOffButtonList;

        [SerializeField] private GameObject bellIconAsFriend;

        [SerializeField] private GameObject bellIconAsGuildMember;

        public void SetInitializeTabView()
        {
            // Hides only the first off button. All other buttons stay as they are until the
            // selection setter runs.
            unitQuestTabMenuOffButtonList[0].SetActive(false);
        }

        public void OnSetQuestUnitTabMenuViewType(int unitQuestTabMenuType)
        {
            // Loops over the length of the on list, so the off list must be at least as long. An
            // index outside that range selects nothing and leaves every tab in its off state.
            for (int i = 0; i < unitQuestTabMenuOnButtonList.Length; i++)
            {
                if (i == unitQuestTabMenuType)
                {
                    unitQuestTabMenuOffButtonList[i].SetActive(false);
                    unitQuestTabMenuOnButtonList[i].SetActive(true);
                }
                else
                {
                    unitQuestTabMenuOffButtonList[i].SetActive(true);
                    unitQuestTabMenuOnButtonList[i].SetActive(false);
                }
            }
        }

        public void SetBellIcon(QuestUnitTopModel questUnitTopModel) {
            bellIconAsFriend.SetActive(questUnitTopModel.ExistsStageByTabType(QuestUnitTopModel.TabType.Friend));
            bellIconAsGuildMember.SetActive(
                questUnitTopModel.ExistsStageByTabType(QuestUnitTopModel.TabType.GuildMember));
        }
    }
}
