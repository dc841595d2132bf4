/*
 * Moves the player's view from the field into siege mode. OnStateBegin installs socket handlers,
 * resolves the BGM config once, and starts TransitionAsync. That coroutine restarts the BGM
 * coroutine right away, then waits for the play manager's pending action. It then runs the UI and
 * stage siege switches side by side and follows onFinishToSiege when both finish. Schedule pushes
 * received meanwhile reach only the UI, with Siege as the mode, after 0.2 s.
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
    public class GvgBattleFieldToSiegeFsm : GvgBattleFsmBase
    {
        [SerializeField]
        Arbor.StateLink onFinishToSiege;

        /// <summary>
        /// Resolved on the first entry and reused; PlayBgmAsync reads FinalSection from it.
        /// </summary>
        ICommonBgmConfig commonBgmConfig;

        public override void OnStateBegin()
        {
            Debug.Log("GvgBattleFieldToSiegeFsm".WithColor("grey"));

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
            StartCoroutine(this.Controller.playManager.WaitActionAsync(() => isFinished = true));

            // Unlike the recovery transition, the BGM switch starts before the wait on the play
            // manager. Any earlier bgmAsync is stopped first, so only one stays pending.
            if (bgmAsync != null)
            {
                this.Controller.StopCoroutine(bgmAsync);
            }
            bgmAsync = PlayBgmAsync();
            this.Controller.StartCoroutine(bgmAsync);

            yield return new WaitUntil(() => isFinished);

            bool isUiFinished = false;
            bool isPlayFinished = false;
            // Here the predicate comes before the completion callback; the UI coroutine polls
            // isPlayFinished to keep in step with the stage coroutine started below.
            StartCoroutine(this.Controller.uiManager.SetBattleModeSiege(true, () => isPlayFinished, () => { isUiFinished = true; }));
            StartCoroutine(this.Controller.playManager.SetBattleModeSiegeFromField(() => { isPlayFinished = true; }));

            yield return new WaitUntil(() => isUiFinished && isPlayFinished);

            Transition(onFinishToSiege);
        }

        public override void OnStateEnd()
        {
        }

        IEnumerator PlayBgmAsync()
        {
            var gvgModel = AriesSingleton<Alice.Model.GvgBattle.GvgBattleModelRepository>.Instance.FindCurrent();
            double seconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;
            // With 20 s left and a FinalSection entry of 30, the coroutine ends without touching
            // the music.
            if (seconds <= commonBgmConfig.FinalSection[gvgModel.SoundType])
            {
                // 戦闘終了演出に入っていたらBGM再生しない
                yield break;
            }

            // SP演出中ならBGM切り替えを待つ
            yield return new WaitWhile(() => this.Controller.playManager.SpModeCheck);

            // Stops every track before the cover sound and the siege BGM, so they do not overlap.
            SoundManager.Instance.StopBgmAll();
            SeManager.PlaySiegeToFieldBgmCoverSe();

            PlaySiegeBgm();
        }

        void SetOnUserAct()
        {
            // An empty handler replaces any earlier one, so user acts arriving in this state are
            // ignored.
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
                    // Influence data is applied immediately; only the UI update below is delayed.
                    UpdateByInfluenceForSystemAiAct(res.systemAiAct.influence);
                }

                this.Controller.StartCoroutine(ScheduleAsync(res));
            };
        }

        IEnumerator ScheduleAsync(GvgBattleSystemScheduleInfoRes res)
        {
            // 0.2秒待つ
            yield return new WaitForSeconds(0.2f);

            // Only the UI handles the schedule here, 0.2 s after the push; the stage manager is
            // not called in this state.
            this.Controller.uiManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Siege, this.Controller.OnCharacterDie);
        }

        internal override void OnSetScreenDirection(Alice.View.Common.Direction direction)
        {
            this.Controller.playManager.HideCharacter(direction);
        }

        internal override GvgBattleSiegeMode OnGetSiegeMode()
        {
            return GvgBattleSiegeMode.Siege;
        }

        internal override void OnViewChatTextInStage(string val, Alice.Model.Chat.ChatStampMstModel stampModel, int type, GameObject target, bool isFront)
        {
            // Unlike the recovery transition, chat is shown whether or not isFront is set.
            this.Controller.uiManager.ViewChatTextInStage(val, stampModel, type, target, this.Controller.playManager.GetTargetPositionAtFrontCamera);
        }
    }
}
