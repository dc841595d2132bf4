/*
 * A button typed to the card refine event handler, adding nothing to BaseButton.
 */
using Alice.EventHandler.Card;

namespace Alice.View.Card.RefinePopup {
	public class CardRefineButton : Common.BaseButton<ICardRefineEventHandler> {
	}
}
