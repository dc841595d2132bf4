/*
 * A button whose Execute tells the quest battle UI handler to close the art popup.
 */
using Alice.EventHandler.QuestBattle;
using Alice.View.Common;

namespace Alice.View.QuestBattle
{
    public class QuestArtPopupClose : BaseButton<IQuestBattleUiEventHandler>
    {
        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            controller.OnArtPopupClose();
        }
    }
}
