/*
 * Forwards a click to the stand-by event handler together with the deck model last given through
 * SetDeckModel. That model stays null until SetDeckModel is called.
 */
using Alice.EventHandler.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestWeaponSpecialEffectButton : Common.BaseButton<IQuestUnitStandByEventHandller>
    {
        private Model.Deck.DeckModel deckModel;

        public void SetDeckModel(Model.Deck.DeckModel deckModel)
        {
            this.deckModel = deckModel;
        }

        public override void Execute(IQuestUnitStandByEventHandller controller)
        {
            controller.OnClickWeaponSpecialEffectButton(deckModel);
        }
    }
}
