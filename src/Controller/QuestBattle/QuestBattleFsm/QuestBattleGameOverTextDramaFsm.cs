/*
 * On entry this state plays the lose sound effect and retires the user from the reflector room if
 * one exists. It then waits for the UI game-over coroutine to finish and follows onFinish.
 */
using Alice.Config.QuestBattle;
using Alice.Manager.QuestBattle;
using Aries.Common;
using Arbor;
using System.Collections;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    public class QuestBattleGameOverTextDramaFsm : QuestBattleFsmBase
    {
        [UnityEngine.SerializeField]
        private StateLink onFinish;

        public override void OnStateBegin()
        {
            StartCoroutine(this.PlayGameOverDrama());
        }

        private IEnumerator PlayGameOverDrama()
        {
            // The sound config is resolved into the shared static field before the lose sound
            // effect is read from it.
            QuestBattleFsmBase.soundConfig = DefaultContainer.Resolve<IQuestBattleSoundConfig>();
            SingletonMonoBehaviour<SoundManager>.Instance.Play(QuestBattleFsmBase.soundConfig.SeBattleLose);

            //GAME OVER
            if(QuestBattleFsmBase.reflectorRoom != null) QuestBattleFsmBase.reflectorRoom.UserRetire();
            yield return this.StartCoroutine(Controller.uiManager.PlayGameOverStart());

            this.Transition(onFinish);
        }
    }
}
