/*
 * A button that hands the handler the GachaBannerView it belongs to, taking it from the Inspector
 * or, if that is empty, from the nearest parent.
 */
using RenvaNix.Core.Common;
using UnityEngine;
using Alice.EventHandler.Gacha;
using Alice.View.Common;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャボタン（メイン）
    /// </summary>
    public class GachaBannerButton : BaseButton<IGachaEventHandler>
    {
        [SerializeField]
        private GachaBannerView gachaBannerView;

        private void Awake()
        {
            // The parent lookup runs once in Awake, so the banner must already be a parent at that
            // point.
            if (gachaBannerView == null)
            {
                gachaBannerView = GetComponentInParent<GachaBannerView>();
            }
        }

        public override void Execute(IGachaEventHandler controller)
        {
            controller.OnGachaBannerClick(gachaBannerView);
        }
    }
}
