using Alice.View.Common;
using Alice.View.Transfer;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Transfer
{
    /// <summary>
    /// 引継ぎ入力のイベントハンドラ
    /// </summary>
    public interface ITransferInputEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 引継ぎ警告ボタンのクリック
        /// </summary>
        void OnDifferentPlatformWarningButtonClick(PopupView view);

        /// <summary>
        /// アカウントログインボタンのクリック
        /// </summary>
        void OnIdPasswordConfirmClick(TransferInputPopupParts view);
    }
}
