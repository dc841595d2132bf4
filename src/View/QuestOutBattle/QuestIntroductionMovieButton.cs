/*
 * On click, calls OnClickQuestIntroductionMovieButton on the area movie handler with no data, so
 * the handler decides which movie plays.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Plays the quest area's introduction movie.
    /// </summary>
    public class QuestIntroductionMovieButton : BaseButton<IQuestAreaMovieEventHandller>
    {
        public override void Execute(IQuestAreaMovieEventHandller controller)
        {
            controller.OnClickQuestIntroductionMovieButton();
        }
    }
}
