/*
 * A button that sends the handler the gacha model and remaining count of the single-draw button
 * view it belongs to.
 */
using RenvaNix.Core.Common;
using UnityEngine;
using Alice.EventHandler.Gacha;
using Alice.View.Common;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャボタン
    /// </summary>
    public class GachaButton : BaseButton<IGachaEventHandler>
    {
        [SerializeField]
        private GachaOneTimeButtonView view;

        public override void Execute(IGachaEventHandler controller)
        {
            // The parent lookup is deferred to the first click and cached in the field for later
            // clicks.
            if (view == null)
            {
                view = GetComponentInParent<GachaOneTimeButtonView>();
            }
            controller.OnGachaButtonClick(view.GachaMstModel, view.RemainingCount);
        }
    }
}
