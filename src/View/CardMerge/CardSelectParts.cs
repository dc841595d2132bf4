/*
 * Merge-screen button typed to the material-selection event handler, holding a serialized card
 * view reference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    public class CardSelectParts : Common.BaseButton<EventHandler.CardMerge.ICardMergeSelectMaterialEventHandler>
    {
        [SerializeField]
        private Card.CardView materialCard;

        public override void Execute(EventHandler.CardMerge.ICardMergeSelectMaterialEventHandler controller)
        {
        }
    }
}
