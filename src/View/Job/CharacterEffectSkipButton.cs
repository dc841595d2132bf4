/*
 * Skip button on the job merge effect screen: Execute receives an IJobMergeEventHandler and calls
 * its effect-skip method, and RequireComponent makes Unity keep an Image on the same object.
 */
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Job;
using Alice.Model.Character;
using Alice.Model.Common;
using Alice.Util;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Job
{
    /// <summary>
    /// ジョブ強化/合成演出画面の「スキップする」ボタン
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class CharacterEffectSkipButton : BaseButton<IJobMergeEventHandler>
    {
        /// <summary>
        /// クリックした時の処理
        /// </summary>
        /// <param name="controller"></param>
        public override void Execute(IJobMergeEventHandler controller)
        {
            controller.OnCharacterEffectSkip();
        }
    }
}
