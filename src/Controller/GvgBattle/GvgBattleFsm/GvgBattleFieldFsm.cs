/*
 * Drives the field phase of a guild battle as one state of an Arbor state machine, turning player
 * input into room messages and server responses into play and UI updates. On entering the state it
 * installs the user-act and system-schedule callbacks in shared static slots on the base class.
 * Card skills take one of two paths. With AppConfig.fixCard set, a coroutine sends the skill, then
 * waits until a user-act response names the card before it consumes it and draws a replacement.
 * Without it, the card is consumed at once. Each schedule response can switch the machine to the
 * siege or recovery state.
 */
using UnityEngine;
using System.Collections;
using Alice.Net.Socket.GvgBattle;
using Alice.View.GvgBattle;
using DG.Tweening;
using Aries.Common;
using Alice.Data.GvgBattle;
using Alice.Net.Socket.GvgBattle.Response;
using Alice.Model.GvgBattle;
using RenvaNix.Core.Extension;
using Alice.View.Common;
using Alice.GvgBattle;
using System.Linq;
using Alice.Config;
namespace Alice.Controller.GvgBattle.GvgBattleFsm
{
    public class GvgBattleFieldFsm : GvgBattleFsmBase
    {
        [SerializeField]
        private Arbor.StateLink onFinishToRecovery;

        [SerializeField]
        private Arbor.StateLink onFinishToSiege;

        // 戦場
        public void doUsingCard(GvgBattleCardModel useCard)
        {
            // The button is looked up by the card's data id. Without a button nothing is sent, and
            // only the UI's used-card display is stopped.
            GvgBattleSkillCardButtonView targetButton = this.Controller.uiManager.getCardBt(useCard.CardDataId);
            if(targetButton == null)
            {
                controller.uiManager.stopUsedCard();
                return;
            }
            //カードを保持したまま行動済みキャラを自動行動ONするとすぐに行動してしまうので消しておく
            stopUsingCard(string.Empty);
            // The coroutine is kept in a shared static field, where other states can reach it.
            GvgBattleFsmBase.usingCardAsync = usingCard(useCard, targetButton);
            StartCoroutine(GvgBattleFsmBase.usingCardAsync);
            if(AppConfig.refreshCardOnIdle > 0)
            {
                // Starts a timeout of refreshCardOnIdle seconds that calls tryStopUseCard if no
                // confirming response arrives. onUsedCardSuccess cancels it.
                Invoke("tryStopUseCard", AppConfig.refreshCardOnIdle);
            }
        }

        /// <summary>
        /// Matches by card master id, not data id. Any influence entry with the same master id as
        /// the last card sent counts as confirmation.
        /// </summary>
        public bool checkUsingCard(GvgBattleUserActRes res)
        {
            foreach(GvgBattleUserActInfluenceData data in res.influence)
            {
                if(data.cardMstId == GvgBattleFsmBase.lastUseCardMstId)
                {
                    return true;
                }
            }
            return false;
        }

        IEnumerator usingCard(GvgBattleCardModel useCard, GvgBattleSkillCardButtonView targetCard)
        {
            // Actions stay blocked from here until the action delay at the end has passed.
            controller.uiManager.isAvailableAction = false;
            controller.uiManager.doButtonEffect(targetCard);
            // Lifts the card's group 50 units to show it as selected.
            targetCard.Group.transform.localPosition = new Vector3(0, 50f, 0);
            GvgBattleFsmBase.lastUseCardMstId = useCard.CardMstId;
            GvgBattleFsmBase.lastUseCardDtaId = useCard.CardDataId;
            // The last-used ids are recorded before the skill goes to the room. The response can
            // then be matched by checkUsingCard.
            GvgBattleFsmBase.reflectorRoom.SkillExecPlayer(useCard.CardDataId, ownGuildTargetRank, enemyGuildTargetRank);

            GvgBattleFsmBase.isUsingCard = true;
            // The input mask appears only after 0.3 s. A very fast confirmation still leaves the
            // mask up until the Hide after the wait.
            yield return new WaitForSeconds(0.3f);
            EventMaskCanvas.Instance.Show(MaskType.UseCard);

            // Blocks until onUsedCardSuccess sets cardUsed. If no response ever confirms the card,
            // the coroutine stays here.
            yield return new WaitUntil(() => {return GvgBattleFsmBase.cardUsed;});
            EventMaskCanvas.Instance.Hide(MaskType.UseCard);
            GvgBattleFsmBase.isUsingCard = false;
            // cardUsed is reset so the next card waits for its own confirmation.
            GvgBattleFsmBase.cardUsed = false;
            controller.uiManager.setCardUsed(targetCard, 0, useCard.CardDataId);
            useCard.Use();
            // Refills the hand from the reserve: the SubActive card with the lowest view sequence
            // is pulled from the deck. If the reserve is empty, no card is pulled.
            GvgBattleCardModel nextCard = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindLeastViewSequenceByStatusType(StatusType.SubActive);
            if(nextCard != null)
            {
                nextCard.PullFromDeck();
            }
            controller.playManager.ViewCharacterCoolTimeGauge();
            yield return new WaitForSeconds(controller.uiManager.getactionDelayTime());
            this.Controller.uiManager.isAvailableAction = true;
        }

        void onUsedCardSuccess(GvgBattleUserActRes res)
        {
            if(checkUsingCard(res))
            {
                GvgBattleFsmBase.cardUsed = true;
            }
            // CancelInvoke with no arguments cancels every pending Invoke on this component, not
            // only the tryStopUseCard timeout.
            if(AppConfig.refreshCardOnIdle > 0 && checkUsingCard(res))
            {
                CancelInvoke();
            }
        }

        public override void onUsedNoCard()
        {
            stopUsingCard(string.Empty);
            // Blocks player actions for a fixed 3 seconds.
            StartCoroutine(WaitCD());
        }

        IEnumerator WaitCD()
        {
            this.Controller.uiManager.isAvailableAction = false;
            yield return new WaitForSeconds(3);
            this.Controller.uiManager.isAvailableAction = true;
        }

        public override void onChangeAiMode()
        {
            // Any held card is dropped before the AI mode changes, as the note in doUsingCard
            // explains.
            stopUsingCard(string.Empty);
            base.onChangeAiMode();
        }

        public override void OnStateBegin()
        {
            Debug.Log("GvgBattleFieldFsm".WithColor("red"));
            SetOnUserAct();
            SetOnSystemScheduleInfo();
            this.Controller.uiManager.CounterVisiblePossible();
            this.Controller.uiManager.ChangeRevivalButton();

            // The skill block is lifted 2 seconds after entering the field state.
            StartCoroutine(autoMaskClear(2f));
            tryStopUseCard();
        }

        IEnumerator autoMaskClear(float delay)
        {
            yield return new WaitForSeconds(delay);
            this.Controller.uiManager.SkillBlock(false);
        }

        public override void OnStateEnd()
        {
            this.Controller.uiManager.ChangeRevivalButton();
            // Hides the card mask so it does not stay up after leaving the state mid-use.
            EventMaskCanvas.Instance.Hide(MaskType.UseCard);
        }

        void SetOnUserAct()
        {
            // Replaces any callback stored by an earlier state. The card check runs before the
            // influence is applied, and the UI update runs only after the play manager's field
            // coroutine invokes its callback.
            GvgBattleFsmBase.onUserAct = (GvgBattleUserActRes res) =>
            {
                if(AppConfig.fixCard)
                {
                    onUsedCardSuccess(res);
                }
                this.UpdateByInfluence(res.influence);
                StartCoroutine(this.Controller.playManager.OnUserActField(res, () =>
                {
                    this.Controller.uiManager.OnUserActUi(res, this.Controller.OnCharacterDie);
                }));
            };
        }

        void Update()
        {
            TouchInputCheck();
        }

        void SetOnSystemScheduleInfo()
        {
            Debug.Log("SetOnSystemScheduleInfo".WithColor("purple"));
            GvgBattleFsmBase.onSystemScheduleInfo = (GvgBattleSystemScheduleInfoRes res) =>
            {
                // Siege mode is read before the influence is applied. The transition below uses
                // the mode from the start of the callback.
                var siege = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;
                if(res.systemAiAct != null && res.systemAiAct.influence != null)
                {
                    this.UpdateByInfluenceForSystemAiAct(res.systemAiAct.influence);
                }
                PartySequenceChange();
                // Started on the Controller, so the coroutine's lifetime is tied to the Controller
                // and not to this state component. That matters because the transition follows
                // right away.
                this.Controller.StartCoroutine(ScheduleAsync(res));
                // Only Siege and Recovery cause a transition. Field and any other mode leave the
                // machine in this state.
                switch (siege) {
                    case GvgBattleSiegeMode.Siege:
                        Transition (onFinishToSiege);
                        break;
                    case GvgBattleSiegeMode.Recovery:
                        Transition (onFinishToRecovery);
                        break;
                }
            };           
        }


        IEnumerator ScheduleAsync(GvgBattleSystemScheduleInfoRes res)
        {
            // The play manager sees the schedule 0.2 s after the response, and the UI sees it 0.5
            // s after that.
            yield return new WaitForSeconds(0.2f);
            this.Controller.playManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Field);
            yield return new WaitForSeconds(0.5f);
            this.Controller.uiManager.OnSystemScheduleInfo(res, GvgBattleSiegeMode.Field, this.Controller.OnCharacterDie);
        }

        ////////////////////////////////////////////////////////////////////////////////
        ///
        /// 【汎用】自軍行動（戦場）
        ///
        ////////////////////////////////////////////////////////////////////////////////

        internal override void OnUseSkillAttack(int cardDataId)
        {
            Debug.Log("OnUseSkillAttack".WithColor("orange"));

            CheckEnemyTargetAlive(enemyGuildTargetRank);

            GvgBattleCardModel card = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindById(cardDataId);
            // A dead card is ignored in both paths.
            if (card.Status == StatusType.Dead)
            {
                // 行動不能
                return;
            }
            if(AppConfig.fixCard)
            {
                doUsingCard(card);
            }
            else if (this.Controller.uiManager.OnMyActionSkill(cardDataId))
            {
                card.Use();

                // 控えから次のカードを補充
                GvgBattleCardModel nextCard = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindLeastViewSequenceByStatusType(StatusType.SubActive);
                if (nextCard != null)
                {
                    nextCard.PullFromDeck();
                }
                GvgBattleFsmBase.reflectorRoom.SkillExecPlayer(cardDataId, ownGuildTargetRank, enemyGuildTargetRank);
                controller.playManager.ViewCharacterCoolTimeGauge();
            }
        }

        internal override void OnUseSkillAttackWhenAuto(int cardDataId)
        {
            Debug.Log("OnUseSkillAttackWhenAuto".WithColor("orange"));

            // Unlike OnUseSkillAttack, this path does not check for a dead card and does not send
            // SkillExecPlayer to the room.
            CheckEnemyTargetAlive(enemyGuildTargetRank);

            // スキル攻撃モーションとエフェクトの再生
            if (this.Controller.uiManager.OnMyActionSkill(cardDataId, true))
            {
                GvgBattleCardModel card = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindById(cardDataId);
                card.Use();

                // 控えから次のカードを補充
                GvgBattleCardModel nextCard = AriesSingleton<GvgBattleCardModelRepository>.Instance.FindLeastViewSequenceByStatusType(StatusType.SubActive);
                if (nextCard != null)
                {
                    nextCard.PullFromDeck();
                }
                controller.playManager.ViewCharacterCoolTimeGauge();
            }
        }

        internal override void OnUseNormalAttack()
        {
            Debug.Log("OnUseNormalAttack".WithColor("orange"));
            CheckEnemyTargetAlive(enemyGuildTargetRank);
            // The target is resolved first, so the attack goes to a living enemy whenever one
            // exists.
            GvgBattleFsmBase.reflectorRoom.AttackPlayer(ownGuildTargetRank, enemyGuildTargetRank);
            StartCoroutine(this.Controller.uiManager.OnMyActionField());
            controller.playManager.ViewCharacterCoolTimeGauge();
        }

        internal override void OnSetScreenDirection (Direction direction)
        { 
            this.Controller.playManager.HideCharacter(direction);
        }

        internal override void OnUseRecoverySiegePlayer()
        {
            GvgBattleFsmBase.reflectorRoom.RecoverySiegePlayer();
            StartCoroutine(this.Controller.uiManager.OnMyActionRecovery());
        }

        internal override void OnUseRecoveryPlayer()
        {
            GvgBattleFsmBase.reflectorRoom.RecoveryPlayer();
            StartCoroutine(this.Controller.uiManager.OnMyActionRecovery());
        }

        internal override void OnPlayBaseBgm()
        {
            PlayFieldBgm(true);
        }

        internal override GvgBattleSiegeMode OnGetSiegeMode()
        {
            // This state always reports Field, whatever the guild's stored mode is.
            return GvgBattleSiegeMode.Field;
        }

        internal override void OnViewChatTextInStage(string val, Model.Chat.ChatStampMstModel stampModel, int type, GameObject target, bool isFront)
        {
            // isFront is not used. Positions always come from the front camera.
            this.Controller.uiManager.ViewChatTextInStage(val, stampModel, type, target, this.Controller.playManager.GetTargetPositionAtFrontCamera);
        }

        /// <summary>
        /// Ensures enemyGuildTargetRank names a living front-row enemy. If the enemy has no living
        /// front member, the target and play manager are left unchanged.
        /// </summary>
        void CheckEnemyTargetAlive(int targetRank)
        {
            Debug.Log("CheckEnemyTargetAlive : targetrank = " + targetRank);
            int tmpTargetRank = targetRank;
            var aliveFrontMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.AliveFrontMemberByGuildDataId(AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindEnemy().GuildDataId);
            if (aliveFrontMember.Count() > 0)
            {
                // A rank below 1 means no target is set.
                if (tmpTargetRank < 1)
                {
                    // ターゲットが設定されていない場合は、ランダムのメンバーを設定
                    if (aliveFrontMember.Count() > 0)
                    {
                        // Random.Range with int bounds excludes the maximum. With three living
                        // members, the index is 0, 1 or 2.
                        var enemyMemberRandom = UnityEngine.Random.Range(0, aliveFrontMember.Count());
                        var randomMember = aliveFrontMember.ToArray()[enemyMemberRandom];
                        tmpTargetRank = randomMember.MemberRank;
                    }
                }
                else
                {
                    // 対象が既に死んでいた場合、ソフトでリクエストし直してもらう
                    var needTargetNewMember = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByMemberRank(tmpTargetRank, AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindEnemy().GuildDataId);
                    // A target that is still alive is kept as is. Only a dead target is replaced.
                    if (needTargetNewMember.Hp == 0)
                    {
                        var enemyMemberRandom = UnityEngine.Random.Range(0, aliveFrontMember.Count());
                        var randomMember = aliveFrontMember.ToArray()[enemyMemberRandom];
                        tmpTargetRank = randomMember.MemberRank;

                        var targetSharedPlayer = new GvgBattleSharedFromUserRes();
                        targetSharedPlayer.user = new GvgBattleSharedFromUserRecord();
                        targetSharedPlayer.user.enemyTargetMemberRank = tmpTargetRank;
                        targetSharedPlayer.user.userId = this.Controller.userModel.UserId;
                        // Only a replacement for a dead target is shared with the room, under this
                        // user's id. A random pick made because no target was set is not shared.
                        GvgBattleFsmBase.reflectorRoom.SetSharedFromUser(targetSharedPlayer);
                    }
                }
                enemyGuildTargetRank = tmpTargetRank;
                // The target is stored and the play manager is notified whenever a living front
                // member exists, even if the rank did not change.
                this.Controller.playManager.OnChangeOwnTarget(enemyGuildTargetRank);
            }
        }
    }
}
