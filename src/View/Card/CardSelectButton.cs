using Alice.EventHandler.Deck;
using Alice.View.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Chooses the card of a deck slot: hands its card data id to the selection handler.
    /// </summary>
    public class CardSelectButton : BaseButton<IDeckCardSelectCompleteEventHandler>
    {
        private int cardDataId;

        public void SetCardDataId(int cardDataId)
        {
            this.cardDataId = cardDataId;
        }

        public override void Execute(IDeckCardSelectCompleteEventHandler controller)
        {
            controller.OnSelectComplete(cardDataId);
        }
    }
}
