using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Selects the stage a joined player is playing; disabling the component disables the click.
    /// </summary>
    public class QuestJoinStageSelectButton : BaseButton<IQuestJoinStageSelectButtonEventHandller>
    {
        private int questDataId;

        public void SetQuestDataId(int questDataId)
        {
            this.questDataId = questDataId;
        }

        public override void Execute(IQuestJoinStageSelectButtonEventHandller controller)
        {
            if (!enabled)
            {
                return;
            }
            controller.OnClickJoinStageSelectButton(questDataId);
        }
    }
}
