/*
 * A button whose Execute forwards to the card material selection handler's OnRecommend.
 */
using Alice.EventHandler.Card;
using Alice.View.Common;

namespace Alice.View.Card
{
	public class CardMaterialRecommendButton : BaseButton<ICardMaterialSelectionEventHandler>
	{
		public override void Execute(ICardMaterialSelectionEventHandler controller)
		{
			controller.OnRecommend();
		}
	}
}
