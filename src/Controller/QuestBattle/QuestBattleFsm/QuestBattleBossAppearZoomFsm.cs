/*
 * Boss appear state: on begin it plays BGM, flags the start of the camera zoom, waits for the UI's
 * boss appear drama plus one more second, then follows onFinish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Arbor;
using Alice.Config;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    public class QuestBattleBossAppearZoomFsm : QuestBattleFsmBase
    {
        [SerializeField]
        private StateLink onFinish;

        public override void OnStateBegin()
        {
            StartCoroutine(PlayBossAppearStartDrama());
        }

        private IEnumerator PlayBossAppearStartDrama()
        {
            this.PlayBgm();

            Controller.playManager.EnemyZoomUpStartFlag();      // カメラ寄せ開始
            // The coroutine waits for the whole boss appear drama to finish before the one second
            // pause.
            yield return StartCoroutine(Controller.uiManager.PlayBossAppear(1));

            yield return new WaitForSeconds(1f);
            Transition(onFinish);
        }
        private void Update(){ CheckTargetting(false);}
    }
}
