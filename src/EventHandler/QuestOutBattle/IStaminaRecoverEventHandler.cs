using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    /// <summary>
    /// スタミナ回復(AP回復)ボタン押下時のイベントハンドラ
    /// </summary>
    public interface IStaminaRecoverEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// スタミナ回復ボタンクリック (ポップアップ表示)
        /// </summary>
        void OnClickStaminaRecoverButton(bool isEnoughCoin, PopupView popupView);
    }
}
