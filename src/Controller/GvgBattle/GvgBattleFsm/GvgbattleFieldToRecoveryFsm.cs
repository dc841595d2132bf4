/*
 * Moves the player's view from the field to the recovery area. OnStateBegin installs socket
 * handlers, resolves the BGM config once, and starts TransitionAsync. That coroutine waits for the
 * play manager's pending action, then runs the UI and stage recovery switches side by side while
 * restarting the BGM coroutine. It follows onFinishToRecovery only after both switches report
 * completion. Schedule pushes received in the meantime are applied with Recovery as the siege
 * mode, after short delays.
 */
using System.Collections;
using Aries.Common;
using UnityEngine;
using RenvaNix.Manager.Sound;
using RenvaNix.Core.Extension;
using Alice.Data.GvgBattle;
using Alice.Model.Mst;
using Alice.Net.Http.GvgBattle;
using Alice.Net.Socket.GvgBattle.Response;
using Alice.View.Common;
using Alice.Manager.Se;
using Alice.Config;

namespace Alice.Controller.GvgBattle.GvgBattleFsm
{
    public class GvgBattleFieldToRecoveryFsm : GvgBattleFsmBase
    {
        [SerializeField]
        Arbor.StateLink onFinishToRecovery;

        /// <summary>
        /// Resolved on the first entry and reused afterwards; PlayBgmAsync reads FinalSection from
        /// it, so it must be set before that coroutine starts.
        /// </summary>
        ICommonBgmConfig commonBgmConfig;

        public override void OnStateBegin()
        {
            Debug.Log("GvgBattleFieldToRecoveryFsm".WithColor("darkblue"));

            SetOnUserAct();
            SetOnSystemScheduleInfo();

            this.Controller.uiManager.CounterVisiblePossible();

            if (commonBgmConfig == null)
            {
                commonBgmConfig = DefaultContainer.Resolve<ICommonBgmConfig>();
            }

            StartCoroutine(TransitionAsync());
        }

        IEnumerator TransitionAsync()
        {
            bool isFinished = false;
            // Gate: the recovery switch does not begin until the play manager reports that its
            // pending action has finished.
            StartCoroutine(this.Controller.playManager.WaitActionAsync(() => { isFinished = true; }));
            yield return new WaitUntil(() => isFinished);

            bool isUiFinished = false;
            bool isPlayFinished = false;
            // The UI coroutine gets a completion callback plus a predicate that reports whether
            // the stage side is done, so it can synchronize with the play manager coroutine
            // started next.
            StartCoroutine(this.Controller.uiManager.SetBattleModeRecovery(true, () => { isUiFinished = true; }, () => isPlayFinished));
            StartCoroutine(this.Controller.playManager.SetBattleModeRecoveryFromField(() => { isPlayFinished = true; }));

            // bgmAsync is a shared field; stopping the earlier coroutine before starting a new one
            // leaves only one BGM switch pending. It runs on the Controller rather than on this
            // state.
            if (bgmAsync != null)
            {
                this.Controller.StopCoroutine(bgmAsync);
            }
            bgmAsync = PlayBgmAsync();
            this.Controller.StartCoroutine(bgmAsync);

            yield return new WaitUntil(() => isUiFinished && isPlayFinished);

            Transition(onFinishToRecovery);
        }

        public override void OnStateEnd()
        {
        }

        IEnumerator PlayBgmAsync()
        {
            var gvgModel = AriesSingleton<Alice.Model.GvgBattle.GvgBattleModelRepository>.Instance.FindCurrent();
            // Remaining battle time: with 20 s left and a FinalSection entry of 30 for this
            // SoundType, the coroutine exits and the current music keeps playing.
            double seconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;
            if (seconds <= commonBgmConfig.FinalSection[gvgModel.SoundType])
            {
                // 戦闘終了演出に入っていたらBGM再生しない
                yield break;
            }

            // SP演出中ならBGM切り替えを待つ
            yield return new WaitWhile(() => this.Controller.playManager.SpModeCheck);

            // All BGM is stopped before the transition sound and the recovery track start, so no
            // two tracks overlap.
            SoundManager.Instance.StopBgmAll();
            SeManager.PlayFieldToRecoverySe();

            PlayRecoveryBgm();
        }

        void SetOnUserAct()
        {
            // An empty handler replaces any earlier one, so user acts that arrive during this
            // transition are ignored.
            onUserAct = (res) =>
            {
                // とくに処理なし
            };
        }

        void SetOnSystemScheduleInfo()
        {
            onSystemScheduleInfo = (res) =>
            {
                // プラグインからのインフルエンススキップ情報を取得
                if (res.systemAiAct != null && res.systemAiAct.influence != null)
                {
                    // Influence data is applied at once, ahead of the delayed scheduling below.
                    UpdateByInfluenceForSystemAiAct(res.systemAiAct.influence);
                }

                this.Controller.StartCoroutine(ScheduleAsync(res));
            };
        }

        IEnumerator ScheduleAsync(GvgBattleSystemScheduleInfoRes res)
        {
            // 0.2秒待つ
            yield return new WaitForSeconds(0.2f);
            // 処理
            this.Controller.playManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Recovery);
            // 0.5秒待つ
            yield return new WaitForSeconds(0.5f);

            // The stage gets the schedule after 0.2 s and the UI 0.5 s after that, so stage
            // changes land before the UI reacts; OnCharacterDie is handed on for the UI to call.
            this.Controller.uiManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Recovery, this.Controller.OnCharacterDie);
        }

        internal override void OnSetScreenDirection(Alice.View.Common.Direction direction)
        {
            this.Controller.playManager.HideCharacter(direction);
        }

        internal override GvgBattleSiegeMode OnGetSiegeMode()
        {
            return GvgBattleSiegeMode.Recovery;
        }

        internal override void OnViewChatTextInStage(string val, Alice.Model.Chat.ChatStampMstModel stampModel, int type, GameObject target, bool isFront)
        {
            // Only front-facing chat is shown in this state; other messages are dropped.
            if (isFront)
            {
                this.Controller.uiManager.ViewChatTextInStage(val, stampModel, type, target, this.Controller.playManager.GetTargetPositionAtFrontCamera);
            }
        }
    }
}
