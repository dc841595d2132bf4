/*
 * Button that forwards its click to the join-update handler's update action and keeps no state of
 * its own.
 */
using Alice.View.Common;
using Alice.EventHandler.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitReloadButton : BaseButton<IQuestJoinUpdateButtonEventHandller>
    {
        public override void Execute(IQuestJoinUpdateButtonEventHandller controller)
        {
            controller.OnClickUpdateButton();
        }
    }
}
