/*
 * Button that asks the guild box gacha handler to skip the running gacha movie. It passes no
 * arguments.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha 
{
    /// <summary>
    /// ガチャムービースキップボタン
    /// </summary>
    public class GachaMovieSkipButton : BaseButton<IGuildBoxGachaEventHandler>
    {
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildBoxGachaEventHandler controller)
        {
            controller.SkipMovie();
        }
    }
}
