/*
 * Base behaviour for the guild-battle state machine states, holding the state that every derived
 * state shares through static fields: the card in use, the room and socket clients, the chosen
 * target ranks and the socket event delegates. Background music is picked from the time left in
 * the battle, and a coroutine started on the controller then switches cues each time that
 * remaining time crosses a configured section boundary. Touch handling runs as one coroutine per
 * press: it collects the characters dragged over and, on release, either sends a chained attack or
 * changes or attacks the single target, followed by a 4-second cool-down. Server action results
 * are applied to the member models, app and socket errors refresh the deck or rejoin the room, and
 * derived states override the empty virtual hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Arbor;
using Alice.Manager.GvgBattle;
using Alice.Net.Socket.GvgBattle;
using Alice.Net.Socket.GvgBattle.Response;
using Alice.Util;
using Alice.Model.GvgBattle;
using Alice.Config.GvgBattle;
using Alice.Config.Battle;
using Alice.Data.GvgBattle;
using Alice.Net.Http.GvgBattle;
using Aries.Common;
using Aries.Reflector;
using Aries.Http;
using RenvaNix.Util;
using Alice.View.GvgBattle;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using Alice.Data;
using Alice.View.Common;
using Alice.View.Character;
using DG.Tweening;
using Alice.Manager;
using RenvaNix.Manager.Sound;
using Alice.Model.Chat;
using Alice.Config;

namespace Alice.Controller.GvgBattle.GvgBattleFsm
{
    /// <summary>
    /// Arbor state behaviour; the static fields below are shared by every state built on this
    /// class, so a value set in one state is what the next state sees.
    /// </summary>
    public class GvgBattleFsmBase : StateBehaviour
    {
        /// <summary>
        /// Set false again by stopUsingCard; shared with derived states.
        /// </summary>
        protected static bool cardUsed = false;

        protected GvgBattleController controller;

        /// <summary>
        /// Card-use coroutine stopped and cleared by stopUsingCard; lastUseCardDtaId is the data id
        /// that stopUsingCard compares against and backCard uses to find the card button.
        /// </summary>
        protected static IEnumerator usingCardAsync;
        protected static int lastUseCardMstId;
        protected static int lastUseCardDtaId;
        protected static bool isUsingCard = false;
        /// <summary>
        /// Room id recorded on each join by tryStopUseCard, so it can tell a rejoin of the same
        /// room from a join of a new one.
        /// </summary>
        protected static string lastRoomID = string.Empty;

        protected string nameSpace = "gvg";

        protected string socketNameSpace = "/march";

        /// <summary>
        /// Looks up the controller component on first access and caches it in the field. Methods
        /// that read the controller field directly instead of this property need this property to
        /// have been read first.
        /// </summary>
        protected GvgBattleController Controller
        {
            get{
                if(controller == null)
                {
                    controller = GetComponent<GvgBattleController>();

                }
                return controller;
            }
        }

        /// <summary>
        /// Room and socket clients are static, so all states share one connection; ClearSocketEvent
        /// detaches their handlers but does not null these fields.
        /// </summary>
        internal static GvgBattleReflectorRoom reflectorRoom;

        internal static GvgBattleSocketClient socket;

        protected IEnumerator joinRoomCoroutine;

        /// <summary>
        /// Member ranks chosen as targets, written by OnChangeTarget for the enemy guild and for
        /// our own guild.
        /// </summary>
        protected static int enemyGuildTargetRank;
        protected static int ownGuildTargetRank;

        /// <summary>
        /// Both delegates start as no-ops, so OnUserAct and OnSystemScheduleInfo can invoke them
        /// without a null check; ClearSocketEvent puts the no-ops back.
        /// </summary>
        protected static Action<GvgBattleUserActRes> onUserAct = x => {};
        protected static Action<GvgBattleSystemScheduleInfoRes> onSystemScheduleInfo = x => {};

        /// <summary>
        /// Expects the reason as "message|cardDataId". For "text|42", the card use stops with id
        /// "42", which returns the card only when 42 is the last used card data id, and then "text"
        /// is shown. A reason with no '|' or with more than one splits into some other count and is
        /// only logged.
        /// </summary>
        public virtual void onUsedCardFail(string reason)
        {
            string[] list = reason.Split('|');
            if(list.Length==2)
            {
                stopUsingCard(list[1]);
                this.controller.uiManager.ShowMessageText(list[0]);
            }
            else
            {
                Debug.LogError("onUsedCardFail:::::" + reason);
            }
            // When idle card refresh is enabled, a failure also cancels every Invoke still pending
            // on this behaviour.
            if(AppConfig.refreshCardOnIdle > 0){
                CancelInvoke();
            }
        }

        /// <summary>
        /// Resets all card-use state and the UI whatever the outcome, and hides the use-card event
        /// mask so input is accepted again. The card itself goes back to the deck only when the
        /// passed id parses and matches the last used card data id.
        /// </summary>
        public  virtual void stopUsingCard(string carddtaid = "")
        {
            if(usingCardAsync != null)
            {
                StopCoroutine(usingCardAsync);
                usingCardAsync = null;
            }
            isUsingCard = false;
            controller.uiManager.stopUsedCard();
            cardUsed = false;
            this.Controller.uiManager.isAvailableAction=true;
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.UseCard);

            if(!string.IsNullOrEmpty(carddtaid)){
                int carddtaidint=0;
                if(int.TryParse(carddtaid, out carddtaidint))
                {
                    if(carddtaidint== lastUseCardDtaId){
                        backCard();
                    }
                }
                else
                {
                    Debug.LogError("stopUsingCard::::wrongId:"+ carddtaid);
                }

            }

        }

        /// <summary>
        /// Puts the last used card's button group back at its local origin and forgets the last
        /// used ids. When no id is recorded, or no button is found for it, it returns early and the
        /// ids are kept.
        /// </summary>
        public virtual void backCard()
        {
            if (lastUseCardDtaId == 0)
            {
                return;
            }

            var order = this.Controller.uiManager.getCardBt_just(lastUseCardDtaId);

            if (order == null)
            {
                return;
            }

            order.Group.transform.localPosition = Vector3.zero;
            lastUseCardMstId = 0;
            lastUseCardDtaId = 0;
        }

        /// <summary>
        /// bgmSchedule is the single running music schedule; each Play*Bgm method stops it before
        /// starting its own, so two schedules never run at once.
        /// </summary>
        protected static IEnumerator bgmAsync = null;

        protected static IEnumerator bgmSchedule = null;

        private ICommonBgmConfig commonBgmConfig;

        /// <summary>
        /// Last cue name passed to CheckAndPlayBgm. The direct Play calls in the Play*Bgm methods
        /// do not update it.
        /// </summary>
        private string currentBgmName;

        /// <summary>
        /// Picks the starting cue from the time left. Before the start time it plays the eve cue
        /// from sheet 0; after that, the first section whose threshold the remaining seconds exceed
        /// decides the cue. Remaining time below every threshold plays the final cue, offset so
        /// that it lines up with the section end. The per-frame schedule then takes over the later
        /// switches.
        /// </summary>
        protected void PlayFieldBgm(bool continuous)
        {
            GvgBattleModel gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();

            if(commonBgmConfig == null)
            {
                commonBgmConfig = DefaultContainer.Resolve<ICommonBgmConfig>();
            }
            if (bgmSchedule != null)
            {
                Controller.StopCoroutine(bgmSchedule);
            }
            bgmSchedule = FieldBgmSchedule(continuous);

            // Remaining seconds until the time limit and until the start, both measured from the
            // model's current time; a negative start value means the battle has already begun.
            double beforeSeconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;
            double beforeEveSeconds = (gvgModel.StartTime - gvgModel.Time).TotalSeconds;
            if (beforeEveSeconds > 0)
            {
                Debug.Log( "PlayFieldBgm commonBgmConfig.EveBgmName".WithColor("green") + commonBgmConfig.EveBgmName);
                // Start offset for the eve cue in ms: with 30 s left before the start it begins at
                // (180 - 30) * 1000 = 150000; when 180 or more seconds remain it begins at 0.
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[0], commonBgmConfig.EveBgmName, continuous, (int)((180 - beforeEveSeconds > 0 ? (180 - beforeEveSeconds) * 1000 : 0)));
            }
            else if (beforeSeconds > commonBgmConfig.FirstSection)
            {
                Debug.Log("PlayFieldBgm commonBgmConfig.FirstBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.FirstBgmName[gvgModel.SoundType] + " " + beforeSeconds);
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FirstBgmName[gvgModel.SoundType], continuous, 0);
            }
            else if (beforeSeconds > commonBgmConfig.SecondSection)
            {
                Debug.Log("PlayFieldBgm commonBgmConfig.SecondBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.SecondBgmName[gvgModel.SoundType] + " " + beforeSeconds);
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.SecondBgmName[gvgModel.SoundType], continuous, 0);
            }
            else if (beforeSeconds > commonBgmConfig.ThirdSection)
            {
                Debug.Log("PlayFieldBgm commonBgmConfig.ThirdBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.ThirdBgmName[gvgModel.SoundType] + " " + beforeSeconds);
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.ThirdBgmName[gvgModel.SoundType], continuous, 0);
            }
            else if (beforeSeconds > commonBgmConfig.FinalSection[gvgModel.SoundType])
            {
                Debug.Log("PlayFieldBgm commonBgmConfig.ForthBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.ForthBgmName[gvgModel.SoundType] + " " + beforeSeconds);
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.ForthBgmName[gvgModel.SoundType], continuous, 0);
            }
            else
            {
                Debug.Log("PlayFieldBgm commonBgmConfig.FinalBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.FinalBgmName[gvgModel.SoundType] + " " + beforeSeconds);
                // Final cue start offset: if FinalSection is 60 and 45 s remain, it starts (60 -
                // 45) * 1000 = 15000 ms in. It is played non-continuous whatever the argument was.
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FinalBgmName[gvgModel.SoundType], false, (int)((commonBgmConfig.FinalSection[gvgModel.SoundType] - beforeSeconds) * 1000));
            }
            Controller.StartCoroutine(bgmSchedule);
        }

        /// <summary>
        /// Runs forever on the controller until stopped by the next Play*Bgm call. Each frame it
        /// compares the previous and current remaining time and acts only on the frame where a
        /// boundary is crossed, so every switch happens once.
        /// </summary>
        private IEnumerator FieldBgmSchedule(bool continuous)
        {
            Debug.Log("FieldBgmSchedule".WithColor("yellow"));
            var gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            double beforeSeconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;
            double beforeEveSeconds = (gvgModel.StartTime - gvgModel.Time).TotalSeconds;

            while (true)
            {
                // While the ultimate-art cue plays, the loop waits one extra frame before
                // evaluating.
                if (SingletonMonoBehaviour<SoundManager>.Instance.IsPlaying(commonBgmConfig.BgmGvgUltimateArt.cueSheetName, commonBgmConfig.BgmGvgUltimateArt.cueName))
                {
                    yield return null;
                }
                gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
                double seconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;
                double currentEveSeconds = (gvgModel.StartTime - gvgModel.Time).TotalSeconds;
                // Crossing the start time switches from the eve cue to the first cue.
                if (beforeEveSeconds > 0 && currentEveSeconds <= 0)
                {
                    Debug.Log("PlayFieldBgm commonBgmConfig.FirstBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.FirstBgmName[gvgModel.SoundType]);
                    CheckAndPlayBgm(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FirstBgmName[gvgModel.SoundType], continuous, 0);
                }
                else if (beforeSeconds > commonBgmConfig.FirstSection && seconds <= commonBgmConfig.FirstSection)
                {
                    Debug.Log("PlayFieldBgm commonBgmConfig.SecondBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.SecondBgmName[gvgModel.SoundType]);
                    // If the previous section's cue is still playing, the next cue starts
                    // non-continuous at the current playback time so the music carries on from the
                    // same point; otherwise it starts from 0 with the caller's continuous flag.
                    if (SingletonMonoBehaviour<SoundManager>.Instance.IsPlaying(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FirstBgmName[gvgModel.SoundType]))
                    {
                        CheckAndPlayBgm(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.SecondBgmName[gvgModel.SoundType], false, SingletonMonoBehaviour<SoundManager>.Instance.PlayingBgmTime);
                    }
                    else
                    {
                        CheckAndPlayBgm(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.SecondBgmName[gvgModel.SoundType], continuous, 0);
                    }

                }
                else if (beforeSeconds > commonBgmConfig.SecondSection && seconds <= commonBgmConfig.SecondSection)
                {
                    Debug.Log("PlayFieldBgm commonBgmConfig.ThirdBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.ThirdBgmName[gvgModel.SoundType]);
                    if (SingletonMonoBehaviour<SoundManager>.Instance.IsPlaying(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FirstBgmName[gvgModel.SoundType])
                    || SingletonMonoBehaviour<SoundManager>.Instance.IsPlaying(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.SecondBgmName[gvgModel.SoundType]))
                    {
                        CheckAndPlayBgm(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.ThirdBgmName[gvgModel.SoundType], false, SingletonMonoBehaviour<SoundManager>.Instance.PlayingBgmTime);
                    }
                    else
                    {
                        CheckAndPlayBgm(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.ThirdBgmName[gvgModel.SoundType], continuous, 0);
                    }

                }
                else if (beforeSeconds > commonBgmConfig.ThirdSection && seconds <= commonBgmConfig.ThirdSection)
                {
                    Debug.Log("PlayFieldBgm commonBgmConfig.ForthBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.ForthBgmName[gvgModel.SoundType]);
                    if (SingletonMonoBehaviour<SoundManager>.Instance.IsPlaying(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FirstBgmName[gvgModel.SoundType])
                    || SingletonMonoBehaviour<SoundManager>.Instance.IsPlaying(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.SecondBgmName[gvgModel.SoundType])
                    || SingletonMonoBehaviour<SoundManager>.Instance.IsPlaying(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.ThirdBgmName[gvgModel.SoundType]))
                    {
                        CheckAndPlayBgm(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.ForthBgmName[gvgModel.SoundType], false, SingletonMonoBehaviour<SoundManager>.Instance.PlayingBgmTime);
                    }
                    else
                    {
                        CheckAndPlayBgm(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.ForthBgmName[gvgModel.SoundType], continuous, 0);
                    }

                }
                else if (beforeSeconds > commonBgmConfig.FinalSection[gvgModel.SoundType] && seconds <= commonBgmConfig.FinalSection[gvgModel.SoundType])
                {
                    Debug.Log("PlayFieldBgm fifthBgmName".WithColor("green") + commonBgmConfig.FinalBgmName[gvgModel.SoundType]);
                    // The final cue is offset by how far past the boundary the frame landed, e.g.
                    // crossing at 59.5 s with a 60 s threshold gives 500 ms.
                    CheckAndPlayBgm(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FinalBgmName[gvgModel.SoundType], false, (int)((commonBgmConfig.FinalSection[gvgModel.SoundType] - seconds) * 1000));
                }
                // Keeping last frame's values is what turns these checks into edge detection.
                beforeSeconds = seconds;
                beforeEveSeconds = currentEveSeconds;
                yield return null;
            }
        }

        /// <summary>
        /// Skips the request when the same cue name was the last one passed here, so repeated
        /// triggers don't restart the track.
        /// </summary>
        private void CheckAndPlayBgm(string cueSheetName, string cueName, bool continuous = false, int startTime = 0)
        {
            if(currentBgmName == cueName)
            {
                return;
            }
            currentBgmName = cueName;
            SingletonMonoBehaviour<SoundManager>.Instance.Play(cueSheetName, cueName, continuous, startTime);
        }

        /// <summary>
        /// Siege-mode music: the siege cue from sheet 0 while time remains above the final
        /// threshold, otherwise the final cue with the same offset rule as PlayFieldBgm. The
        /// schedule is started before the cue so the final switch still happens later.
        /// </summary>
        protected void PlaySiegeBgm()
        {
            GvgBattleModel gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();

            if (commonBgmConfig == null)
            {
                commonBgmConfig = DefaultContainer.Resolve<ICommonBgmConfig>();
            }

            if (bgmSchedule != null)
            {
                Controller.StopCoroutine(bgmSchedule);
            }
            bgmSchedule = FinalBgmSchedule();

            Controller.StartCoroutine(bgmSchedule);
            double beforeSeconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;

            if (beforeSeconds > commonBgmConfig.FinalSection[gvgModel.SoundType])
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[0], commonBgmConfig.SiegeBgmName, false, 0);
            }
            else
            {
                Debug.Log("PlayFieldBgm commonBgmConfig.FinalBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.FinalBgmName[gvgModel.SoundType] + " " + beforeSeconds);
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FinalBgmName[gvgModel.SoundType], false, (int)((commonBgmConfig.FinalSection[gvgModel.SoundType] - beforeSeconds) * 1000));
            }
        }

        /// <summary>
        /// Same as PlaySiegeBgm, but with the recovery cue before the final section.
        /// </summary>
        protected void PlayRecoveryBgm()
        {
            GvgBattleModel gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();

            if (commonBgmConfig == null)
            {
                commonBgmConfig = DefaultContainer.Resolve<ICommonBgmConfig>();
            }

            if (bgmSchedule != null)
            {
                Controller.StopCoroutine(bgmSchedule);
            }
            bgmSchedule = FinalBgmSchedule();

            Controller.StartCoroutine(bgmSchedule);

            double beforeSeconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;

            if (beforeSeconds > commonBgmConfig.FinalSection[gvgModel.SoundType])
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[0], commonBgmConfig.RecoveryBgmName, false, 0);
            }
            else
            {
                Debug.Log("PlayFieldBgm commonBgmConfig.FinalBgmName[gvgModel.SoundType] ".WithColor("green") + commonBgmConfig.FinalBgmName[gvgModel.SoundType] + " " + beforeSeconds);
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FinalBgmName[gvgModel.SoundType], false, (int)((commonBgmConfig.FinalSection[gvgModel.SoundType] - beforeSeconds) * 1000));
            }
        }

        /// <summary>
        /// Like FieldBgmSchedule but only watches the final threshold, since siege and recovery
        /// music has no intermediate sections.
        /// </summary>
        private IEnumerator FinalBgmSchedule()
        {
            Debug.Log("FinalBgmSchedule".WithColor("yellow"));
            var gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
            double beforeSeconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;

            while (true)
            {
                if (SingletonMonoBehaviour<SoundManager>.Instance.IsPlaying(commonBgmConfig.BgmGvgUltimateArt.cueSheetName, commonBgmConfig.BgmGvgUltimateArt.cueName))
                {
                    yield return null;
                }
                gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
                double seconds = (gvgModel.TimeLimit - gvgModel.Time).TotalSeconds;
                if (beforeSeconds > commonBgmConfig.FinalSection[gvgModel.SoundType] && seconds <= commonBgmConfig.FinalSection[gvgModel.SoundType])
                {
                    Debug.Log("PlayFieldBgm fifthBgmName".WithColor("green") + commonBgmConfig.FinalBgmName[gvgModel.SoundType]);
                    CheckAndPlayBgm(commonBgmConfig.BgmSheetName[gvgModel.SoundType], commonBgmConfig.FinalBgmName[gvgModel.SoundType], false, (int)((commonBgmConfig.FinalSection[gvgModel.SoundType] - seconds) * 1000));
                }
                beforeSeconds = seconds;
                yield return null;
            }
        }

        protected virtual void OnJoin(JsonData res)
        {
        }

        protected virtual void OnLeave(JsonData res)
        {
        }

        /// <summary>
        /// Forwards to the shared static delegate, which is a no-op until some state assigns it.
        /// </summary>
        protected virtual void OnSystemScheduleInfo(GvgBattleSystemScheduleInfoRes res)
        {
            onSystemScheduleInfo(res);
        }

        /// <summary>
        /// Applies each server-reported action to the acting and receiving member models. Only the
        /// first battle action in the array charges its SP; later ones pass 0. For [Damage sp 3,
        /// Recovery sp 2], the damage uses 3 and the recovery 0. The target list is refreshed once
        /// at the end, if any actor is on our side.
        /// </summary>
        protected void UpdateByInfluence(GvgBattleUserActInfluenceData[] influences)
        {
            bool doUpdateTarget = false;
            bool hasBattleAction = false;
            foreach (GvgBattleUserActInfluenceData influence in influences)
            {
                GvgBattleGuildMemberModel actionModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(influence.actionUserId);
                GvgBattleGuildMemberModel receiveModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(influence.receivedUserId);
                doUpdateTarget |= actionModel.IsOurSide();
                int usedSp = influence.usedSp;
                if (hasBattleAction)
                {
                    usedSp = 0;
                }

                switch (influence.ActionFlag)
                {
                    case ActionFlag.Damage:
                        // A receiver id of 0 means the damage hit the enemy guild's siege rather
                        // than a member, and the changed guild model is saved back to its
                        // repository.
                        if (influence.receivedUserId != 0)
                        {
                            actionModel.AttackMember(ref receiveModel, influence.actionValue, usedSp);
                        }
                        else
                        {
                            GvgBattleGuildModel EnemyModel = AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindEnemy();
                            actionModel.AttackSiege(ref EnemyModel, influence.actionValue, usedSp);
                            AriesSingleton<GvgBattleGuildModelRepository>.Instance.Save(EnemyModel);
                        }
                        hasBattleAction = true;
                        break;
                    case ActionFlag.Recovery:
                        actionModel.RecoveryMember(ref receiveModel, influence.actionValue, usedSp);
                        hasBattleAction = true;
                        break;
                    case ActionFlag.AttackBuff:
                        // Buffs with no receiver are ignored and do not count as the charged
                        // battle action.
                        if (influence.receivedUserId != 0)
                        {
                            actionModel.AttackBuff(ref receiveModel, influence.actionValue, usedSp);
                            hasBattleAction = true;
                        }
                        break;
                    case ActionFlag.DefenceBuff:
                        if (influence.receivedUserId != 0)
                        {
                            actionModel.DefenceBuff(ref receiveModel, influence.actionValue, usedSp);
                            hasBattleAction = true;
                        }
                        break;
                }
            }
            if (doUpdateTarget)
            {
                Controller.uiManager.ChangeMemberTarget();
            }
        }

        /// <summary>
        /// For AI-driven actions only the target list is refreshed, at most once, as soon as one
        /// actor is on our side; the models are not changed here.
        /// </summary>
        protected void UpdateByInfluenceForSystemAiAct(GvgBattleUserActInfluenceData[] influences)
        {
            foreach (GvgBattleUserActInfluenceData influence in influences)
            {
                GvgBattleGuildMemberModel actionModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(influence.actionUserId);
                if (actionModel.IsOurSide())
                {
                    Controller.uiManager.ChangeMemberTarget();
                    break;
                }
            }
        }

        private IEnumerator touchProcess;

        /// <summary>
        /// Meant to be polled every frame; a new press starts a touch only when none is in
        /// progress, because touchProcess is cleared only after the previous one finishes.
        /// </summary>
        protected void TouchInputCheck()
        {
            if (Input.GetMouseButtonDown(0)
                && touchProcess == null)
            {
                touchProcess = TouchProcess();
                Controller.StartCoroutine(TouchCoroutine(touchProcess));
            }
        }

        /// <summary>
        /// Ignores the touch in SP mode or while zoomed. While the button is held it rechecks every
        /// frame that the own character is alive, no popup or window is open and the socket is
        /// open; any failure ends the touch without acting. On release the collected targets are
        /// executed.
        /// </summary>
        private IEnumerator TouchProcess()
        {
            if (Controller.uiManager.SpModeCheck
                || Controller.playManager.ZoomCheck())
            {
                yield break;
            }

            while (Input.GetMouseButton(0)
                   && !Input.GetMouseButtonUp(0))
            {
                GvgBattleGuildMemberModel myModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
                if (myModel.Hp <= 0)
                {
                    yield break;
                }
                if (Controller.CheckPopupView()
                    || Controller.IsOpenAnyWindow
                    || socket == null
                    || !socket.IsOpen)
                {
                    yield break;
                }

                UpdateTargetOrMultiAttack();

                yield return null;
            }
            ExecuteTargetOrMultiAttack();
        }

        /// <summary>
        /// Clears the collected targets before and after the inner coroutine and frees
        /// touchProcess, so every press starts from an empty list.
        /// </summary>
        private IEnumerator TouchCoroutine(IEnumerator coroutine)
        {
            normalConnectAttackTargetList.Clear();
            yield return Controller.StartCoroutine(coroutine);
            normalConnectAttackTargetList.Clear();
            touchProcess = null;
        }

        /// <summary>
        /// Characters dragged over during the current press, in order; TouchCoroutine empties it.
        /// </summary>
        private List<CharacterActionView> normalConnectAttackTargetList = new List<CharacterActionView>();

        private void UpdateTargetOrMultiAttack()
        {
            // Passed to the raycast as a layer mask, so the ray only hits colliders on the layers
            // whose bits it sets.
            int mask = 2048;

            Ray ray = default(Ray);
            ray = Controller.playManager.TouchPositionRay(Input.mousePosition);

            RaycastHit hit = default(RaycastHit);
            if (Physics.Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity, mask))
            {
                // A hit on a "Status" tagged collider is treated as touching the siege ship; this
                // is only handled while our guild is in siege mode.
                if (hit.collider.gameObject.tag == "Status")
                {
                    GvgBattleGuildModel model = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn();

                    GvgBattleSiegeMode siegeMode = model.SiegeMode;

                    if (siegeMode != GvgBattleSiegeMode.Siege)
                    {
                        return;
                    }

                    Controller.uiManager.SiegeShipTouchEffectView(hit.point, (campP =>
                        {
                            return Controller.playManager.GetTargetPositionAtFrontCameraPos(campP);
                        })
                    );

                    // Each frame the ship stays touched, a siege attack is sent whenever an action
                    // is available.
                    if (Controller.uiManager.IsAvableActionCheck())
                    {
                        Controller.uiManager.NormalAttackButtonUse();
                        this.OnUseNormalAttackSiege();
                    }
                }
                else
                {
                    CharacterActionView currentTarget = hit.collider.GetComponent<CharacterActionView>();

                    // Ignores a character already in the list, and once the own character is in
                    // the list nothing more is added for this press.
                    if (normalConnectAttackTargetList.Any(x => x.isOwn || x == currentTarget))
                    {
                        return;
                    }

                    if (!currentTarget.isFront)
                    {
                        return;
                    }

                    // Enemies are appended in drag order. From the second enemy on, both ends get
                    // the selected mark and a line is drawn from the previous entry to the new
                    // one. With [e1] followed by e2, the line runs from e1's mark to e2's.
                    if (currentTarget.isEnemy)
                    {
                        normalConnectAttackTargetList.Add(currentTarget);
                        if (normalConnectAttackTargetList.Count(x => x.isEnemy) <= 1)
                        {
                            return;
                        }

                        currentTarget.connectedSelectedMark.SetActive(true);

                        CharacterActionView firstEnemy = normalConnectAttackTargetList.FirstOrDefault(x => x.isEnemy);
                        // Entry just before the one added; it is an enemy as well, because a
                        // non-enemy can only be the first entry.
                        CharacterActionView lastEnemy = normalConnectAttackTargetList[normalConnectAttackTargetList.Count() - 2];
                        if (!firstEnemy.connectedSelectedMark.activeInHierarchy)
                        {
                            firstEnemy.connectedSelectedMark.SetActive(true);
                        }

                        lastEnemy.connectedLine.SetPosition(0, lastEnemy.connectedSelectedMark.transform.position);
                        lastEnemy.connectedLine.SetPosition(1, currentTarget.connectedSelectedMark.transform.position);
                    }
                    else
                    {
                        // A non-enemy is recorded only as the very first entry, so a touch
                        // starting on an ally can still change the own-guild target.
                        if (normalConnectAttackTargetList.Count() == 0)
                        {
                            normalConnectAttackTargetList.Add(currentTarget);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops entries whose user has no member model any more, then aborts if a chain of enemies
        /// contains a dead one or the own character is dead. Two or more enemies become a multi
        /// attack; otherwise each entry either attacks the selected target or changes the target.
        /// </summary>
        private void ExecuteTargetOrMultiAttack()
        {
            Controller.playManager.CharacterTargetMarkClear();

            normalConnectAttackTargetList = normalConnectAttackTargetList.Where(x =>
            {
                GvgBattleGuildMemberModel memberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(x.UserId);
                return memberModel != null;
            }).ToList();

            if (normalConnectAttackTargetList.Count() > 0)
            {
                if(normalConnectAttackTargetList.All(x => x.isEnemy)
                   && normalConnectAttackTargetList.Any(x => AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(x.UserId).Hp <= 0))
                {
                    return;
                }
            }

            GvgBattleGuildMemberModel model = AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindOwn();
            if(model.Hp <= 0)
            {
                return;
            }

            GvgBattleSiegeMode siegeMode = AriesSingleton<GvgBattleGuildModelRepository>.GetInstance().FindOwn().SiegeMode;

            if (normalConnectAttackTargetList.Count() > 1
                && normalConnectAttackTargetList.All(x => x.isEnemy))
            {
                // The multi attack needs an available action, field mode and no running cool-down;
                // otherwise the release does nothing.
                if (Controller.uiManager.IsAvableActionCheck()
                    && siegeMode == GvgBattleSiegeMode.Field
                    && !impossibleAttack)
                {
                    //サーバーから返ってきた数を全滅になった時点で打ち止めにするべきなので、Any追加
                    reflectorRoom.AttackPlayerMulti(normalConnectAttackTargetList.Select(x => x.standPositionNumber).ToList());
                    StartCoroutine(Controller.uiManager.OnMyActionField());
                    Controller.playManager.ViewCharacterCoolTimeGauge();

                    NormalAttackCoolTime();
                }

            }
            else
            {
                // Reached for zero or one entries, or for a list that starts with an ally. The
                // first cool-down started here makes impossibleAttack true, so later entries in
                // the same loop only change the target.
                normalConnectAttackTargetList.ForEach(x =>
                    {
                        if (!x.isOwn && x.isSelected && !impossibleAttack)
                        {
                            OnUseNormalAttack();

                            NormalAttackCoolTime();
                        }
                        else
                        {
                            Controller.OnChangeTarget(x.standPositionNumber, x.isOwn);

                            if (!impossibleAttack)
                            {
                                NormalAttackCoolTime();
                            }
                        }
                    });
            }
        }

        /// <summary>
        /// Blocks normal attacks for 4 seconds; calling it again restarts the wait from zero
        /// instead of stacking.
        /// </summary>
        public void NormalAttackCoolTime()
        {
            impossibleAttack = true;

            if (normalAttackWaitCoolTime != null)
            {
                StopCoroutine(normalAttackWaitCoolTime);
            }

            normalAttackWaitCoolTime = NormalAttackWaitCoolTime();

            StartCoroutine(normalAttackWaitCoolTime);
        }

        private IEnumerator NormalAttackWaitCoolTime()
        {
            yield return new WaitForSeconds(4f);
            impossibleAttack = false;
        }

        private bool impossibleAttack;

        private IEnumerator normalAttackWaitCoolTime;

        /// <summary>
        /// Forwards to the shared static delegate, a no-op by default.
        /// </summary>
        protected virtual void OnUserAct(GvgBattleUserActRes res)
        {
            onUserAct(res);
        }

        public virtual void onChangeAiMode()
        {
        }

        public virtual void onUsedNoCard()
        {
            //何も処理しない
        }

        internal virtual void OnUseSkillAttack(int cardDataId)
        {
        }

        internal virtual void OnUseSkillAttackWhenAuto(int cardDataId)
        {
        }

        internal virtual void OnUseNormalAttack()
        {
        }

        internal virtual void OnUseNormalAttackSiege()
        {
        }

        internal virtual void OnUseRecoverySiegePlayer()
        {
        }

        internal virtual void OnUseRecoveryPlayer()
        {
        }

        internal virtual void OnPlayBaseBgm()
        {
        }

        internal virtual void OnSetScreenDirection(Direction direction)
        {
        }

        /// <summary>
        /// Sends the party sequence change for the given user to the room.
        /// </summary>
        internal virtual void OnPartySequenceChange(int userId)
        {
            reflectorRoom.ChangePartySequence(userId);
        }

        /// <summary>
        /// Replays member position changes flagged as sequence-changed, then clears the flags so
        /// the same change is not replayed on the next call. The deck data is refetched with no
        /// success handler, and the target list is refreshed when any changed member is on our
        /// side.
        /// </summary>
        protected void PartySequenceChange()
        {
            var seqChangedMemberModels = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindAll().Where(x => x.IsSequenceChanged).ToList();
            if (CollectionUtil.IsNullOrEmpty(seqChangedMemberModels))
            {
                return;
            }

            Controller.uiManager.OnSequenceChangeAct();

            Controller.playManager.ShowOwnCharacter();
            Controller.playManager.OnPlayPositionChange(seqChangedMemberModels, () =>
                {
                    Controller.playManager.HideCharacter(Controller.uiManager.GetScreenDirection);
                });

            GvgBattleApi.GetCurrentDeckData(null, Controller.OnShowErrorPopup);

            seqChangedMemberModels.ForEach(x =>
                {
                    x.ResetSequenceChanged();
                });

            if (seqChangedMemberModels.Any(x => x.IsOurSide()))
            {
                Controller.uiManager.ChangeMemberTarget();
            }

        }

        /// <summary>
        /// Each join of the room checks whether a card use has to be cancelled.
        /// </summary>
        protected virtual void OnJoinRoomMe(GvgBattleJoinRoomMeRes res)
        {
            tryStopUseCard();
        }

        /// <summary>
        /// Cancels a card use only when a card is in use and the room being joined is the same room
        /// as the last join, then refetches the deck for auto mode. The room id is recorded on
        /// every call.
        /// </summary>
        public void tryStopUseCard()
        {
            if (isUsingCard
                && lastRoomID == reflectorRoom.RoomId)
            {
                stopUsingCard();
                controller.uiManager.AutoModeRegetCurrentDeckData();
            }
            lastRoomID = reflectorRoom.RoomId;
        }

        /// <summary>
        /// Only joins flagged to show an effect add the member to the play view.
        /// </summary>
        protected void OnJoinRoomMember(GvgBattleJoinRoomMemberRes res)
        {
            if (res.showEffect)
            {
                GvgBattleGuildMemberModel model = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(res.userId);
                Controller.playManager.OnAddMember(model.UserId);
            }
        }

        /// <summary>
        /// Updates the stored record for the sending user, creating and adding one if none exists,
        /// so the list keeps at most one record per user id through this path.
        /// </summary>
        protected void OnChangeSharedFromUser(GvgBattleSharedFromUserRes res)
        {
            if (res == null) { return; }

            var r = AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSharedFromUser.FirstOrDefault(
                        _r => _r.userId == res.user.userId
                    );

            if (r == null)
            {
                r = new GvgBattleSharedFromUserRecord();
                r.userId = res.user.userId;
                AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSharedFromUser.Add(r);
            }

            r.Load(res.user);

            GvgBattleGuildMemberModel model = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(res.user.userId);
            if (model.IsOurSide())
            {
                Controller.uiManager.ChangeMemberTarget();
            }
        }

        /// <summary>
        /// Default siege mode for states that don't override it.
        /// </summary>
        internal virtual GvgBattleSiegeMode OnGetSiegeMode()
        {
            return GvgBattleSiegeMode.Field;
        }

        internal virtual void OnViewChatTextInStage(string val, ChatStampMstModel stampModel, int type, GameObject target, bool isFront)
        {
        }

        /// <summary>
        /// Notifies the room first, then starts the summon-skill UI for the same art.
        /// </summary>
        internal void OnPrepareArt(int artDataId)
        {
            reflectorRoom.ArtPreparePlayer(artDataId);
            Controller.uiManager.SummonSkillUseProcess(artDataId);
        }

        /// <summary>
        /// Shows the socket error to the user and, if the message names the not-joined-room error,
        /// or the room is missing or not yet joined, restarts JoinRoom. Any exception during that
        /// check is swallowed, so the popup is the only effect left.
        /// </summary>
        internal void OnCauseError(JsonData payload)
        {
            Debug.LogError("OnCauseError::" + payload["error_message"].GetString());

            var error = new TelvonexResError()
            {
                reason = string.Format("發生錯誤\n{0}", payload["error_message"].GetString())
            };

            Controller.OnShowErrorPopup(error);

            try
            {
                if (payload.Keys.Contains("error_message")
                    && payload["error_message"] != null)
                {
                    string errorMessage = payload["error_message"].GetString();
                    if (errorMessage == GvgBattleSocketReflectorErrorMessage.E_NOT_JOINED_ROOM.ToString()
                        || reflectorRoom == null
                        || !reflectorRoom.HasJoinedRoom)
                    {
                        // The running join is stored so that a failed AI-mode change can stop it
                        // and start a new one.
                        StartCoroutine(joinRoomCoroutine = JoinRoom(null));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns AI mode off on the server and then joins the room, waiting for each step. On an
        /// API error it shows the first error text not yet shown by this run, stops itself and
        /// starts a new run with the same callback. The new run gets its own list of shown
        /// messages.
        /// </summary>
        protected IEnumerator JoinRoom(Action callback)
        {
            Debug.Log("ChangeAiMode".WithColor("magenta"));
            bool isChangeAiFinished = false;
            List<string> showedErrorMsg = new List<string>();
            GvgBattleApi.ChangeAiMode(
                false,
            (GvgBattleChangeAiModeRes res) =>
            {
                if (res.success)
                {
                    GvgBattleGuildMemberModel model = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn(Controller.userModel);
                    if (model != null)
                    {
                        // Only the local own model is switched off AI; a missing model is skipped
                        // without failing the join.
                        model.ChangeAi(false);
                    }
                }
                isChangeAiFinished = true;
            }, (IEnumerable<TelvonexResError> res) =>
            {
                string resMsg = res.FirstOrDefault().ToString();
                if (!showedErrorMsg.Contains(resMsg))
                {
                    Controller.OnShowErrorPopup(res);
                    showedErrorMsg.Add(resMsg);
                }
                StopCoroutine(joinRoomCoroutine);
                 StartCoroutine(joinRoomCoroutine = JoinRoom(callback));
             }
             );
            // Join proceeds only after the AI-mode call reports success or failure; the failure
            // path has already replaced this coroutine.
            yield return new WaitUntil(() => isChangeAiFinished);
            showedErrorMsg.Clear();
            showedErrorMsg = null;
            Debug.Log("reflectorRoom.Join()".WithColor("magenta"));
            reflectorRoom.Join();
            yield return new WaitUntil(() => reflectorRoom.HasJoinedRoom);
            Debug.Log("reflectorRoom.HasJoinedRoom".WithColor("magenta"));
            // Cleared after a successful join so that later errors start a new join instead of
            // stopping a finished one.
            joinRoomCoroutine = null;
            if (callback != null)
            {
                callback.Invoke();
            }
        }

        /// <summary>
        /// With fixCard enabled, error code 100001 is handed to the current state as a card failure
        /// and ends here without a deck refresh. Code 12038, or any error when careAllUseCardError
        /// is set, is reported as no card and then falls through. Every other path refetches the
        /// deck and refreshes all deck UI.
        /// </summary>
        internal void OnCauseAppError(TelvonexResError error)
        {
            Debug.LogError("OnCauseAppError::" + error.ToString());

            if(AppConfig.fixCard)
            {
                if(error.code == 100001)
                {
                    Controller.FsmBase.onUsedCardFail(error.reason);
                    return;
                }
                else if(error.code == 12038 || AppConfig.careAllUseCardError)
                {
                    Controller.FsmBase.onUsedNoCard();
                }
            }

            GvgBattleApi.GetCurrentDeckData(res =>
            {
                Controller.uiManager.DeckAllRefresh();
            }, Controller.OnShowErrorPopup);
        }

        /// <summary>
        /// Defaults fromUserAction to true.
        /// </summary>
        internal void OnChangeTarget(int memberRank, bool isOwn)
        {
            OnChangeTarget(memberRank, isOwn, true);
        }

        /// <summary>
        /// Rank 0 means no target and is ignored. An own-guild rank is only stored. An enemy rank
        /// is rejected when that member is dead; otherwise it is shared with the room as our enemy
        /// target and stored. The play view is updated only when the target is accepted.
        /// </summary>
        internal void OnChangeTarget(int memberRank, bool isOwn, bool fromUserAction)
        {
            if (memberRank == 0)
            {
                return;
            }

            if (isOwn)
            {
                ownGuildTargetRank = memberRank;
            }
            else
            {
                GvgBattleModel gvgModel = AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent();
                GvgBattleGuildMemberModel model = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByMemberRank(memberRank, gvgModel.EnemyGuildDataId);
                if (model.Hp <= 0)
                {
                    return;
                }

                // Only the target rank and our user id are filled in; the rest of the record keeps
                // its defaults.
                GvgBattleSharedFromUserRes response = new Alice.Net.Socket.GvgBattle.Response.GvgBattleSharedFromUserRes();
                response.user = new GvgBattleSharedFromUserRecord();
                response.user.enemyTargetMemberRank = memberRank;
                response.user.userId = AriesSingleton<Alice.Model.User.UserModelRepository>.Instance.GetOwn().UserId;
                reflectorRoom.SetSharedFromUser(response);

                enemyGuildTargetRank = memberRank;
            }

            Controller.playManager.OnChangeOwnTarget(memberRank, isOwn);
        }

        /// <summary>
        /// Detaches the room and socket handlers before closing the socket, so a late event can't
        /// reach a state that is leaving, and resets the shared delegates to no-ops.
        /// </summary>
        public void ClearSocketEvent()
        {
            if (reflectorRoom != null)
            {
                reflectorRoom.OnChangeSharedFromUser = null;
                reflectorRoom.OnJoinRoomMe = null;
                reflectorRoom.OnJoinRoomMember = null;
            }

            if (socket != null)
            {
                socket.OnUserAct = null;
                socket.OnSystemScheduleInfo = null;

                if (socket.Connection != null)
                {
                    socket.Connection.OnUnexpectedExeption = null;
                    socket.Connection.OnLogicalExeption = null;
                }

                socket.Close();
            }

            onUserAct = x => {};
            onSystemScheduleInfo = x => {};
        }
    }
}
