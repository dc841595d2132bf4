using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Deck
{
    /// <summary>
    /// The id of the deck the user edited last, kept on the device.
    /// </summary>
    [Serializable]
    public class DeckLastEditValue : StoredValueBase
    {
        public int deckDataId;
    }
}
