/*
 * Button that ends SP recovery mode once per arming: it acts only while viewCheck is true and the
 * button is interactable, and it clears viewCheck before notifying the controller.
 */
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;
using UnityEngine.UI;

namespace Venus.View.GvgBattle
{
    public class GvgBattleCloseRecoverySP : BaseButton<IGvgBattleUiEventHandler>
    {

        public Button spButton;
        public bool viewCheck = false;


        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            if (viewCheck == true)
            {
                if (!GetComponent<Button>().interactable) return;

                viewCheck = false;
                controller.OnSpRecoveryModeEnd();
            }
        }
    }

}
