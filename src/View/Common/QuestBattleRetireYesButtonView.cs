/*
 * Retire confirmation yes button that forwards its click to the battle UI handler's OnClickRetire.
 */
using Alice.Manager.QuestBattle;
using Alice.EventHandler.QuestBattle;

namespace Alice.View.Common
{
    public class QuestBattleRetireYesButtonView : BaseButton<IQuestBattleUiEventHandler>
    {
        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            controller.OnClickRetire();
        }
    }
}
