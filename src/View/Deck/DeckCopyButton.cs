/*
 * A button whose Execute sends a copy request to the deck copy handler; it passes no deck id, so
 * the handler must know which deck to copy.
 */
using Alice.Controller.Deck;
using Alice.EventHandler.Deck;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Deck
{
    /// <summary>
    /// デッキの「コピー」ボタンに付随する
    /// BaseButtonのサブクラス.
    /// </summary>
    public class DeckCopyButton : BaseButton<IDeckCopyEventHandler>
    {
        public DeckCopyButton()
        {
        }

        public override void Execute(IDeckCopyEventHandler controller)
        {
            controller.OnCopy();
        }
    }
}
