/*
 * Button that forwards a click to the guild tutorial movie list handler so it can show the list.
 * It carries no state.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild 
{
    /// <summary>
    /// ギルドチュートリアル動画リストボタンクラス
    /// </summary>
    public class GuildTutorialMovieListButton : BaseButton<IGuildTutorialMovieListEventHandler>
    {
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildTutorialMovieListEventHandler controller)
        {
            controller.OnClickShowTutorialMovieList();
        }
    }
}
