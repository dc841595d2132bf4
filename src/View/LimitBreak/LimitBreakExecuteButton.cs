/*
 * On execute, activates the offButton object and then tells ILimitBreakExecuteEventHandler to run
 * the limit break.
 */
using Alice.EventHandler.LimitBreak;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.LimitBreak
{
    public class LimitBreakExecuteButton : BaseButton<ILimitBreakExecuteEventHandler>
    {
        [SerializeField]
        private GameObject offButton;
        public override void Execute(ILimitBreakExecuteEventHandler controller)
        {
            offButton.SetActive(true);
            controller.OnLimitBreakExecute();
        }
    }
}
