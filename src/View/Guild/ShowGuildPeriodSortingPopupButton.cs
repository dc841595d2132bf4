/*
 * Button that asks the guild ranking handler to show the period sorting popup. It holds no state
 * and passes no arguments.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild 
{
    /// <summary>
    /// 期間並び替えポップアップ表示ボタンクラス
    /// </summary>
    public class ShowGuildPeriodSortingPopupButton : BaseButton<IGuildRankingEventHandler>
    {

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildRankingEventHandler controller)
        {
            controller.OnClickShowGuildPeriodSortingPopupButton();
        }
    }
}
