/*
 * A button that asks the battle UI handler for the transition to the result screen, at most once
 * per instance.
 */
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Venus.View.GvgBattle
{
    /// <summary>
    /// 協力者戦の結果画面へ遷移するボタン
    /// </summary>
    public class GvgBattleResultButton : BaseButton<IGvgBattleUiEventHandler>
    {
        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            if(!this.GetComponent<Button>().interactable)return;
            if (this.touchCheck) return;

            touchCheck = true;
			controller.OnResultTransition();
        }

        /// <summary>
        /// Set on the first accepted press and never cleared here, so later presses are ignored.
        /// </summary>
        private bool touchCheck = false;
    }
}
