/*
 * Result-screen OK button whose BaseButton override, Execute, forwards each click to the handler's
 * OnClickOkButton and does nothing else.
 */
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestResultOkButton : BaseButton<IQuestResultOkButtonEventHandller>
    {

        /// <summary>
        /// クリック時の呼び出し
        /// </summary>
        /// <param name="controller">コントローラー</param>
        public override void Execute(IQuestResultOkButtonEventHandller controller)
        {

            controller.OnClickOkButton();
        }
    }
}
