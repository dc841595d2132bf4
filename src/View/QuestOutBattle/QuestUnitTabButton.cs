/*
 * Button that sends its serialized tab type to the join-update handler's tab action. Each tab
 * instance in the scene therefore reports the tab it was configured for.
 */
using Alice.View.Common;
using Alice.EventHandler.QuestOutBattle;
using Alice.Config.QuestMenu;
using Alice.Model.QuestOutBattle;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitTabButton : BaseButton<IQuestJoinUpdateButtonEventHandller>
    {
        [SerializeField] private QuestUnitTopModel.TabType tabType;

        public override void Execute(IQuestJoinUpdateButtonEventHandller controller)
        {
            controller.OnClickTabButton(tabType);
        }
    }
}
