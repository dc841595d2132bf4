/*
 * Button that hands the TransferInputPopupParts to the input handler's ID/password confirm
 * callback, resolving it the same way as the different-platform button.
 */
using UnityEngine;
using Alice.View.Common;

namespace Alice.View.Transfer
{
    // 引き継ぎ情報を入力する場所でのボタン制御Clsss
    public class TransferInputIdPasswordConfirmButton : Alice.View.Common.BaseButton<EventHandler.Transfer.ITransferInputEventHandler>
    {
        [SerializeField]
        private TransferInputPopupParts popupView;

        private TransferInputPopupParts GetPopupView()
        {
            // Same fallback: GetComponent when no popup is assigned.
            if (this.popupView == null)
            {
                this.popupView = this.GetComponent<TransferInputPopupParts>();
            }
            return this.popupView;
        }

        public override void Execute(EventHandler.Transfer.ITransferInputEventHandler controller)
        {
            // Passing the popup gives the handler access to its CheckInputFields and
            // SetTransferErrorView.
            controller.OnIdPasswordConfirmClick(this.GetPopupView());
        }
    }
}
