/*
 * Button that passes its serialized view type to the set-unit-info handler's toggle action. Each
 * instance in the scene therefore selects the view it was configured with.
 */
using Alice.View.Common;
using Alice.EventHandler.QuestOutBattle;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitInfoToggleButton : BaseButton<IQuestSetUnitInfoEventHandller>
    {
        [SerializeField] private QuestSetUnitInfoViewType viewType;

        public override void Execute(IQuestSetUnitInfoEventHandller controller)
        {
            controller.OnClickToggleButton(viewType);
        }
    };
}
