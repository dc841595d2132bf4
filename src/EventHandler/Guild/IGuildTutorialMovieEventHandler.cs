using Alice.Controller.Tutorial;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルドチュートリアル動画パーツのイベントハンドラ
    /// </summary>
    public interface IGuildTutorialMovieEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// チュートリアル動画押下
        /// </summary>
        /// <param name="tutorialMoviePattern">チュートリアル動画パターン</param>
        void OnClickTutorialMovieButton(MoviePattern tutorialMoviePattern);
    }
}
