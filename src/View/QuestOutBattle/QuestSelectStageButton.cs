/*
 * Stage selection button. SetQuestStageMstId copies the stage master id and the stage status from
 * the stage model and makes the UI Button interactable only when CanPlayStage is true. Execute
 * forwards the stored id and status to OnClickSelectStageButton.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;
using Alice.Model.QuestOutBattle;
namespace Alice.View.QuestOutBattle
{
	/// <summary>
	/// クエストステージ選択
	/// </summary>
    public class QuestSelectStageButton : BaseButton<IQuestSelectStageButtonEventHandller>
    {
        /// <summary>
		/// クエストステージのid
		/// </summary>
		private int questStageMstId;


        /// <summary>
        /// クエストステージ（エリア）のステータス
        /// </summary>
        private QuestStageStatueType stageStatus;

        public void SetQuestStageMstId(QuestAliceStageModel questAliceStageModel)
        {

            // A null model logs an error and returns, leaving the id, the status and the button's
            // interactable state as they were.
            if (questAliceStageModel == null)
            {
                UnityEngine.Debug.LogError("questAliceStageModel is null!!!");
                return;
            }

            questStageMstId = questAliceStageModel.QuestStageMstModel.QuestStageMstId;

            stageStatus = questAliceStageModel.QuestAliceStageDataModel.StageStatus;

            // Needs a UnityEngine.UI.Button on the same GameObject, since it is fetched with
            // GetComponent on each call.
            GetComponent<UnityEngine.UI.Button>().interactable =
                    questAliceStageModel.CanPlayStage;
                    

        }

        /// <summary>
        /// クリック処理
        /// </summary>
        /// <param name="controller"></param>
        public override void Execute(IQuestSelectStageButtonEventHandller controller)
        {
            controller.OnClickSelectStageButton(questStageMstId, stageStatus);
        }


    }
}
