/*
 * A button that remembers one card's data id and reports it to the select-complete handler when
 * executed. Initialize must run before Execute, or the field's default 0 is reported.
 */
using Alice.Controller.Deck;
using Alice.EventHandler.Deck;
using Alice.Model.Card;
using Alice.View.Common;

namespace Alice.View.Deck
{
    public class DeckCardSelectCompleteButton : BaseButton<IDeckCardSelectCompleteEventHandler>
    {
        private int cardDataId;

        public DeckCardSelectCompleteButton()
        {
        }

        public void Initialize(CardModel newCardModel)
        {
            this.cardDataId = newCardModel.CardDataId;
        }

        public override void Execute(IDeckCardSelectCompleteEventHandler controller)
        {
            controller.OnSelectComplete(cardDataId);
        }
    }
}
