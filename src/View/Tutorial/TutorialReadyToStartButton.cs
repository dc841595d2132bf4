/*
 * Button that calls OnReadyToStart on the tutorial name handler when the base button dispatches
 * its click.
 */
using Alice.EventHandler.Tutorial;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Tutorial
{
    /// <summary>
    /// 入力完了ボタン
    /// </summary>
    public class TutorialReadyToStartButton : BaseButton<ITutorialNameEventHandler>
    {
        public override void Execute(ITutorialNameEventHandler controller)
        {
            controller.OnReadyToStart();
        }
    }
}
