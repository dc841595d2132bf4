/*
 * A button that, through BaseButton, calls OnCharacterButtonClicked on the collection event
 * handler.
 */
using Alice.EventHandler.Collection;
using Alice.View.Common;

namespace Alice.View.Friend
{
    public class CharacterButton : BaseButton<ICollectionEventHandler>
    {
        public override void Execute(ICollectionEventHandler controller)
        {
            controller.OnCharacterButtonClicked();
        }
    }
}
