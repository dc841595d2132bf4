/*
 * Sends a click on the retire confirmation's yes button to the controller's OnClickRetire handler.
 */
using Alice.EventHandler.QuestBattle;
using Alice.Controller.QuestBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    public class QuestBattleConfirmRetireYesButtonView : BaseButton<IQuestBattleUiEventHandler>
    {	
        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            controller.OnClickRetire();
        }
    }
}
