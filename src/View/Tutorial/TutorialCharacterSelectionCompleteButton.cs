/*
 * Button that tells its selection handler that the character choice is complete.
 */
namespace Alice.View.Tutorial
{
    using Alice.View.Common;
    using Alice.EventHandler.Tutorial;

    public class TutorialCharacterSelectionCompleteButton : BaseButton<ITutorialCharacterSelectionEventHandler>
    {
        public override void Execute(ITutorialCharacterSelectionEventHandler controller)
        {
            controller.OnCompleteSelection();
        }
    }
}
