/*
 * Forwards a click on the menu's home button to the controller, which is asked to show the retire
 * popup instead of acting directly.
 */
using Alice.EventHandler.QuestBattle;
using Alice.Controller.QuestBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Common
{
	/// <summary>
    /// クエストバトル画面(メニュー盤面)専用ホームボタン
    /// </summary>
    public class QuestBattleMenuHomeButtonView : BaseButton<IQuestBattleUiEventHandler>
    {
        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            controller.OnClickShowRetirePopup();
        }
    }

}
