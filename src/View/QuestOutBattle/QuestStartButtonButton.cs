/*
 * Button that forwards its click to the standby handler's start action and keeps no state of its
 * own.
 */
using Alice.View.Common;
using Alice.EventHandler.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestStartButtonButton : BaseButton<IQuestUnitStandByEventHandller>
    {
        public override void Execute(IQuestUnitStandByEventHandller controller)
        {
            controller.OnClickStartButton();
        }
    }
}
