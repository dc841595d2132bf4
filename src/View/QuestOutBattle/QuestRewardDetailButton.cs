/*
 * Execute receives an IQuestUnitStandByEventHandller and calls its OnClickRewardDetailButton
 * without passing any data.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.QuestOutBattle;
using UnityEngine.EventSystems;

namespace Alice.View.QuestOutBattle
{
    public class QuestRewardDetailButton : BaseButton<IQuestUnitStandByEventHandller>
    {
        public override void Execute(IQuestUnitStandByEventHandller controller)
        {
            controller.OnClickRewardDetailButton();
        }
    }
}
