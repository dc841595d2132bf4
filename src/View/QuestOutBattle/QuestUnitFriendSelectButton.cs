/*
 * Button that forwards its click to the set-unit-info handler's friend selection action and keeps
 * no state.
 */
using Alice.View.Common;
using Alice.EventHandler.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestUnitFriendSelectButton : BaseButton<IQuestSetUnitInfoEventHandller>
    {
        public override void Execute(IQuestSetUnitInfoEventHandller controller)
        {
            controller.OnClickFriendSelectButton();
        }
    }
}
