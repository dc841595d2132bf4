/*
 * On press, shows the off-state button object, then calls OnExecute on the merge execute handler
 * that BaseButton passes in.
 */
using Alice.Controller.CardMerge;
using Alice.EventHandler.CardMerge;
using Alice.Model.Card;
using UnityEngine;
using Alice.View.Common;

namespace Alice.View.CardMerge
{
    public class CardMergeExecuteButton : BaseButton<ICardMergeExecuteEventHandler>
    {
        [SerializeField] private GameObject offButton;

		public override void Execute(ICardMergeExecuteEventHandler controller)
		{
			offButton.SetActive(true);
			controller.OnExecute();
		}
    }
}
