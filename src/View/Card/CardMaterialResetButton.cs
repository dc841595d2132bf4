/*
 * A button whose Execute calls OnReset on the card material selection handler passed in.
 */
using Alice.EventHandler.Card;
using Alice.View.Common;

namespace Alice.View.Card
{
	public class CardMaterialResetButton : BaseButton<ICardMaterialSelectionEventHandler>
	{
		public override void Execute(ICardMaterialSelectionEventHandler controller)
		{
			controller.OnReset();
		}
	}
}
