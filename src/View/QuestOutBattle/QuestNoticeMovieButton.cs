/*
 * A button that, when executed, calls the area movie handler's OnClickQuestNoticeMovieButton.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
    public class QuestNoticeMovieButton : BaseButton<IQuestAreaMovieEventHandller>
    {
        public override void Execute(IQuestAreaMovieEventHandller controller)
        {
            controller.OnClickQuestNoticeMovieButton();
        }
        
    }
}
