/*
 * Passes a quest-button click to the IMyPageEventHandler's OnQuestButtonClicked; the button
 * carries no data of its own.
 */
using Alice.EventHandler.MyPage;
using Alice.View.Common;

namespace Alice.View.MyPage
{
    /// <summary>
    /// クエストボタン
    /// </summary>
    public class QuestButton : BaseButton<IMyPageEventHandler>
    {
        /// <summary>
        /// 実行.
        /// </summary>
        /// <param name="controller"></param>
        public override void Execute(IMyPageEventHandler controller)
        {
            controller.OnQuestButtonClicked();
        }
    }
}
