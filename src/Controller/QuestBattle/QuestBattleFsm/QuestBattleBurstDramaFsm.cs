/*
 * Declares a burst-drama state whose lifecycle hooks and Update are all empty, so entering it does
 * nothing visible and nothing in this class follows its onFinish link; a transition out has to
 * come from elsewhere.
 */
using Alice.Config.QuestBattle;
using Alice.Model.QuestBattle;
using Alice.View.QuestBattle;
using Aries.Http;
using Aries.Common;
using Alice.Net.Socket.QuestBattle;
using Alice.Config.Battle;
using UnityEngine;
using Arbor;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    /// <summary>
    /// メンバーのバーストドラマFsm.
    /// </summary>
    public class QuestBattleBurstDramaFsm : QuestBattleFsmBase
    {
        /// <summary>
        /// 演出の再生完了後の遷移先.
        /// </summary>
        [SerializeField]
        private StateLink onFinish;

        public override void OnStateAwake()
        {
        }

        void Start()
        {
        }

        /// <summary>
        /// ステートの開始時処理.
        /// </summary>
        public override void OnStateBegin()
        {
        }

        /// <summary>
        /// ステートの終了時処理.
        /// </summary>
        public override void OnStateEnd()
        {
        }

        void Update()
        {
        }
    }
}
