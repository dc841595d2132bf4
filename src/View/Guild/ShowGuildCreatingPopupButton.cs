/*
 * Button that, when clicked, tells the handler for players without a guild to show the guild
 * creation popup. It holds no state of its own.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド作成画面を開くボタンクラス
    /// </summary>
    public class ShowGuildCreatingPopupButton : BaseButton<INotAffiliationGuildEventHandler>
    {
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(INotAffiliationGuildEventHandler controller)
        {
            controller.OnClickShowGuildCreatingPopupButton();
        }
    }
}
