/*
 * Button that forwards its press to the transfer setting handler's OnIdPasswordConfirmClick,
 * passing no view or values.
 */
using UnityEngine;
using Alice.View.Common;

namespace Alice.View.Transfer
{
    // 引き継ぎ情報を設定する場所でのボタン制御Clsss
    public class TransferSettingIdPasswordConfirmButton : Alice.View.Common.BaseButton<EventHandler.Transfer.ITransferSettingEventHandler>
    {
        public override void Execute(EventHandler.Transfer.ITransferSettingEventHandler controller)
        {
            controller.OnIdPasswordConfirmClick();
        }
    }
}
