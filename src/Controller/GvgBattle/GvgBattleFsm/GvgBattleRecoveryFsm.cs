/*
 * Drives the battle while the own guild is in recovery mode, as one state of an Arbor state
 * machine built on GvgBattleFsmBase. On entry it installs two handlers, onUserAct and
 * onSystemScheduleInfo. Each handler applies influence data, then passes the response to the play
 * manager and then the UI manager. Each schedule update rereads the own guild's siege mode and
 * leaves this state through onFinishToField once that mode is Field or Siege. The player's
 * recovery requests go to reflectorRoom and start the recovery UI action.
 */
namespace Alice.Controller.GvgBattle.GvgBattleFsm
{
    using Alice.Data.GvgBattle;
    using Alice.Manager.Se;
    using Alice.Model.Chat;
    using Alice.View.Common;
    using Arbor;
    using System.Collections;
    using UnityEngine;
    using RenvaNix.Core.Extension;
    #pragma warning disable 0649

    public class GvgBattleRecoveryFsm : GvgBattleFsmBase
    {
        #region SerializeField

        [SerializeField]
        StateLink onFinishToField;

        [SerializeField]
        StateLink onFinishToTimeUpDrama;

        #endregion
        #region ICustomArborFSM


        public override void OnStateBegin()
        {
            Debug.Log("GvgBattleSiegeFsm".WithColor("blue"));
            SetOnUserAct();
            SetOnSystemScheduleInfo();
        }

        public override void OnStateEnd()
        {
        }


        #endregion
        #region Private Method


        /// <summary>
        /// ユーザー行動後
        /// </summary>
        void SetOnUserAct()
        {
            // Influence is applied before the play coroutine starts. The UI update is passed in as
            // the callback, so the UI reacts only when the play manager's recovery sequence
            // invokes it.
            onUserAct = res =>
            {
                UpdateByInfluence(res.influence);
                StartCoroutine(Controller.playManager.OnUserActRecovery(res, () =>
                {
                    Controller.uiManager.OnUserActUi(res, Controller.OnCharacterDie);
                }));
            };
        }

        void Update()
        {
        }

        void SetOnSystemScheduleInfo()
        {
            Debug.Log("SetOnSystemScheduleInfo".WithColor("lightblue"));
            onSystemScheduleInfo = res =>
            {
                // systemAiAct and its influence list may each be null; in that case only the
                // delayed schedule replay below runs.
                if (res.systemAiAct != null && res.systemAiAct.influence != null)
                {
                    UpdateByInfluenceForSystemAiAct(res.systemAiAct.influence);
                }

                // Started on Controller rather than on this state, so the delayed play and UI
                // updates belong to the controller even though the switch below may transition
                // away in the same call.
                Controller.StartCoroutine(ScheduleAsync(res));

                var siegeMode = Aries.Common.AriesSingleton<Alice.Model.GvgBattle.GvgBattleGuildModelRepository>.GetInstance()
                    .FindOwn().SiegeMode;

                // The mode is read from the guild repository after the update is applied. Recovery
                // has no case, so the state stays active. Field and Siege both block skills and
                // follow the same field link.
                switch (siegeMode)
                {
                    case GvgBattleSiegeMode.Field:
                        Controller.uiManager.SkillBlock(true);
                        Transition(onFinishToField);
                        break;
                    case GvgBattleSiegeMode.Siege:
                        Controller.uiManager.SkillBlock(true);
                        Transition(onFinishToField);
                        break;
                    
                }
            };
        }



        IEnumerator ScheduleAsync(Alice.Net.Socket.GvgBattle.Response.GvgBattleSystemScheduleInfoRes res)
        {
            // The play manager sees the update after 0.2 s and the UI 0.5 s later, so the UI
            // follows 0.7 s after the handler fires.
            yield return new WaitForSeconds(0.2f);

            //プレイ
            Controller.playManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Recovery);

            yield return new WaitForSeconds(0.5f);
            //UI
            Controller.uiManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Recovery,
                c => { Controller.OnCharacterDie(c); });
        }

        /// <summary>
        /// 回復依頼
        /// </summary>
        internal override void OnUseRecoverySiegePlayer()
        {
            reflectorRoom.RecoverySiegePlayer();
            StartCoroutine(Controller.uiManager.OnMyActionRecovery());
        }

        internal override void OnUseRecoveryPlayer()
        {
            reflectorRoom.RecoveryPlayer();
            StartCoroutine(Controller.uiManager.OnMyActionRecovery());
        }

        internal override void OnPlayBaseBgm()
        {
            PlayRecoveryBgm();
        }

        internal override GvgBattleSiegeMode OnGetSiegeMode()
        {
            // Reports Recovery whatever mode the guild model currently holds.
            return GvgBattleSiegeMode.Recovery;
        }

        internal override void OnViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target, bool isFront)
        {
            // Chat text is shown only for the front view; calls with isFront false do nothing.
            if (isFront)
            {
                Controller.uiManager.ViewChatTextInStage(val, stampModel, type, target, Controller.playManager.GetTargetPositionAtFrontCamera);
            }
        }

        internal override void OnSetScreenDirection(Direction direction)
        {
            Controller.playManager.HideCharacter(direction);
        }

        #endregion
    }
}
