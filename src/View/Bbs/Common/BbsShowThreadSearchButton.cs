/*
 * Button on the bulletin board that, when the base button class hands it the search event handler,
 * asks that handler to show the thread search through OnShowThreadSearch; it keeps no state of its
 * own.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Bbs.Common
{
    /// <summary>
    /// 掲示板 スレッド検索 ボタンクラス.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class BbsShowThreadSearchButton : BaseButton<IBbsShowThreadSearchEventHandler>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        /// <param name="controller">スレッド検索通知イベントハンドラ.</param>
        public override void Execute(IBbsShowThreadSearchEventHandler controller)
        {
            controller.OnShowThreadSearch();
        }
    }
}
