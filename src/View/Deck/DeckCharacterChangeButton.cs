/*
 * A button whose Execute asks the deck detail handler to change the deck's character.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.Deck;

namespace Alice.View.Deck
{
    public class DeckCharacterChangeButton : BaseButton<IDeckDetailEventHandler>
    {
        public DeckCharacterChangeButton()
        {
        }

        public override void Execute(IDeckDetailEventHandler controller)
        {
            controller.OnChangeCharacter();
        }
    }
}
