/*
 * Forwards the OK click on the cache-clear confirmation popup to the IClearCacheEventHandler,
 * passing along the CacheClearPopupView set in the Inspector so the handler receives that popup.
 */
using Alice.EventHandler.Common;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
    /// <summary>
    /// キャッシュクリアの確認ポップアップで、OKボタンを押した時のイベント処理
    /// </summary>
    public class CacheClearConfirmPopupClickButton : BaseButton<IClearCacheEventHandler>
    {
        /// <summary>
        /// ポップアップ部分のView
        /// </summary>
        [SerializeField] private CacheClearPopupView popupView;

        public override void Execute(IClearCacheEventHandler controller)
        {
            controller.OnCacheClearConfirmButtonClick(popupView);
        }
    }
    
}
