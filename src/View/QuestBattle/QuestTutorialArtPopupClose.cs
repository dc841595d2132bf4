/*
 * Close button for the tutorial art popup that forwards its click to the tutorial handler's
 * OnArtPopupClose.
 */
using Alice.EventHandler.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.View.Common;

namespace Alice.View.QuestBattle
{
    public class QuestTutorialArtPopupClose : BaseButton<IQuestTutorialEventHandler>
    {
        public override void Execute(IQuestTutorialEventHandler controller)
        {
            controller.OnArtPopupClose();
        }
    }
}
