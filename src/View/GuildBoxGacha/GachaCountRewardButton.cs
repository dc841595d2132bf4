/*
 * Button that reports a click on the draw-count reward button to the guild box gacha handler,
 * passing nothing.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha 
{
    /// <summary>
    /// ガチャ回数報酬ボタン
    /// </summary>
    public class GachaCountRewardButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGachaCountRewardButtonClick();
        }
    }
}
