/*
 * A button that, when executed, only calls the GvG event handler's OnRankingButtonClicked; it
 * holds no state of its own.
 */
using Alice.EventHandler.GvgEvent;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// Gvgイベントランキングを開くボタン
    /// </summary>
    public class GvgEventRankingButton : BaseButton<IGvgEventEventHandler>
    {
        public override void Execute(IGvgEventEventHandler controller)
        {
            controller.OnRankingButtonClicked();
        }
    }
}
