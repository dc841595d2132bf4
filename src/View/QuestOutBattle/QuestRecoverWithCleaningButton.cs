/*
 * A button that forwards its click to the AP confirm handler's OnRecoverWithCleaningButtonClicked.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
    public class QuestRecoverWithCleaningButton : BaseButton<IQuestApConfirmEventHandler>
    {
        public override void Execute(IQuestApConfirmEventHandler controller)
        {
            controller.OnRecoverWithCleaningButtonClicked();
        }
    }
}
