/*
 * A button that, when executed, passes its GachaCardResultView to the gacha event handler's
 * result-detail callback.
 */
namespace Alice.View.Gacha
{
    using Aries.Common;
    using Alice.EventHandler;
    using Alice.Manager.Common;
    using Alice.View.Common;
    using Alice.EventHandler.Gacha;
    using UnityEngine;

    public class GachaResultDetailButton : BaseButton<IGachaEventHandler>
    {
        [SerializeField]
        private GachaCardResultView gachaCardResultView = null;

        private void Awake()
        {
            // If the inspector field is empty, the view is taken from the nearest parent that has
            // one.
            if (this.gachaCardResultView == null)
            {
                this.gachaCardResultView = this.GetComponentInParent<GachaCardResultView>();
            }
        }

        public override void Execute(IGachaEventHandler controller)
        {
            controller.OnGachaResultDetailButtonClick(this.gachaCardResultView);
        }
    }
}
