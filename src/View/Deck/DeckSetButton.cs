/*
 * Button whose Execute calls OnSet on the supplied deck set handler.
 */
using Alice.EventHandler.Deck;
using Alice.View.Common;

namespace Alice.View.Deck
{
    public class DeckSetButton : BaseButton<IDeckSetEventHandler>
    {
        public override void Execute(IDeckSetEventHandler controller)
        {
            controller.OnSet();
        }
    }
}
