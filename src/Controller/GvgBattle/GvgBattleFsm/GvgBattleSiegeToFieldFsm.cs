/*
 * Plays the hand-over from siege mode back to field mode, as a short-lived Arbor state, in the
 * same shape as the recovery hand-over. It refreshes all decks first, then runs the UI and play
 * transitions side by side, passing 2.5f to the UI side where the recovery hand-over passes 1f. It
 * restarts BGM and waits for both completion callbacks before hiding the center character and
 * following onFinishToField. During the hand-over, schedule updates apply system AI influence,
 * update only the UI and report a sinking when any entry has a kill; user acts are ignored.
 * Leaving the state runs a guild ship HP check.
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
    using DG.Tweening;
    using System.Linq;
    using UniRx;
    using UnityEngine;
    using RenvaNix.Core.Common;
    using RenvaNix.Core.Extension;
    using RenvaNix.Manager.Sound;
    using Debug = UnityEngine.Debug;
    using Random = UnityEngine.Random;
    using Vector3 = UnityEngine.Vector3;
    #pragma warning disable 0649

    public class GvgBattleSiegeToFieldFsm : GvgBattleFsmBase
    {
        #region SerializeField

        [SerializeField]
        StateLink onFinishToField;

        #endregion
        #region ICustomArborFSM

        /// <summary>
        /// Resolved on the first entry and reused afterwards. It is set before TransitionAsync
        /// starts the BGM coroutine that reads it.
        /// </summary>
        ICommonBgmConfig commonBgmConfig;

        public override void OnStateBegin()
        {
            Debug.Log("GvgBattleSiegeToFieldFsm".WithColor("black"));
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
            // Decks are refreshed before either transition starts; the recovery hand-over
            // refreshes only after starting them.
            Controller.uiManager.DeckAllRefresh();
            var isUiFinished = false;
            var isPlayFinished = false;

            // The UI side gets a reader of isPlayFinished, so it can wait for the play side before
            // reporting through its own callback.
            StartCoroutine(Controller.uiManager.SetBattleModeField(true, 2.5f, () => isPlayFinished, () =>
            {
                isUiFinished = true;
            }));

            StartCoroutine(Controller.playManager.SetBattleModeFieldFromSiege(() =>
            {
                isPlayFinished = true;
            }));

            // The previous BGM coroutine is stopped on Controller, where it was started, so only
            // one BGM sequence runs.
            if (bgmAsync != null)
            {
                Controller.StopCoroutine(bgmAsync);
            }
            bgmAsync = PlayBgmAsync();
            Controller.StartCoroutine(bgmAsync);

            // Both completion callbacks must fire before the state transitions; until then it
            // stays here.
            yield return new WaitUntil(() => isUiFinished && isPlayFinished);

            Controller.playManager.HideCharacter(Direction.Center);

            Transition(onFinishToField);
        }

        public override void OnStateEnd()
        {
            // Runs whenever Arbor ends this state, including after the Transition at the end of
            // TransitionAsync.
            Controller.uiManager.GuildShipHpCheck();
        }

        IEnumerator PlayBgmAsync()
        {
            GvgBattleModel gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            var seconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;
            // Example: TimeLimit 15 min and Time 14 min leave 60 s. If FinalSection for this
            // SoundType is at least 60, nothing is stopped or played and the current BGM
            // continues.
            if (seconds <= commonBgmConfig.FinalSection[gvgModel.SoundType])
            {
                yield break;
            }
            // Waits while SpModeCheck is true, then stops every BGM before the siege-to-field
            // sound and the field BGM.
            yield return new WaitWhile(() => Controller.playManager.SpModeCheck);
            SoundManager.Instance.StopBgmAll();
            SeManager.PlaySiegeToFieldSe();
            PlayFieldBgm(true);
        }
        #endregion
        #region Private Method


        /// <summary>
        /// ユーザー行動後
        /// </summary>
        void SetOnUserAct()
        {
            // User-act responses are ignored during the hand-over.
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

                #region 撃沈時はUserTop画面に遷移する特殊処理

                // Example: killed values 1 and 0 make Any true, so SiegeShipResult(true) runs at
                // once, while the UI update is still waiting in ScheduleAsync.
                if (res.systemAiAct != null && res.systemAiAct.influence != null
                    && res.systemAiAct.influence.Any(x => x.killed > 0))
                {
                    Controller.SiegeShipResult(true);
                }
                #endregion
            };
        }

        /// <summary>
        /// Only the UI is updated, 0.2 s later and tagged Field; the play manager is left alone
        /// during the hand-over.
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
            Controller.uiManager.ViewChatTextInStage(val, stampModel, type, target, Controller.playManager.GetTargetPositionAtFrontCamera);
        }

        #endregion
        #region Protected


        #endregion
    }
}
