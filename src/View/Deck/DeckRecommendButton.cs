/*
 * Button whose Execute calls OnRecommend on the supplied deck recommend event handler.
 */
using Alice.EventHandler.Deck;
using Alice.View.Common;

namespace Alice.View.Deck
{
    public class DeckRecommendButton : BaseButton<IDeckRecommendEventHandler>
    {
        public override void Execute(IDeckRecommendEventHandler controller)
        {
            controller.OnRecommend();
        }
    }
}
