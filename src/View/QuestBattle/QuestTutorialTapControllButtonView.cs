/*
 * Tutorial tab button that, when interactable, forwards its inspector-set isSkill flag to
 * OnTapControllButton.
 */
using Alice.View.Common;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.QuestBattle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    public class QuestTutorialTapControllButtonView : BaseButton<IQuestTutorialEventHandler>
    {
        public bool isSkill;
        [SerializeField] private GameObject skillListView;
        [SerializeField] private GameObject artListView;
        [SerializeField] private Animator artListWindow;
        
        public override void Execute(IQuestTutorialEventHandler controller)
        {
            if (GetComponent<Button>().interactable == false)
            {
                return;
            }
            
            // This class changes no views itself; the list and animator fields are not touched
            // here.
            controller.OnTapControllButton(isSkill);
        }
    }
}
