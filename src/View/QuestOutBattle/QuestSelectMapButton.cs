/*
 * Set reads the map master's id and name and turns the release effect on or off from
 * DoReleaseEffect. On click, only that id, not the map model, goes to OnClickSelectMapButton.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// One map of the quest library: shows its name and release effect, and opens it.
    /// </summary>
    public class QuestSelectMapButton : BaseButton<IQuestSelectMapButtonEventHandller>
    {
        [SerializeField] private Text questMapNameText;
        [SerializeField] private GameObject releaseEffect;

        private int questMapMstId;

        public void Set(QuestMapModel questMapModel)
        {
            // The id is stored before the null-checked parts, so the click works without a label
            // or effect object. The map master model itself must not be null.
            questMapMstId = questMapModel.AliceQuestMapMstModel.QuestMapMstId;
            if (questMapNameText != null)
            {
                questMapNameText.text = questMapModel.AliceQuestMapMstModel.Name;
            }
            if (releaseEffect != null)
            {
                releaseEffect.SetActive(questMapModel.DoReleaseEffect);
            }
        }

        public override void Execute(IQuestSelectMapButtonEventHandller controller)
        {
            controller.OnClickSelectMapButton(questMapMstId);
        }
    }
}
