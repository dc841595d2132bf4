/*
 * Set keeps the area model and writes its master name into the label. When the base button runs
 * Execute with the event-top handler, that same model goes to OnClickQuestEventSelectButton.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// One event area of the event quest top: shows its name and selects it.
    /// </summary>
    public class QuestEventSelectButton : BaseButton<IQuestEventTopEventHandller>
    {
        [SerializeField] private Text eventAreaNameText;

        private QuestEventAreaModel questEventAreaModel;

        public void Set(QuestEventAreaModel questEventAreaModel)
        {
            this.questEventAreaModel = questEventAreaModel;
            // Without a label or master model the text is left as it was, but the model is still
            // kept for the click.
            if (eventAreaNameText != null && questEventAreaModel.AliceQuestAreaMstModel != null)
            {
                eventAreaNameText.text = questEventAreaModel.AliceQuestAreaMstModel.Name;
            }
        }

        public override void Execute(IQuestEventTopEventHandller controller)
        {
            controller.OnClickQuestEventSelectButton(questEventAreaModel);
        }
    }
}
