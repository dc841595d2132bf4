/*
 * Asks the controller to open the web view popup when clicked, ignoring the click while its Button
 * is not interactable.
 */
using Alice.EventHandler.QuestBattle;
using Alice.Controller.QuestBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{   public class QuestBattleLegalPopupController : BaseButton<IQuestBattleUiEventHandler>
    {
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            if (!this.GetComponent<Button>().interactable) return;
            controller.OnShowWebViewPopup();
        }
    }
}
