/*
 * Declares two parameterless movie button calls, routable through Unity's event system because the
 * interface extends IEventSystemHandler.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    public interface IQuestAreaMovieEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// ムービーボタン押下時のイベント
        /// </summary>
        void OnClickQuestNoticeMovieButton();

        /// <summary>
        /// イントロムービーのボタン押下時
        /// </summary>
        void OnClickQuestIntroductionMovieButton();
    }
}
