/*
 * Button that, when its base class runs it with a guild tutorial movie handler, asks that handler
 * to play the movie pattern chosen in the Inspector.
 */
using Alice.Controller.Tutorial;
using Alice.EventHandler.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Guild 
{
    /// <summary>
    /// ギルドチュートリアル動画再生を行うボタンクラス
    /// </summary>
    public class GuildTutorialMovieButton : BaseButton<IGuildTutorialMovieEventHandler> 
    {
        /// <summary>
        /// Serialized in the prefab and passed unchanged on every click.
        /// </summary>
        [SerializeField] private MoviePattern tutorialMoviePattern;

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildTutorialMovieEventHandler controller)
        {
            controller.OnClickTutorialMovieButton(tutorialMoviePattern);
        }
    }
}
