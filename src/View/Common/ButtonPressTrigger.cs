/*
 * Mirrors the pointer's held state onto a sibling skill button view: pointer down sets its
 * pressCheck and pointer up clears it. isQuest chooses in Start whether the quest battle or the
 * guild battle view is looked up, and the handlers branch on it again, so it must not change after
 * Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Alice.View.GvgBattle;
using Alice.View.QuestBattle;


namespace Alice.View.Common
{
    public class ButtonPressTrigger :
        MonoBehaviour, 
		IEventSystemHandler, 
        IPointerDownHandler, 
        IPointerUpHandler, 
        IPointerExitHandler
    {
        //ギルドバトル・クエストバトルのスキルボタンにつけるスクリプト
		public bool isQuest;
        private GvgBattleSkillCardButtonView gvgButtonView;
        private QuestBattleSkillCardButtonView questButtonView;

		/// <summary>
		/// Only the view that matches isQuest is fetched; the other reference stays null.
		/// </summary>
		private void Start(){
            if (isQuest)
            {
                this.questButtonView = transform.GetComponent<QuestBattleSkillCardButtonView>();
            }
            else {
                this.gvgButtonView = transform.GetComponent<GvgBattleSkillCardButtonView>();
            }
		}

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (isQuest)
            {
                questButtonView.pressCheck = true;
            }
            else {
                gvgButtonView.pressCheck = true;
            }
		}

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (isQuest)
            {
                questButtonView.pressCheck = false;
            }
            else {
                gvgButtonView.pressCheck = false;
            }
        }

        /// <summary>
        /// Leaving the button does not clear pressCheck; only a pointer up does.
        /// </summary>
        public virtual void OnPointerExit(PointerEventData eventData)
        {
        }

        private void OnEnable()
        {
			
        }
    }
}
