/*
 * A button whose only action, when executed, is to call the GvG event handler's
 * OnHowToPlayButtonClicked.
 */
using Alice.EventHandler.GvgEvent;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Gvgイベント遊び方を開くボタン
    /// </summary>
    public class GvgEventHowToPlayGvgButton : BaseButton<IGvgEventEventHandler>
    {
        public override void Execute(IGvgEventEventHandler controller)
        {
            controller.OnHowToPlayButtonClicked();
        }
    }
}
