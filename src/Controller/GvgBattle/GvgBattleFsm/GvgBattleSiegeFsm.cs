/*
 * Drives the battle while the own guild is in siege mode, as one Arbor state. Entry installs the
 * user-act and schedule handlers and asks the play manager to hide enemies. User acts apply
 * influence, run the play manager's siege sequence and then the UI. Schedule updates apply system
 * AI influence, replay the update with delays and report a sinking when any influence entry has a
 * kill. They leave through onFinishToField when the guild's mode is Field or Recovery. Attack and
 * recovery requests go to reflectorRoom; attacks also start the siege UI action and show the
 * cool-time gauge.
 */
namespace Alice.Controller.GvgBattle.GvgBattleFsm
{
    using Alice.Controller.Common;
    using Alice.Data.GvgBattle;
    using Alice.Manager.Se;
    using Alice.Model.Chat;
    using Alice.Net.Socket.GvgBattle.Response;
    using Alice.View.Common;
    using Arbor;
    using System.Collections;
    using System.Linq;
    using UniRx;
    using UnityEngine;
    using RenvaNix.Core.Extension;
    #pragma warning disable 0649

    public class GvgBattleSiegeFsm : GvgBattleFsmBase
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
            Controller.playManager.EnemyHideForFailSafe();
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
            onUserAct = res =>
            {
                // Influence is applied first. The UI update runs as the callback of the play
                // manager's siege sequence, so it follows that sequence.
                UpdateByInfluence(res.influence);
                StartCoroutine(Controller.playManager.OnUserActSiege(res, () =>
                {
                    Controller.uiManager.OnUserActUi(res, Controller.OnCharacterDie);
                }));
            };
        }

        void Update()
        {
            // Touch input is polled every frame while this component updates; the recovery state's
            // Update does nothing.
            TouchInputCheck();
        }

        void SetOnSystemScheduleInfo()
        {
            Debug.Log("SetOnSystemScheduleInfo".WithColor("maroon"));
            onSystemScheduleInfo = res =>
            {
                if (res.systemAiAct != null && res.systemAiAct.influence != null)
                {
                    UpdateByInfluenceForSystemAiAct(res.systemAiAct.influence);
                }

                // Started on Controller, so the delayed updates belong to the controller even if
                // the switch below transitions away in this same call.
                Controller.StartCoroutine(ScheduleAsync(res));

                #region 轟沈時はUserTop画面に遷移する特殊処理

                // Example: influence entries with killed values 0 and 2 make Any true, so
                // SiegeShipResult(true) is called; an empty list or all zeros skips it. This runs
                // before the mode switch, so one update can do both.
                if (res.systemAiAct != null && res.systemAiAct.influence != null
                    && res.systemAiAct.influence.Any(x => x.killed > 0))
                {
                    Controller.SiegeShipResult(true);
                }

                #endregion

                var siegeMode =
                    Aries.Common.AriesSingleton<Alice.Model.GvgBattle.GvgBattleGuildModelRepository>.GetInstance()
                        .FindOwn().SiegeMode;

                // Siege has no case, so the state stays active. Field and Recovery share one
                // branch that blocks skills and follows onFinishToField.
                switch (siegeMode)
                {
                    case GvgBattleSiegeMode.Field:
                    case GvgBattleSiegeMode.Recovery:
                        Controller.uiManager.SkillBlock(true);
                        Transition(onFinishToField);
                        break;
                }
            };
        }

        IEnumerator ScheduleAsync(Alice.Net.Socket.GvgBattle.Response.GvgBattleSystemScheduleInfoRes res)
        {
            // The play manager sees the update after 0.2 s and the UI 0.5 s after that.
            yield return new WaitForSeconds(0.2f);

            //プレイ
            Controller.playManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Siege);

            yield return new WaitForSeconds(0.5f);
            //UI
            Controller.uiManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Siege,
                c => { Controller.OnCharacterDie(c); });
        }

        /// <summary>
        /// 攻撃依頼
        /// </summary>
        internal override void OnUseNormalAttack()
        {
            // Uses the inherited own and enemy target ranks. The cool-time gauge is shown right
            // after the request is sent, without waiting for a response.
            reflectorRoom.AttackPlayer(ownGuildTargetRank, enemyGuildTargetRank);
            StartCoroutine(Controller.uiManager.OnMyActionSiege());
            Controller.playManager.ViewCharacterCoolTimeGauge();
        }

        internal override void OnUseNormalAttackSiege()
        {
            // Same steps as OnUseNormalAttack, but with the siege attack request, which takes no
            // ranks.
            reflectorRoom.AttackSiegePlayer();
            StartCoroutine(Controller.uiManager.OnMyActionSiege());
            Controller.playManager.ViewCharacterCoolTimeGauge();
        }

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
            PlaySiegeBgm();
        }

        internal override void OnSetScreenDirection(Direction direction)
        {
            Controller.playManager.HideCharacter(direction);
        }

        internal override GvgBattleSiegeMode OnGetSiegeMode()
        {
            // Reports Siege whatever mode the guild model currently holds.
            return GvgBattleSiegeMode.Siege;
        }

        internal override void OnViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target, bool isFront)
        {
            // Unlike the recovery state, chat is shown whether or not isFront is set.
            Controller.uiManager.ViewChatTextInStage(val, stampModel, type, target, Controller.playManager.GetTargetPositionAtFrontCamera);
        }

        public void InitializeSiegeModeCurrentPoint()
        {
        }

        public void UpdateSiegeHpAndTimer()
        {
        }

        #endregion
        #region Protected


        #endregion
    }
}
