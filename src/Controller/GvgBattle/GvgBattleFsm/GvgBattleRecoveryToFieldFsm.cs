/*
 * Plays the hand-over from recovery mode back to field mode, as a short-lived Arbor state. On
 * entry it resolves the BGM config once, starts the UI and play transitions side by side and
 * restarts the BGM coroutine. It then waits until both transitions report done, hides the center
 * character and follows onFinishToField. While it runs, user-act responses are dropped and
 * schedule updates reach only the UI, tagged as Field.
 */
namespace Alice.Controller.GvgBattle.GvgBattleFsm
{
    using System.Collections;
    using Alice.Controller.Common;
    using Alice.Data.GvgBattle;
    using Alice.Manager.Se;
    using Alice.Model.Chat;
    using Alice.Model.GvgBattle;
    using Alice.Net.Socket.GvgBattle.Response;
    using Alice.View.Common;
    using Alice.Config;
    using Arbor;
    using Aries.Common;
    using UnityEngine;
    using RenvaNix.Core.Common;
    using RenvaNix.Core.Extension;
    using RenvaNix.Manager.Sound;
    #pragma warning disable 0649

    public class GvgBattleRecoveryToFieldFsm : GvgBattleFsmBase
    {
        #region SerializeField

        [SerializeField]
        StateLink onFinishToField;

        #endregion
        #region ICustomArborFSM

        /// <summary>
        /// Resolved on the first entry and reused afterwards. PlayBgmAsync reads it, which works
        /// because OnStateBegin resolves it before starting TransitionAsync.
        /// </summary>
        ICommonBgmConfig commonBgmConfig;

        public override void OnStateBegin()
        {
            Debug.Log("GvgBattleRecoveryToFieldFsm".WithColor("silver"));
            SetOnUserAct();
            SetOnSystemScheduleInfo();
            if (commonBgmConfig == null)
            {
                commonBgmConfig = DefaultContainer.Resolve<ICommonBgmConfig>();
            }
            StartCoroutine(TransitionAsync());
        }

        IEnumerator TransitionAsync()
        {
            // Each flag is set by one manager's completion callback. The UI side also gets a
            // reader of isPlayFinished, so it can wait on the play side.
            var isUiFinished = false;
            var isPlayFinished = false;

            StartCoroutine(Controller.uiManager.SetBattleModeField(true, 1f, () => isPlayFinished, () =>
            {
                isUiFinished = true;
            }));

            StartCoroutine(Controller.playManager.SetBattleModeFieldFromRecovery(() =>
            {
                isPlayFinished = true;

            }));

            // Any earlier BGM coroutine is stopped on Controller, where it was started, so two BGM
            // sequences do not overlap.
            if (bgmAsync != null)
            {
                Controller.StopCoroutine(bgmAsync);
            }
            bgmAsync = PlayBgmAsync();
            Controller.StartCoroutine(bgmAsync);

            Controller.uiManager.DeckAllRefresh();

            // The state leaves only after both callbacks have fired; if either never fires, it
            // stays here.
            yield return new WaitUntil(() => isUiFinished && isPlayFinished);

            Controller.playManager.HideCharacter(Direction.Center);

            Transition(onFinishToField);
        }

        public override void OnStateEnd()
        {
        }

        IEnumerator PlayBgmAsync()
        {
            GvgBattleModel gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            // Remaining time in seconds. Example: TimeLimit 10 min and Time 8 min give 120 s. If
            // FinalSection for this SoundType is 120 or more, the method returns without stopping
            // the current BGM or playing the transition sound.
            var seconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;
            if (seconds <= commonBgmConfig.FinalSection[gvgModel.SoundType])
            {
                yield break;
            }
            // Music is switched only once SpModeCheck turns false.
            yield return new WaitWhile(() => Controller.playManager.SpModeCheck);
            SoundManager.Instance.StopBgmAll();
            SeManager.PlayRecoveryToFieldSe();
            PlayFieldBgm(true);
        }

        #endregion
        #region Private Method


        /// <summary>
        /// ユーザー行動後
        /// </summary>
        void SetOnUserAct()
        {
            // Empty on purpose in effect: user-act responses are ignored while the hand-over runs.
            onUserAct = res =>
            {
            };
        }

        void SetOnSystemScheduleInfo()
        {
            onSystemScheduleInfo = res =>
            {
                if (res.systemAiAct != null && res.systemAiAct.influence != null)
                {
                    UpdateByInfluenceForSystemAiAct(res.systemAiAct.influence);
                }

                Controller.StartCoroutine(ScheduleAsync(res));
            };
        }

        /// <summary>
        /// Unlike the recovery state, the play manager is not updated; only the UI gets the update,
        /// 0.2 s later.
        /// </summary>
        IEnumerator ScheduleAsync(Alice.Net.Socket.GvgBattle.Response.GvgBattleSystemScheduleInfoRes res)
        {
            yield return new WaitForSeconds(0.2f);

            //UI
            Controller.uiManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Field,
                c => { Controller.OnCharacterDie(c); });
        }

        internal override GvgBattleSiegeMode OnGetSiegeMode()
        {
            // Reports Field although the hand-over is still running.
            return GvgBattleSiegeMode.Field;
        }

        internal override void OnViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target, bool isFront)
        {
            if (isFront)
            {
                Controller.uiManager.ViewChatTextInStage(val, stampModel, type, target, Controller.playManager.GetTargetPositionAtFrontCamera);
            }
        }

        #endregion
        #region Protected


        #endregion

    }
}
