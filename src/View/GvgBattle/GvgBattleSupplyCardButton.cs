/*
 * Asks the controller for a supply card. The button disables itself first, so repeat taps do
 * nothing until other code enables it again.
 */
using Alice.Controller.GvgBattle;
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;

namespace Alice.View.GvgBattle
{
    public class GvgBattleSupplyCardButton : BaseButton<IGvgBattleUiEventHandler>
    {
        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            if (!GetComponent<UnityEngine.UI.Button>().interactable)
                return;

            GetComponent<UnityEngine.UI.Button>().interactable = false;

            controller.OnSupplyCard();
        }
    }

}
