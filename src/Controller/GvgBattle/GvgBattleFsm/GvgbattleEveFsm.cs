/*
 * Drives the pre-start waiting state of the GvG battle. On entry it installs a schedule handler,
 * opens the background, initializes the header, blocks deck touches and plays the start sound.
 * Each frame it compares the current battle model's start time with its clock and follows
 * onFinishToField once the start is reached. On exit it switches the UI and stage into field mode
 * and releases the deck touch block.
 */
using UnityEngine;
using RenvaNix.Core.Extension;

namespace Alice.Controller.GvgBattle.GvgBattleFsm
{
    public class GvgBattleEveFsm : GvgBattleFsmBase
    {
        [SerializeField]
        Arbor.StateLink onFinishToField;

        public override void OnStateBegin()
        {
            Debug.Log("GvgBattleEveFsm".WithColor("silver"));

            // Installed first, so schedule pushes arriving during the wait re-order the party and
            // refresh UI data.
            SetOnSystemScheduleInfo();

            this.Controller.playManager.BackgroundOpen();
            this.Controller.uiManager.HeaderInit();
            // Decks stay untouchable for the whole wait; OnStateEnd lifts the block only after
            // field mode has been set up.
            this.Controller.uiManager.AllDeckTouchBlock(true);

            Alice.Manager.Se.SeManager.PlayGvgStartSe();
        }

        public override void OnStateEnd()
        {
            StartCoroutine(this.Controller.uiManager.SetBattleModeField(false, 0.1f, () => true, null));
            this.Controller.playManager.SetBattleModeFieldInitializable();
            this.Controller.uiManager.StartBattleFlag();
            this.Controller.uiManager.AllDeckTouchBlock(false);
        }

        void Update()
        {
            var gvgModel = Aries.Common.AriesSingleton<Alice.Model.GvgBattle.GvgBattleModelRepository>.Instance.FindCurrent();
            // Polled in Unity's Update: with StartTime 5 s ahead of Time nothing happens, and once
            // Time reaches StartTime the field transition fires.
            if (gvgModel.StartTime <= gvgModel.Time)
            {
                Transition(onFinishToField);
            }
        }

        void SetOnSystemScheduleInfo()
        {
            Debug.Log("SetOnSystemScheduleInfo".WithColor("silver"));
            onSystemScheduleInfo = (res) =>
            {
                PartySequenceChange();
                this.Controller.uiManager.DataUpdate();
            };
        }

        internal override void OnSetScreenDirection(Alice.View.Common.Direction direction)
        {
            this.Controller.playManager.HideCharacter(direction);
        }

        internal override void OnViewChatTextInStage(string val, Alice.Model.Chat.ChatStampMstModel stampModel, int type, GameObject target, bool isFront)
        {
            this.Controller.uiManager.ViewChatTextInStage(val, stampModel, type, target, this.Controller.playManager.GetTargetPositionAtFrontCamera);
        }
    }
}
