/*
 * Tutorial quest start button: when the base button dispatches a click, it calls the
 * start-tutorial handler on the controller it is given.
 */
using UnityEngine;
using DG.Tweening;
using Alice.View.Common;
using UnityEngine.UI;
using Alice.EventHandler.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// 冒険開始ボタン
    /// </summary>
    public class TutorialQuestStartButton : BaseButton<ITutorialQuestUnitStandByEventHandller>
    {
        public override void Execute(ITutorialQuestUnitStandByEventHandller controller)
        {
            controller.OnClickTutorialStartButton();
        }
    }
}
