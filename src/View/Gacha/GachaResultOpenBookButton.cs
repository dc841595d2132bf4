/*
 * One button with two actions: while the result view reports Opened it sends the detail request,
 * and otherwise it sends the open-book request.
 */
namespace Alice.View.Gacha
{
    using Alice.EventHandler.Gacha;
    using Alice.View.Common;
    using UnityEngine;

    public class GachaResultOpenBookButton : BaseButton<IGachaEventHandler>
    {
        [SerializeField]
        private GachaCardResultView gachaCardResultView = null;

        private void Awake()
        {
            if (this.gachaCardResultView == null)
            {
                // If the inspector field is empty, the nearest parent GachaCardResultView is used.
                this.gachaCardResultView = this.GetComponentInParent<GachaCardResultView>();
            }
        }

        public override void Execute(IGachaEventHandler controller)
        {
            // The early return sends a press on an already opened book to its detail instead of
            // opening it again.
            if(this.gachaCardResultView.Opened)
            {
                controller.OnGachaResultDetailButtonClick(this.gachaCardResultView);
                return;
            }

            controller.OnGachaResultOpenBookButtonClick(this.gachaCardResultView);
        }
    }
}
