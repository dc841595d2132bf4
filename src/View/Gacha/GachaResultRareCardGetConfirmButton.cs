/*
 * Confirms a rare-card result by passing three things from the enclosing
 * GachaResultRareCardGetView to the gacha handler: the card, its gacha log record and a spine
 * cleanup callback.
 */
namespace Alice.View.Gacha
{
    using Aries.Common;
    using Alice.EventHandler;
    using Alice.Manager.Common;
    using Alice.View.Common;
    using Alice.EventHandler.Gacha;
    using UnityEngine;

    public class GachaResultRareCardGetConfirmButton : BaseButton<IGachaEventHandler>
    {
        [SerializeField]
        private GachaResultRareCardGetView gachaResultRareCardGetView = null;

        private void Awake()
        {
            if (this.gachaResultRareCardGetView == null)
            {
                // If the inspector field is empty, the nearest parent GachaResultRareCardGetView
                // is used.
                this.gachaResultRareCardGetView = this.GetComponentInParent<GachaResultRareCardGetView>();
            }
        }

        public override void Execute(IGachaEventHandler controller)
        {
            // The callback is null when the view's enemy spine part is inactive, so the handler
            // gets a cleanup action only while an Enemy card is shown as a spine.
            controller.OnGachaRareCardGetConfirmClick(
                this.gachaResultRareCardGetView.CardMstModel, 
                this.gachaResultRareCardGetView.GachaRecord,
                this.gachaResultRareCardGetView.GetEnemySpineShaderViewDestroyCallback());
        }
    }
}
