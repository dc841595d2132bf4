/*
 * Runs the normal-wave state of a quest battle. On entry it hooks up socket events, checks whether
 * the own member is already dead, tells the server the wave has started and may play boss story
 * dramas; on exit it pauses the UI and removes the socket events. Player input (normal attack,
 * skill card, art, deck reload) is gated by the shared isAttacking flag, which each action
 * coroutine sets while its animation delay runs and clears afterwards. With AppConfig.fixCardQuest
 * set, a skill card waits for the server to confirm it through OnUserAct before the deck model
 * changes; otherwise the card is consumed locally at once. Each system schedule message refreshes
 * hit points, targets, deck, combo and death or retire popups, then picks the next state: time
 * over, game over, or the finish link once all enemies are gone.
 */
using Alice.Config;
using Alice.Config.Battle;
using Alice.Config.QuestBattle;
using Alice.Controller.Common;
using Alice.EventHandler.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.Mst;
using Alice.Model.QuestBattle;
using Alice.Net.Http.QuestBattle;
using Alice.Net.Socket.QuestBattle.Response;
using Alice.View.Common;
using Alice.View.QuestBattle;
using Aries.Common;
using Aries.Http;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Manager.Sound;

namespace Alice.Controller.QuestBattle.QuestBattleFsm
{
    public class QuestBattleNormalWaveFsm : QuestBattleFsmBase
    {
        /// <summary>
        /// Handle of the running usingCard coroutine, kept so stopUsingCard can stop it; null when
        /// no confirmed-card flow is running.
        /// </summary>
        public IEnumerator usingCardAsync;

        /// <summary>
        /// True from the moment the card effect starts until the server confirms it; OnJoinRoomMe
        /// reads it to spot a rejoin in the middle of a card use.
        /// </summary>
        private bool isUsingCard = false;
        /// <summary>
        /// Set by onUsedCardSuccess and polled every frame by the WaitUntil in usingCard; cleared
        /// after each use and in stopUsingCard, so a confirmation only counts for the flow that is
        /// waiting.
        /// </summary>
        private bool cardUsed = false;

        /// <summary>
        /// Arbor state link followed by OnSystemScheduleInfo once IsWaveFinished reports that no
        /// enemy is left.
        /// </summary>
        [SerializeField]
        private Arbor.StateLink onFinish;

        protected IQuestBattleConfig questBattleConfig;

        /// <summary>
        /// Last seen death state of the own member; ScheduleAsync compares it with the fresh model
        /// so the dead and revived transitions run their one-time steps once.
        /// </summary>
        private bool isDead = false;
        /// <summary>
        /// Blocks new attacks, cards and auto cards while an action's delay runs; set and cleared
        /// by usingCard, WaitCD, CoolTimeCardAndRefresh and UpdateIsAttacking, and cleared by
        /// stopUsingCard.
        /// </summary>
        private bool isAttacking;
        /// <summary>
        /// Keeps ScheduleAsync from starting a second ReInitMember while one is still running; the
        /// ReInitMember callback clears it.
        /// </summary>
        private bool isInReInit = false;
        /// <summary>
        /// Set when a delayed retire popup is scheduled, so schedule messages that arrive during
        /// the 5-second delay do not queue more popups.
        /// </summary>
        private bool deathPopupActive = false;

        /// <summary>
        /// Stops any earlier card flow first, so at most one usingCard coroutine runs and
        /// usingCardAsync always points at it.
        /// </summary>
        void doUsingCard(int carddtaid)
        {
            this.stopUsingCard();
            this.usingCardAsync = this.usingCard(carddtaid);
            this.StartCoroutine(this.usingCardAsync);
        }

        /// <summary>
        /// Card flow that waits for the server. It plays the card locally, blocks input, waits for
        /// cardUsed, then updates the deck model and reopens input after the used-card animation.
        /// If playUseCard refuses the card, nothing changes. Until confirmation arrives the
        /// coroutine keeps waiting; stopUsingCard ends it from the failure handlers, OnJoinRoomMe
        /// or OnClickChangeAiMode.
        /// </summary>
        IEnumerator usingCard(int cardDataId)
        {
            QuestBattleMemberModel ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
            QuestBattleCardModel useCard = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindById(cardDataId);

            var uiManager = this.Controller.uiManager;

            if (!uiManager.playUseCard(useCard))
            {
                yield break;
            }

            uiManager.AllActionButtonActivate(false);
            this.isAttacking = true;
            this.Controller.uiManager.CardUseEffect(cardDataId);
            reflectorRoom.SkillExecPlayer(cardDataId, ownModel.OwnTargetMemberRank, ownModel.EnemyTargetMemberRank);
            this.isUsingCard = true;
            // The mask appears 0.3 seconds after the effect starts, so the start of the card
            // effect is shown without it.
            yield return new WaitForSeconds(0.3f);
            EventMaskCanvas.Instance.Show(MaskType.UseCard, TipsMstModel.TipsType.Quest);

            // wait socket command usechard
            yield return new WaitUntil(() => this.cardUsed);

            // success use Card! then
            EventMaskCanvas.Instance.Hide(MaskType.UseCard);
            this.isUsingCard = false;
            this.cardUsed = false;

            // update DeckInfo(Model) this is important          
            useCard.Use();
            // Refills the slot with the SubActive card that has the lowest view sequence; if there
            // is none, nothing is pulled.
            QuestBattleCardModel nextCard = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindLeastViewSequenceByStatusType(StatusType.SubActive);
            if (nextCard != null)
            {
                nextCard.PullFromDeck();
            }

            //ui cardused success Effect
            float actionDelayTime = this.questBattleConfig.SkillAttackActionDuration;
            // The same SkillAttackActionDuration is handed to the used-card animation and waited
            // on below, so buttons reopen when the animation ends.
            this.Controller.uiManager.playUsedCard(cardDataId, actionDelayTime);
            yield return new WaitForSeconds(actionDelayTime);

            uiManager.AllActionButtonActivate(true);
            this.isAttacking = false;
        }

        /// <summary>
        /// Cooldown started by onUsedNoCard: it blocks every action for a fixed 3 seconds, then
        /// clears isAttacking again.
        /// </summary>
        IEnumerator WaitCD()
        {
            float delay = 3f;
            this.isAttacking = true;
            yield return new WaitForSeconds(delay);
            this.isAttacking = false;
        }

        #region queststate

        /// <summary>
        /// With fixCardQuest, OnUserAct calls this for every user act. Only when
        /// uiManager.checkUsingCard matches the response to the card in use does it set cardUsed
        /// and release usingCard.
        /// </summary>
        void onUsedCardSuccess(QuestBattleUserActRes res)
        {
            if (this.Controller.uiManager.checkUsingCard(res))
            {
                this.cardUsed = true;
            }
        }

        /// <summary>
        /// The reason is expected as two '|'-separated fields, a message and then a card data id.
        /// For example, "msg|42" cancels the card flow, returns card 42 to the hand if it is the
        /// card in use, and shows "msg". Any other field count is only logged.
        /// </summary>
        public override void onUsedCardFail(string reason)
        {
            string[] reasons = reason.Split('|');
            if (reasons.Length == 2)
            {
                this.stopUsingCard(reasons[1]);
                this.controller.uiManager.ShowMessageText(reasons[0]);
            }
            else
            {
                Debug.LogError("onUsedCardFail:::::" + reason);
                return;
            }
        }

        public override void onUsedNoCard()
        {
            // stopUsingCard clears isAttacking, and WaitCD then sets it again at once, so input
            // stays blocked for the 3-second cooldown.
            this.stopUsingCard();
            StartCoroutine(WaitCD());
        }


        /// <summary>
        /// When the room is rejoined while a card is waiting for confirmation, the pending use is
        /// cancelled and the deck is reloaded from the server before the base rejoin handling runs.
        /// </summary>
        protected override void OnJoinRoomMe(QuestBattleJoinRoomMeRes res)
        {
            if (this.isUsingCard)
            {
                this.stopUsingCard();
                QuestBattleApi.GetCurrentDeckData(
                    (QuestBattleGetCurrentDeckDataRes r) =>
                {
                    this.Controller.uiManager.StartCoroutine(this.Controller.uiManager.DeckReloadFromServer(true));
                }
                , null);
            }
            base.OnJoinRoomMe(res);
        }

        #endregion

        /// <summary>
        /// Resets all card-use state: it stops the coroutine and the UI card effect, reopens the
        /// buttons, clears isAttacking and cardUsed, and hides the mask. The optional argument is a
        /// card data id as text. An empty string skips the card return. A parsable id returns the
        /// card to the hand only if the UI is using that card. Text that does not parse is logged.
        /// </summary>
        public void stopUsingCard(string carddtaid = "")
        {
            if (usingCardAsync != null)
            {
                StopCoroutine(usingCardAsync);
                usingCardAsync = null;
            }

            controller.uiManager.stopUsedCard();


            this.Controller.uiManager.AllActionButtonActivate(true);

            this.isAttacking = false;
            this.cardUsed = false;
            EventMaskCanvas.Instance.Hide(MaskType.UseCard);

            if (!string.IsNullOrEmpty(carddtaid))
            {
                int id = 0;
                if (int.TryParse(carddtaid, out id))
                {
                    if (this.Controller.uiManager.checkUsingCard(id))
                    {
                        this.Controller.uiManager.backCard();
                    }
                }
                else
                {
                    Debug.LogError("stopUsingCard::::wrongId:" + carddtaid);
                }
            }
        }


        /// <summary>
        /// Cancels any pending manual card use before the base class switches AI mode.
        /// </summary>
        public override void OnClickChangeAiMode()
        {
            this.stopUsingCard();
            base.OnClickChangeAiMode();
        }


        #region state


        public override void OnStateBegin()
        {
            // Setup reads the current quest model once, when the state begins.
            QuestBattleModel current = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
            this.Setup(current);
        }

        public override void OnStateEnd()
        {
            this.Teardown();
        }

        /// <summary>
        /// The config is resolved first because later coroutines read action durations from it. The
        /// wave start is sent with an empty callback. The boss story runs alongside as a coroutine,
        /// and ControllPause(false) unpauses the UI; Teardown pauses it again.
        /// </summary>
        private void Setup(QuestBattleModel current)
        {
            this.questBattleConfig = DefaultContainer.Resolve<IQuestBattleConfig>();

            this.SetupSocketEvent();
            this.SetupRetirePopup();
            this.SendWaveStartToServer(currentWaveMstId, () => { });

            if (current.IsShowBossStory)
            {
                StartCoroutine(SetupBossStory());
            }

            this.Controller.uiManager.ControllPause(false);

        }

        /// <summary>
        /// Entering the wave already dead shows the retire popup, but only when
        /// uiManager.userAlreadyDie is not yet set; setting it stops a second popup from this path.
        /// </summary>
        private void SetupRetirePopup()
        {
            this.isDead = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn().IsDead();
            if (this.isDead && !this.Controller.uiManager.userAlreadyDie)
            {
                this.Controller.uiManager.userAlreadyDie = true;
                this.Controller.OnShowPopup("RetireOnDeathPopup", null);
            }
        }

        /// <summary>
        /// Plays the wave's boss stories in ascending StoryNo order. The comparator returns
        /// a.StoryNo - b.StoryNo, so stories 3 and 1 give 2 and story 1 runs first. Thumbnails are
        /// loaded once per run and cached by resource name. Each drama must finish before the next
        /// starts, and a story with IsStop ends the sequence after it plays.
        /// </summary>
        private IEnumerator SetupBossStory()
        {
            var models = AriesSingleton<QuestBattleMstRepository>.Instance.FindBossStories(currentWaveMstId).ToList();
            models.Sort((a, b) => a.StoryNo - b.StoryNo);

            var spriteCache = new Dictionary<string, Sprite>();

            foreach (var model in models)
            {

                Sprite sprite;
                var exist = spriteCache.TryGetValue(model.ThumbResourceName, out sprite);
                if (!exist)
                {
                    yield return StartCoroutine(Controller.AssetLoadAsync
                       (model.ThumbResourceName, typeof(Sprite),
                       res => {
                           spriteCache[model.ThumbResourceName] = (Sprite)res;
                           exist = true;
                       }));
                    // The controller's load calls back before its coroutine ends, so the cache is
                    // filled here.
                    sprite = spriteCache[model.ThumbResourceName];
                }
                // On a cache hit exist is already true; after a load the callback set it, so this
                // wait passes once the sprite is known.
                yield return new WaitUntil(() => exist);

                Controller.storyView.shortDrama.Run(sprite, model.BgColor);
                yield return new WaitWhile(() => Controller.storyView.shortDrama.IsRunning);

                if (model.IsStop)
                {
                    break;
                }
            }
        }

        private void Teardown()
        {
            // Undoes Setup: pauses the UI and removes the socket handlers.
            this.Controller.uiManager.ControllPause(true);
            this.TeardownSocketEvent();
        }

        #endregion

        /// <summary>
        /// Both counts must be zero. If the models show every right-side member dead but the play
        /// manager still counts one live enemy, the wave is not finished yet.
        /// </summary>
        private bool IsWaveFinished()
        {
            IEnumerable<QuestBattleMemberModel> enemyMemberModels = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySideIsAlive(SideType.Rhs);

            if (this.Controller.playManager.LiveEnemyCount() <= 0 && enemyMemberModels.Count() <= 0)
            {
                return true;
            }
            return false;
        }

        void Update()
        {
            // Re-checks targeting every frame through the base class while this state is active.
            this.CheckTargetting(true);
        }
        #region event

        /// <summary>
        /// Ignored while isAttacking. With no enemy target (rank below 1), a random living enemy
        /// rank is attacked and the target is reset 0.5 seconds later; if the chosen rank is not
        /// positive, the click is dropped. Then fixCardQuest picks the server-confirmed flow, and
        /// otherwise the card is consumed locally inside the cooldown.
        /// </summary>
        public override void OnClickUseSkillCard(int cardDataId)
        {
            QuestBattleMemberModel ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();

            if (this.isAttacking)
            {
                return;
            }

            if (ownModel.EnemyTargetMemberRank < 1)
            {
                Debug.LogWarning("Skill use, But No Target");
                var leftalivejobj = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySideIsAlive(SideType.Rhs).Select(m => m.MemberRank);
                var target = leftalivejobj.Random();

                if (target > 0)
                {
                    this.NoTargetRandomAttack(target);
                    StartCoroutine(TargetRankReset(0.5f));
                }
                else
                {
                    //all enemies Die..
                    return;
                }


            }


            if (AppConfig.fixCardQuest)
            {
                this.doUsingCard(cardDataId);
            }
            else
            {
                // In this path the deck model changes only inside successAct, which
                // CoolTimeCardAndRefresh runs after DeckRefreshByUseSkill accepts the card.
                StartCoroutine(this.CoolTimeCardAndRefresh(false, () =>
                {
                    QuestBattleCardModel card = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindById(cardDataId);
                    card.Use();

                    QuestBattleCardModel nextCard = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindLeastViewSequenceByStatusType(StatusType.SubActive);
                    if (nextCard != null)
                    {
                        nextCard.PullFromDeck();
                    }

                    this.Controller.uiManager.CardUseEffect(cardDataId);
                    reflectorRoom.SkillExecPlayer(cardDataId, ownModel.OwnTargetMemberRank, ownModel.EnemyTargetMemberRank);
                }, cardDataId));
            }
        }

        /// <summary>
        /// Clears the target after waitTime seconds, giving the random no-target attack time to
        /// start first.
        /// </summary>
        public IEnumerator TargetRankReset(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            this.TargetReset();

        }

        /// <summary>
        /// Auto path, reached from SystemScheduleSkillCheck for a skill found in the server's AI
        /// act. The card is consumed in the model straight away, and the success action is empty,
        /// so no SkillExecPlayer is sent from here; the coroutine only runs the deck refresh and
        /// the cooldown.
        /// </summary>
        public override void OnUseSkillAttackWhenAuto(int cardDataId)
        {
            if (this.isAttacking)
            {
                Debug.Log("Attacking now so card Reject");
                return;
            }

            QuestBattleCardModel card = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindById(cardDataId);
            card.Use();
            QuestBattleCardModel nextCard = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindLeastViewSequenceByStatusType(StatusType.SubActive);
            if (nextCard != null)
            {
                nextCard.PullFromDeck();
            }

            StartCoroutine(this.CoolTimeCardAndRefresh(true, () =>
            {
            }, cardDataId));
        }

        public override void OnClickUseArt(int artMstId)
        {
            // Forwards the art to the room without checking isAttacking.
            reflectorRoom.ArtPreparePlayer(artMstId);
        }

        #region reaction



        /// <summary>
        /// After the delay, nothing is shown if the quest has timed out or been lost, since
        /// OnSystemScheduleInfo moves those to their own dramas. Otherwise the popup appears unless
        /// the UI already reports one, and deathPopupActive is cleared so a later death can
        /// schedule again.
        /// </summary>
        IEnumerator RetirePopupViewDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            QuestBattleModel questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();

            if (questModel.IsOuttime || questModel.IsLose)
            {
                yield break;
            } else if(!this.Controller.uiManager.userDiePopupActive)
            {
                Debug.LogWarning("Popup Create, with delay time 5.0f" + System.DateTime.Now.ToString());
                this.Controller.OnShowPopup("RetireOnDeathPopup", null);
                this.deathPopupActive = false;
            }
                
        }

        /// <summary>
        /// Finds the first influence made by the own user whose card master id matches an Active
        /// card, and uses that card through the auto path. At most one card is used per schedule.
        /// For example, with influences from another user and then the own user with card master id
        /// 7, and an Active card of master id 7, that card is used and the loop ends.
        /// </summary>
        void SystemScheduleSkillCheck(int ownUserID, QuestBattleUserActRes data)
        {
            if (data.influence.Length == 0)
            {
                return;
            }

            for (int i = 0; i < data.influence.Length; i++)
            {
                bool skillused = false;
                if (data.influence[i].actionUserId == ownUserID)
                {
                    IEnumerable<QuestBattleCardModel> cards = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindByStatus(StatusType.Active);
                    foreach (QuestBattleCardModel card in cards)
                    {
                        if (card.CardMstId == data.influence[i].cardMstId)
                        {
                            this.OnUseSkillAttackWhenAuto(card.CardDataId);
                            skillused = true;
                            break;
                        }
                    }


                }

                if (skillused)
                {
                    break;
                }

            }
        }

        /// <summary>
        /// Does nothing once the socket reports a force-ended quest. For a force-cleared wave,
        /// enemies are marked dead first so IsWaveFinished below sees it. ScheduleAsync runs on the
        /// Controller's MonoBehaviour, so it goes on after this state moves on. The state checks
        /// run right away, without waiting for it, in this order: time over, lose, wave finished.
        /// </summary>
        protected override void OnSystemScheduleInfo(QuestBattleSystemScheduleInfoRes res)
        {
            QuestBattleMemberModel ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();

            if (socket.isQuestForceEnded)
            {
                return;
            }

            // if force clear quest
            if (this.IsForceClear(currentWaveMstId))
            {
                this.MakeEnemyModelDead();
            }

            this.Controller.StartCoroutine(this.ScheduleAsync(res));


            QuestBattleModel currentModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();
            if (currentModel.IsOuttime)
            {
                TransitionDirect(QuestBattleState.TimeOverTextDrama);
                return;
            }

            if (currentModel.IsLose)
            {
                TransitionDirect(QuestBattleState.GameOverTextDrama);
                return;
            }

            if (this.IsWaveFinished())
            {
                Debug.LogWarning("All Enemys Killed. To Next Wave");
                this.Transition(onFinish);
                return;
            }

        }

        /// <summary>
        /// Handles one schedule message in order: re-init members if needed, join dramas, a
        /// 0.2-second pause, AI acts and arts, a 0.5-second pause, then HP, time, targets, the auto
        /// card, death handling, SP, deck, arts and combo.
        /// </summary>
        IEnumerator ScheduleAsync(QuestBattleSystemScheduleInfoRes res)
        {
            if (this.IsNeedReInitMember(res))
            {
                if (!this.isInReInit)
                {
                    this.isInReInit = true;
                    this.StartCoroutine(this.ReInitMember(()=> { this.isInReInit = false; }));
                }
            }

            // 체인지 되지 않은 멤버 중 신규 멤버 조회
            IEnumerable<int> needPlayJoinMember = this.GetNeedPlayJoinMemberList();

            // 신규 멤버 조인 드라마 재생
            this.PlayJoinMemberDrama(needPlayJoinMember);

            QuestBattleModel questModel = AriesSingleton<QuestBattleModelRepository>.Instance.FindCurrent();

            QuestBattleMemberModel ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();


            yield return new WaitForSeconds(0.2f); //CHAIN!

            //UserAct, many mermber action in one user
            StartCoroutine(this.Controller.playManager.OnUserAct(res.systemAiAct, null));
            this.Controller.playManager.OnArtAct(res.artHistory);

            //caculate hp get ui list
            IEnumerable<QuestBattleMemberModel> ownMemberModelList = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Lhs).Where(x => !x.IsChangedMember);
            // These queries are deferred, so the dead lists are evaluated by the Any calls after
            // the 0.5-second wait and reflect the models at that moment.
            IEnumerable<QuestBattleMemberModel> deadOwnMemberModelList = ownMemberModelList.Where(model => model.IsDead());

            IEnumerable<QuestBattleMemberModel> enemyMemberModelList = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Rhs);
            IEnumerable<QuestBattleMemberModel> deadEnemyMemberModelList = enemyMemberModelList.Where(model => model.IsDead());

            yield return new WaitForSeconds(0.5f);
            //Show hp Gauge
            this.Controller.uiManager.UpdateHpData(this.Controller.OnQuestCharacterDie);
            this.Controller.uiManager.TimeUpdate(questModel.RemainTime);

            //rerand own target
            bool isRerandomOwnTarget = deadOwnMemberModelList.Any(model => model.MemberRank == ownModel.OwnTargetMemberRank);
            if (isRerandomOwnTarget)
            {
                Debug.LogWarning("isRerandomOwnTarget");
                // The own target died, so a random living own member's rank is chosen and passed
                // to the play manager.
                ownModel.OwnTargetMemberRank = ownMemberModelList.Where(model => !model.IsDead()).Select(model => model.MemberRank).Random();
                //alive member exist
                this.Controller.playManager.ChangeOwnTarget(ownModel.OwnTargetMemberRank, true);
            }

            bool isRerandomEnemyTarget = deadEnemyMemberModelList.Any(unit => unit.MemberRank == ownModel.EnemyTargetMemberRank);
            if (isRerandomEnemyTarget)
            {
                Debug.LogWarning("Change other enemy, new target!!" + "isRerandomEnemyTarget");
                // Rank 0 counts as no enemy target, so the next skill card click picks a random
                // living enemy.
                ownModel.EnemyTargetMemberRank =0;
            }

            // my turn card skill used.....
            if (ownModel.IsAi && res.systemAiAct.influence != null && res.systemAiAct.influence.Length > 0)
            {
                this.SystemScheduleSkillCheck(ownModel.UserId, res.systemAiAct);
            }

            // Counts left-side members that are neither dead nor retired; this is only read in the
            // branch where the own member is dead, so it counts the others.
            int aliveMemberCount = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindBySide(SideType.Lhs).Where(x => !x.IsDead() && !x.IsRetire).Count();
            // Own member dead: buttons are disabled. With teammates alive, the first time
            // schedules the retire popup in 5 seconds. With none alive, the first time shows that
            // popup if continues remain and otherwise retires. Later messages with all dead repeat
            // that choice only while userAlreadyDie is set.
            if (ownModel.IsDead())
            {
                // own die
                this.Controller.uiManager.AllActionButtonActivate(false);

                if (aliveMemberCount > 0)
                {
                    //alive others, retire
                    if (!this.isDead)
                    {
                        this.isDead = true;

                        this.Controller.uiManager.userAlreadyDie = true;
                        // user will die
                        if (!this.Controller.uiManager.userDiePopupActive && !deathPopupActive)
                        {
                            this.deathPopupActive = true;
                            StartCoroutine(this.RetirePopupViewDelay(5.0f));
                        }
                    }
                    else
                    {
                        Debug.LogWarning("Waiting...");
                    }
                }
                else
                {
                    //no other members, stop
                    if (!this.isDead)
                    {
                        this.isDead = true;
                        if (questModel.ContinueCount > 0)
                        {
                            // user will die
                            if (!this.Controller.uiManager.userDiePopupActive && !deathPopupActive)
                            {
                                this.deathPopupActive = true;
                                StartCoroutine(this.RetirePopupViewDelay(5.0f));
                            }
                        }
                        else
                        {
                            // No continues left: retire is triggered through Unity's ExecuteEvents
                            // on the base controller's game object, as if the retire button were
                            // clicked.
                            ExecuteEvents.Execute<IQuestBattleUiEventHandler>(
                                target: BaseController.Instance.gameObject,
                                eventData: null,
                                functor: (controller, data) => controller.OnClickRetire());
                        }
                    }
                    else
                    {
                        Debug.LogWarning("all died...");
                        if (this.Controller.uiManager.userAlreadyDie)
                        {
                            if (questModel.ContinueCount > 0)
                            {
                                // user will die
                                if (!this.Controller.uiManager.userDiePopupActive && !deathPopupActive)
                                {
                                    this.deathPopupActive = true;
                                    StartCoroutine(this.RetirePopupViewDelay(5.0f));
                                }
                            }
                            else
                            {
                                ExecuteEvents.Execute<IQuestBattleUiEventHandler>(
                                    target: BaseController.Instance.gameObject,
                                    eventData: null,
                                    functor: (controller, data) => controller.OnClickRetire());
                            }
                        }
                    }
                }
            }
            else
            {
                // Own member alive: die flags are cleared, and if the last message saw it dead,
                // buttons reopen and popup scheduling is allowed again.
                if (this.Controller.uiManager.userAlreadyDie)
                {
                    this.Controller.uiManager.userAlreadyDie = false;
                    this.Controller.uiManager.userDiePopupActive = false;
                }
                // own alive
                if (this.isDead)
                {
                    this.Controller.uiManager.AllActionButtonActivate(true);
                    this.isDead = false;
                    this.deathPopupActive = false;
                }
            }



            // Resynced with the model so the next message compares against this one.
            this.isDead = ownModel.IsDead();
            if (!this.isDead)
            {
                // If no retire popup instance exists, the UI flag is cleared so a later death can
                // show one again.
                if (QuestBattleRetireOnDeathPopupView.Instance == null)
                {
                    this.Controller.uiManager.userDiePopupActive = false;
                }
            }

            this.Controller.uiManager.UpdateOwnSp(ownModel.QuestSp, ownModel.QuestSpMax);
            this.Controller.uiManager.UpdateDeck(ownModel, res.systemAiAct, this.isAttacking);
            this.Controller.uiManager.UpdateArt();

            QuestBattleGuildModel guildModel = AriesSingleton<QuestBattleGuildModelRepository>.Instance.FindBySide(SideType.Lhs);
            // The second argument is true when the combo is being held by a user other than the
            // own user.
            this.Controller.uiManager.UpdateComboCount(guildModel.ComboCount, ownModel.UserId != guildModel.ComboCurrentUserId, guildModel.ComboCurrentUserId);
        }

        /// <summary>
        /// With fixCardQuest, the act is first checked as confirmation of a pending card.
        /// Influences update the models before the play manager animates the act, and the UI update
        /// runs as its completion callback.
        /// </summary>
        protected override void OnUserAct(QuestBattleUserActRes res)
        {
            if (AppConfig.fixCardQuest)
            {
                this.onUsedCardSuccess(res);
            }

            this.UpdateByInfluence(res.influence);

            StartCoroutine(this.Controller.playManager.OnUserAct(res, () =>
            this.Controller.uiManager.OnUserActUi(res, this.Controller.OnQuestCharacterDie)
            ));


        }

        /// <summary>
        /// Needs no running action, enough SP and a living own member. A card id of 0 makes
        /// CoolTimeCardAndRefresh use the normal-attack duration and refresh.
        /// </summary>
        public override void OnClickNormalAttack()
        {
            if (this.isAttacking ||
                !this.HasNormalAttackSp()
            )
            {
                return;
            }

            QuestBattleMemberModel ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
            if (ownModel.IsDead()) // Character.DIE
            {
                return;
            }

            StartCoroutine(this.CoolTimeCardAndRefresh(false, () =>
            {
                reflectorRoom.AttackPlayer(ownModel.OwnTargetMemberRank, ownModel.EnemyTargetMemberRank);
            },
            0));
        }

        /// <summary>
        /// Sends the stand position numbers of the chosen target views, after the same action and
        /// SP checks as a single attack.
        /// </summary>
        public override void OnClickNormalAttackMulti(List<Alice.View.Character.QuestCharacterActionView> normalConnectAttackTargetList)
        {
            if (this.isAttacking ||
                !this.HasNormalAttackSp()
            )
            {
                return;
            }

            StartCoroutine(this.CoolTimeCardAndRefresh(false, () =>
             {
                 reflectorRoom.AttackPlayerMulti(normalConnectAttackTargetList.Select(x => x.standPositionNumber).ToList());
             },
            0));
        }

        /// <summary>
        /// On success plays the reload sound and refreshes the whole deck; on failure the deck is
        /// fetched again from the server and redrawn from that data.
        /// </summary>
        public override void OnClickSupplyCard()
        {
            QuestBattleApi.ReloadDeck((QuestBattleReloadDeckRes res) =>
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(soundConfig.SeDeckReload, false);
                    this.Controller.uiManager.DeckAllRefresh();
                },
                (IEnumerable<TelvonexResError> e) =>
                {
                    QuestBattleApi.GetCurrentDeckData((QuestBattleGetCurrentDeckDataRes res) =>
                    {
                        this.Controller.uiManager.StartCoroutine(this.Controller.uiManager.DeckReloadFromServer(true));
                    }, null);
                    Debug.Log("AutoModeReloadDeck".WithColor("red"));
                }
            );
        }


        /// <summary>
        /// Looks up the card by its data id and opens the detail view for its skill.
        /// </summary>
        public override void OnClickShowSkillDetail(int cardDataId)
        {
            QuestBattleCardModel model = AriesSingleton<QuestBattleCardModelRepository>.Instance.FindById(cardDataId);
            this.Controller.uiManager.SkillDetailInit(model.SkillMstId);
        }

        /// <summary>
        /// Passes the caller's summon flags and the own member's current SP to the art confirmation
        /// popup.
        /// </summary>
        public override void OnClickShowArtDetail(int artMstId, bool isSameKindSummoned, bool isNowOnSummon, bool isOwnSummoned)
        {
            QuestBattleMemberModel model = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
            QuestBattleConfirmArtPopupParam param = new QuestBattleConfirmArtPopupParam()
            {
                artMstId = artMstId,
                isSameKindSummoned = isSameKindSummoned,
                isNowOnSummon = isNowOnSummon,
                isOwnSummoned = isOwnSummoned,
                currentSp = model.QuestSp
            };
            this.Controller.OnShowPopup("ConfirmQuestArtPopup", param, null);
        }

        public override void OnClickContinue()
        {
            // Asks the room to continue the quest.
            reflectorRoom.QuestContinue();
        }
        #endregion
        #region method

        /// <summary>
        /// A positive cardDataId selects the skill path: its duration is SkillAttackActionDuration,
        /// and if DeckRefreshByUseSkill refuses the card, the coroutine ends without blocking input
        /// or running successAct. Zero selects the normal-attack path, whose refresh runs as a
        /// parallel coroutine. Then input is blocked, successAct runs, and after the chosen
        /// duration input reopens. For example, a normal attack with duration d disables buttons,
        /// sends AttackPlayer and re-enables them d seconds later.
        /// </summary>
        IEnumerator CoolTimeCardAndRefresh(bool isAuto, Action successAct, int cardDataId = 0)
        {
            var uiManager = this.Controller.uiManager;

            float actionDelayTime = 0;
            if (cardDataId > 0)
            {
                actionDelayTime = questBattleConfig.SkillAttackActionDuration;
                if (!uiManager.DeckRefreshByUseSkill(cardDataId, actionDelayTime, isAuto))
                {
                    yield break;
                }
            }
            else
            {
                actionDelayTime = questBattleConfig.NormalAttackActionDuration;
                StartCoroutine(uiManager.DeckRefreshByUseNormalAttack(actionDelayTime));
            }

            uiManager.AllActionButtonActivate(false);
            this.isAttacking = true;
            successAct();

            //	恢复普通状态 delay seconds
            yield return new WaitForSeconds(actionDelayTime);

            uiManager.AllActionButtonActivate(true);
            this.isAttacking = false;
        }

        /// <summary>
        /// Holds isAttacking for the given number of seconds, then clears it.
        /// </summary>
        IEnumerator UpdateIsAttacking(float attackActionDelayTime)
        {
            this.isAttacking = true;
            yield return new WaitForSeconds(attackActionDelayTime);
            this.isAttacking = false;

        }

        /// <summary>
        /// Compares the own member's SP with attackMultiUsedSp; an equal amount is enough, so SP 10
        /// against a cost of 10 returns true.
        /// </summary>
        bool HasNormalAttackSp()
        {
            QuestBattleMemberModel ownModel = AriesSingleton<QuestBattleMemberModelRepository>.Instance.FindOwn();
            int useSpValue = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGeneral.attackMultiUsedSp;
            if (ownModel.QuestSp < useSpValue)
            {
                return false;
            }
            return true;
        }
        #endregion
        #endregion

        /// <summary>
        /// With fixCardQuest, code 100001 passes the reason to onUsedCardFail and returns without
        /// reloading the deck. Code 12038, or any code when careAllUseCardError is set, cancels the
        /// card with a cooldown and then goes on. Every other path fetches the deck from the
        /// server; for the 12038 case the redraw shows the cooldown effect, and fetch errors open
        /// the error popup.
        /// </summary>
        protected override void OnCauseAppError(TelvonexResError error)
        {
            Debug.LogWarning(error.ToString());
            if (AppConfig.fixCardQuest)
            {
                //already used
                if (error.code == 100001)
                {
                    this.Controller.Behaviour.onUsedCardFail(error.reason);
                    return;
                }
                if (error.code == 12038 || AppConfig.careAllUseCardError)
                {
                    this.Controller.Behaviour.onUsedNoCard();
                }
            }
            QuestBattleApi.GetCurrentDeckData((QuestBattleGetCurrentDeckDataRes res) =>
            {
                if (AppConfig.fixCardQuest)
                {
                    if (error.code == 12038 || AppConfig.careAllUseCardError)
                    {
                        this.Controller.uiManager.DeckAllRefreshWithCoolTimeEffect();
                    }
                    else
                    {
                        this.Controller.uiManager.DeckAllRefresh();
                    }
                }
                else
                {
                    this.Controller.uiManager.DeckAllRefresh();
                }

            }, this.Controller.OnShowErrorPopup);
        }
    }
}
