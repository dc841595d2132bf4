/*
 * Button that passes a popup view to the transfer input handler's different-platform warning
 * callback. It uses the assigned field or, when none is assigned, a PopupView on the same object.
 */
using UnityEngine;
using Alice.View.Common;

namespace Alice.View.Transfer
{
    // 引き継ぎ情報を入力する場所でのボタン制御Clsss
    public class TransferInputDifferentPlatformButton : Alice.View.Common.BaseButton<EventHandler.Transfer.ITransferInputEventHandler>
    {
        [SerializeField]
        private Alice.View.Common.PopupView popupView;

        private Alice.View.Common.PopupView GetPopupView()
        {
            // An unassigned field (Unity's null placeholder included) falls back to the component
            // on this object.
            if (this.popupView == null)
            {
                this.popupView = this.GetComponent<Alice.View.Common.PopupView>();
            }
            return this.popupView;
        }

        public override void Execute(EventHandler.Transfer.ITransferInputEventHandler controller)
        {
            // The popup is resolved on each press and cached once found; it can still be null if
            // neither source has one.
            controller.OnDifferentPlatformWarningButtonClick(this.GetPopupView());
        }
    }
}
