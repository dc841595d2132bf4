/*
 * Tab button that switches the battle list between skills and arts. toggle refreshes the matching
 * list through the QuestBattleArtListView on artListView and sends OnSkillArtChangeCheck to the
 * handlers on the BaseController instance's object. It then sets the window animator's Art bool
 * from the isSkill field. Execute calls toggle with no argument.
 */
using Alice.Controller.Common;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    public class QuestBattleTapControllButtonView : BaseButton<IQuestBattleUiEventHandler>
    {
        public bool isSkill;
        [SerializeField] private Image buttonTarget;
        [SerializeField] private Sprite skillImageSpriteOn;
        [SerializeField] private Sprite skillImageSpriteOff;
        [SerializeField] private Sprite artImageSpriteOn;
        [SerializeField] private Sprite artImageSpriteOff;
        [SerializeField] private GameObject skillListView;
        [SerializeField] private GameObject artListView;
        [SerializeField] private Animator artListWindow;
        
        public void toggle(bool? toggleSwitch = null)
        {
            bool isSkill = true;
            // With an argument of true the method returns at once. An argument of false refreshes
            // the skill list and reports false, then falls through to the isSkill branch below.
            if (toggleSwitch != null)
            {
                if (toggleSwitch == isSkill && toggleSwitch != null)
                {
                    return;
                }
                artListView.GetComponent<QuestBattleArtListView>().SkillListRefresh();
                ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, edata) => { controller.OnSkillArtChangeCheck(false); });
            }

            // This branches on the serialized field, not the local variable. Example: with isSkill
            // true the art list is refreshed, handlers receive true, and the animator's Art bool
            // is set to true.
            if (this.isSkill)
            {
                artListView.GetComponent<QuestBattleArtListView>().ArtListRefresh();
                ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, edata) => { controller.OnSkillArtChangeCheck(true); });
            }
            else
            {
                artListView.GetComponent<QuestBattleArtListView>().SkillListRefresh();
                ExecuteEvents.Execute<IQuestBattleUiEventHandler>(BaseController.Instance.gameObject, null,
                    (controller, edata) => { controller.OnSkillArtChangeCheck(false); });
            }

            artListWindow.SetBool("Art", this.isSkill);
        }

        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            if (GetComponent<Button>().interactable == false)
            {
                return;
            }

            Debug.Log("Tab Clicked");
            toggle();
        }
    }
}
