/*
 * Button that tells the guild box gacha handler to close the detail status view. It holds no state
 * or arguments.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha
{
    /// <summary>
    /// 詳細ステータスクローズボタン
    /// </summary>
    public class GachaDetailCloseButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGachaDetailCloseButtonClick();
        }
    }
}
