/*
 * A tab button that asks the deck detail handler to switch to the DeckDetailModel.Type set on it
 * in the inspector.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.Deck;
using Alice.Model.Deck;

namespace Alice.View.Deck
{
    public class DeckDetailChangeTypeTab : BaseButton<IDeckDetailEventHandler>
    {
        [SerializeField]
        private DeckDetailModel.Type deckDetailType;

        public DeckDetailChangeTypeTab()
        {
        }

        public override void Execute(IDeckDetailEventHandler controller)
        {
            controller.OnChangeTypeTab(deckDetailType);
        }
    }
}
