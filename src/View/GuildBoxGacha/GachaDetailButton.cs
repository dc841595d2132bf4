/*
 * Button that tells the guild box gacha handler to open the detail status view. It passes no
 * arguments.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha 
{
    /// <summary>
    /// 詳細ステータスオープンボタン
    /// </summary>
    public class GachaDetailButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.OnGachaDetailButtonClick();
        }
    }
}
