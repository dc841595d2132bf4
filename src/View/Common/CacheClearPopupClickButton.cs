/*
 * Forwards a click on the cache-clear button to the IClearCacheEventHandler's
 * OnCacheClearButtonClick with no arguments, so what happens next is left entirely to the handler.
 */
using Alice.EventHandler.Common;
using Alice.View.Common;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
    /// <summary>
    /// キャッシュクリアボタンを押した時のハンドラ
    /// </summary>
    public class CacheClearPopupClickButton : BaseButton<IClearCacheEventHandler>
    {
        public override void Execute(IClearCacheEventHandler controller)
        {
            controller.OnCacheClearButtonClick(); 
        }
    }
    
}
