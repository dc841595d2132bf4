/*
 * Marks one standby slide indicator as selected by showing or hiding its on-state object to match
 * the flag.
 */
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestStandbySlideIcon : MonoBehaviour
    {
        [SerializeField] private GameObject questStandbySlideOnIcon;

        public void SetQuestStandbySlideIconListView(bool isSelect)
        {
            questStandbySlideOnIcon.SetActive(isSelect);
        }
    }
}
