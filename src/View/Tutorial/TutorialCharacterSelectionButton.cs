/*
 * Button that reports a character pick to its selection handler, passing the master ID stored by
 * SetMstId (0 until set) together with true.
 */
namespace Alice.View.Tutorial
{
    using Alice.View.Common;
    using Alice.EventHandler.Tutorial;

    public class TutorialCharacterSelectionButton : BaseButton<ITutorialCharacterSelectionEventHandler>
    {
        private int characterMstId;

        public void SetMstId(int characterMstId)
        {
            this.characterMstId = characterMstId;
        }

        public override void Execute(ITutorialCharacterSelectionEventHandler controller)
        {
            controller.OnSelectTutorialCharacter(characterMstId, true);
        }
    }
}
