/*
 * Button that asks the guild box gacha opening handler to skip the opening movie. It holds no
 * state.
 */
using Alice.EventHandler.GuildBoxGacha;
using Alice.View.Common;

namespace Alice.View.GuildBoxGacha 
{
    /// <summary>
    /// オープニングムービースキップボタン
    /// </summary>
    public class GachaOPMovieSkipButton : BaseButton<IGuildBoxGachaOPEventHandler>
    {
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildBoxGachaOPEventHandler controller)
        {
            controller.SkipMovie();
        }
    }
}
