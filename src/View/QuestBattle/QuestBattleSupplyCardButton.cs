/*
 * Supply card button that disables itself before calling OnClickSupplyCard, so further taps are
 * ignored until other code makes it interactable again. Its label is exposed so that code can
 * change it.
 */
using Alice.Manager.QuestBattle;
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.QuestBattle;
using Alice.View.Common;

namespace Alice.View.QuestBattle
{
    public class QuestBattleSupplyCardButton : BaseButton<IQuestBattleUiEventHandler>
    {
        [SerializeField] private Text supplyCardButtonText;

        public Text SupplyCardButtonText
        {
            get { return supplyCardButtonText;}
        }

        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            GetComponent<Button>().interactable = false;
            controller.OnClickSupplyCard();
        }
    }
}
