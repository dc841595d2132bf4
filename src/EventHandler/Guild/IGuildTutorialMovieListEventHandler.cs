using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルドチュートリアル動画一覧パーツのイベントハンドラ
    /// </summary>
    public interface IGuildTutorialMovieListEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// チュートリアル動画一覧パーツ押下
        /// </summary>
        void OnClickShowTutorialMovieList();
    }
}
