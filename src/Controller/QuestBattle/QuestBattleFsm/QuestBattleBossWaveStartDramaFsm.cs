/*
 * Runs the boss-wave lead-in state. On entry it jumps straight to the BossWave state if no
 * right-side member is alive. Otherwise it resets the own member's enemy target rank to 0 and
 * starts a coroutine. That coroutine waits the configured wave-change duration, plays the
 * boss-wave sound effect and follows the onFinish link. While the component updates,
 * CheckTargetting(false) keeps the art and skill controls grayed out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config.QuestBattle;
using Alice.Model.QuestBattle;
using Alice.View.QuestBattle;
using Aries.Http;
using Aries.Common;
using Alice.Net.Socket.QuestBattle;
using UnityEngine;
using Arbor;
using UniRx;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    /// <summary>
    /// Waveボス演出Fsm.
    /// </summary>
    public class QuestBattleBossWaveStartDramaFsm : QuestBattleFsmBase
    {
        /// <summary>
        /// 演出の再生完了後の遷移先.
        /// </summary>
        [SerializeField]
        private StateLink onFinish;

        /// <summary>
        /// ステートの開始時処理.
        /// </summary>
        public override void OnStateBegin()
        {
            //遅延Socket処理で最後のWaveにすでに到達している場合（ボスの演出なしで即勝利）は即「ボス以外の掃討中」へ
            if (IsWaveFinished())
            {
                Debug.LogWarning("QuestBattleBossWaveStartDramaFsm transition direct!");
                // Leaves through the named state rather than through onFinish, and the return
                // skips the drama coroutine, so no sound plays and the target rank is not reset.
                TransitionDirect(QuestBattleState.BossWave);
                return;
            }

            //敵ターゲットを設定しないとダメージの取得位置でNullとなるよ
            QuestBattleMemberModel own = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
            own.EnemyTargetMemberRank = 0;

            //ボス演出
            StartCoroutine(PlayBossWaveStartDrama());
        }

        /// <summary>
        /// Waveボス演出を再生.
        /// </summary>
        /// <returns>The wave start drama.</returns>
        private IEnumerator PlayBossWaveStartDrama()
        {
            //Waveボス演出を再生
            float duration = DefaultContainer.Resolve<IQuestBattleConfig>().WaveChangeDuration;
            yield return new WaitForSeconds(duration);

            //ボスのウェーブの曲を再生
            soundConfig = DefaultContainer.Resolve<IQuestBattleSoundConfig>();
            // Assigns the static soundConfig, which every state of the base class shares, then
            // plays the effect with false as the second argument.
            SoundManager.Instance.Play(soundConfig.SeQuestBossWave, false);

            Transition(onFinish);
        }

        /// <summary>
        /// ウェーブが全て掃討されたかどうかを判定.
        /// </summary>
        private bool IsWaveFinished()
        {
            IEnumerable<QuestBattleMemberModel> rhsMembers = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySideIsAlive(Config.Battle.SideType.Rhs);
            // Enumerates every alive right-side member; the wave counts as finished only when that
            // count is zero.
            if (rhsMembers.Count() > 0)
            {
                return false;
            }
            return true;
        }

        void Update()
        {
            // Passing false means enemy hits are not gathered during the drama, so a tap can only
            // pick a Player-tagged character.
            CheckTargetting(false);
        }
    }
}
