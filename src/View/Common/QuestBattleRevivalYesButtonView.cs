/*
 * Continue confirmation yes button that forwards its click to the battle UI handler's
 * OnClickConfirmContinueYes and keeps no state.
 */
using Alice.Manager.QuestBattle;
using Alice.EventHandler.QuestBattle;

namespace Alice.View.Common
{
    public class QuestBattleRevivalYesButtonView : BaseButton<IQuestBattleUiEventHandler>
    {
        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            controller.OnClickConfirmContinueYes();
        }
    }
}
