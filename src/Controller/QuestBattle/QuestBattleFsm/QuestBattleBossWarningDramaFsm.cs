/*
 * Boss warning state that plays nothing and follows its onFinish link as soon as the state begins.
 */
using UnityEngine;
using Arbor;
using Alice.Config;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    /// <summary>
    /// ボス登場演出
    /// </summary>
    public class QuestBattleBossWarningDramaFsm : QuestBattleFsmBase
    {
        [SerializeField]
        private StateLink onFinish;

        public override void OnStateBegin()
        {
            Transition(onFinish);
        }
    }
}
