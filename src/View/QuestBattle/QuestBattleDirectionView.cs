/*
 * Ends one effect: each frame it checks whether layer 0 of its Animator is in the state named End,
 * then tells the container two levels up and deactivates itself.
 */
using UnityEngine;
using RenvaNix.Core.Observable;

namespace Alice.View.QuestBattle
{
    public class QuestBattleDirectionView : MonoBehaviour
    {

        private StateMachineObservables stateMachineObservables;

        private Animator animator;

        private QuestBattleDirectionContainerView directionContainer;


        // Use this for initialization
        void Start()
        {
            Setup();
        }

        void OnEnable()
        {
            Setup();
        }

        /// <summary>
        /// Runs from both Start and OnEnable, so references are fetched again each time the object
        /// is reactivated.
        /// </summary>
        void Setup()
        {

            this.animator = this.GetComponent<Animator>();
            this.directionContainer = this.transform.parent.parent.GetComponent<QuestBattleDirectionContainerView>();
        }

        // Update is called once per frame
        void Update()
        {

            if (this.animator.GetCurrentAnimatorStateInfo(0).IsName("End"))
            {
                OnStateMachineExit();
            }


        }

        void OnStateMachineExit()
        {
            this.directionContainer.EndDirection();
            // Deactivating stops Update, so EndDirection runs once per activation.
            this.gameObject.SetActive(false);
        }

    }
}
