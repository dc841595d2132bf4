/*
 * Button that calls OnEdit, with no arguments, on its IDeckCardEditEventHandler.
 */
using Alice.View.Common;
using Alice.EventHandler.Deck;
using UnityEngine;

namespace Alice.View.Deck
{
    public class DeckCardEditButton : BaseButton<IDeckCardEditEventHandler>
    {
        public override void Execute(IDeckCardEditEventHandler controller)
        {
            controller.OnEdit();
        }
    }
}
