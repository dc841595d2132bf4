using UnityEngine.EventSystems;

namespace Alice.EventHandler.Transfer
{
    /// <summary>
    /// 引継ぎ設定のイベントハンドラ
    /// </summary>
    public interface ITransferSettingEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// id / password ログインボタンクリック時
        /// </summary>
        void OnIdPasswordConfirmClick();
    }
}
