/*
 * Button that, while interactable, requests battle history of every type starting from page 0.
 */
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;

namespace Alice.View.Gvg
{
    public class GvgBattleHistoryButtonView : BaseButton<IGvgBattleUiEventHandler>
    {
        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            if (!this.GetComponent<UnityEngine.UI.Button>().interactable) return;
            //最初に表示するのは全表示
            controller.OnGetBattleHistoryWithType(HistoryType.All, 0);
        }
    }
}
