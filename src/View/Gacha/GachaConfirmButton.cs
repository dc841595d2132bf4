/*
 * A button that confirms a draw by passing the handler the gacha model from its popup's InitData,
 * together with the popup itself.
 */
using UnityEngine;
using Alice.EventHandler.Gacha;
using Alice.Model.Gacha;
using Alice.View.Common;
using Alice.Manager.Gacha;

namespace Alice.View.Gacha
{
    public class GachaConfirmButton : BaseButton<IGachaEventHandler>
    {
        [SerializeField]
        private GachaConfirmPopupView gachaConfirmPopupView;

        public override void Execute(IGachaEventHandler controller)
        {
            // The popup is looked up in the parents on the first click and kept for later clicks.
            if (gachaConfirmPopupView == null)
            {
                gachaConfirmPopupView = GetComponentInParent<GachaConfirmPopupView>();
            }

            controller.OnGachaButtonConfirmClick(gachaConfirmPopupView.InitData.gachaMstModel, gachaConfirmPopupView);
        }
    }
}
