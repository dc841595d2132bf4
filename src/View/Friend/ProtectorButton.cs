/*
 * When Execute is called, this button passes the press to the collection event handler it
 * receives, calling OnProtectorButtonClicked and doing nothing else.
 */
using Alice.EventHandler.Common;
using Alice.EventHandler.Collection;
using Alice.View.Common;
using Alice.Util;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Friend
{
    /// <summary>
    /// プロテクタボタンビュークラス
    /// </summary>
    public class ProtectorButton : BaseButton<ICollectionEventHandler>
    {
        /// <summary>
        /// ボタン押下処理
        /// </summary>
        /// <param name="controller">インターフェース</param>
        public override void Execute(ICollectionEventHandler controller)
        {
            controller.OnProtectorButtonClicked();
        }
    }
}
