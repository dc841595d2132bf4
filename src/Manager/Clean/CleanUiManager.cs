/*
 * Drives the on-screen side of a timed cleaning round: it fills the header from CleanDataManager's
 * data, plays the start sequence, runs a countdown that ticks once per second, and reports play
 * state and the round's end to the base controller through ExecuteEvents. StartInit must be called
 * first, because it sets the timer values and resolves the sound config that later sound calls
 * read. The start coroutine then arms the tick, and the final tick cancels it and passes the
 * wave's gains to OnCleanEnd. During play, UiUpdate animates the gauges and floating gain text,
 * CharacterCommentInit shows at most one character comment at a time, and the result methods build
 * the closing popups.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using RenvaNix.View;
using Alice.View.Common;
using Alice.Config.Clean;
using DG.Tweening;
using RenvaNix.Core.Common;
using Alice.Data.Clean;
using Alice.View.Quest;
using UnityEngine.EventSystems;
using Alice.EventHandler.Clean;
using Alice.Controller.Common;
using RenvaNix.Manager.Sound;
using Alice.Model.Clean;
using Alice.Model.Character;
using Alice.Model.User;
using Alice.View.Clean;
using System.Linq;
using Alice.Config;
using Alice.Manager.Voice;

namespace Alice.Manager.Clean
{
    public class CleanUiManager : MonoBehaviour
    {
        [SerializeField] GameObject tutorial01 = null;
        [SerializeField] GameObject tutorial02 = null;
        [SerializeField] GameObject tutorial03 = null;
        [SerializeField] Transform uiMainView = null;
        [SerializeField] GameObject headerObject = null;
        [SerializeField] RectTransform mainCanvasRectTransform = null;
        [SerializeField] Camera mainCanvasCamera = null;
        [SerializeField] GameObject getStaminaText = null;
        [SerializeField] Text timerText = null;
        [SerializeField] Text expText = null;
        [SerializeField] Image expGauge = null;
        [SerializeField] Text killCountText = null;
        [SerializeField] Text staminaText = null;
        [SerializeField] Image staminaGauge = null;
        [SerializeField] GameObject lastLightFrame = null;
        [SerializeField] GameObject countDown = null;
        [SerializeField] Sprite[] countDownNumber = null;
        [SerializeField] GameObject commentPopup = null;
        [SerializeField] Transform commentContainer = null;
        [SerializeField] GameObject rankUpEffect = null;
        [SerializeField] GameObject battleStart = null;
        [SerializeField] GameObject timeUpEffect = null;
        [SerializeField] GameObject resultPopup = null;
        [SerializeField] GameObject rankupPopup = null;
        [SerializeField] Transform popupContainer = null;
        [SerializeField] Color apGetNormal;
        [SerializeField] Color apGetRare;
        [SerializeField] Color expGet;
        [SerializeField] GameObject rankFreeParts = null;
        [SerializeField] Text rankFreeText = null;
        /// <summary>
        /// Formatted with unlimitedMaxRank for the banner that StartInit shows when the user's
        /// level is at or below that rank.
        /// </summary>
        private const string unlimitedMessage = "Rank.{0}前可以無限制清除";
        /// <summary>
        /// Public and static, so every instance reads the same threshold and any code may change
        /// it; with the default of 50, levels 1 to 50 see the banner.
        /// </summary>
        public static int unlimitedMaxRank = 50;
        private Dictionary<string, Sprite> characterData;
        /// <summary>
        /// Set by PauseSetting; while it is true each timer tick returns at once, so the remaining
        /// time freezes while the repeating call keeps firing.
        /// </summary>
        private bool pauseCheck;
        /// <summary>
        /// Seconds still left in the round; drops by one per tick and is clamped to zero at
        /// time-up.
        /// </summary>
        private float playTimeLimit;
        /// <summary>
        /// Full length of the round as passed to StartInit, kept so elapsed play time can be
        /// derived.
        /// </summary>
        private float playTimeLimitMax;
        /// <summary>
        /// True from the moment a comment is shown until CharacterCommentEnd runs, which blocks a
        /// second comment in the meantime.
        /// </summary>
        private bool isComment;
        /// <summary>
        /// IDs of comments already shown, handed to the repository query on each new lookup.
        /// </summary>
        private List<int> playedCleaningStoryMstId = new List<int>();
        /// <summary>
        /// Set by Tutorial01Prepare; BattleStartEffectView checks it once, after the start effect,
        /// to run tutorial 1 with the stored points.
        /// </summary>
        private bool prepareTutorial01;
        private List<Vector2> targetPosTutorial01;
        private ICleanSoundConfig cleanSoundConfig;
        public float PlayTimeLimit
        {
            get
            {
                return playTimeLimit;
            }
        }
        public bool IsComment
        {
            get
            {
                return isComment;
            }
        }
        void Awake()
        {
            // Hands this instance to the controller at startup so the controller can call the
            // methods below; BaseController.Instance must already exist.
            ExecuteEvents.Execute<ICleanUiEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSendInstance(this));
        }
        public void SetCharacterSpriteData(Dictionary<string, Sprite> dict)
        {
            characterData = dict;
        }
        /// <summary>
        /// tutorialNum picks the tutorial: 1 needs three target points, 3 needs one, 2 needs none and
        /// closes itself after three seconds.
        /// </summary>
        public void TutorialPlay(int tutorialNum, List<Vector2> targetPos)
        {
            // Any number other than 1, 2 or 3 matches no case and shows nothing.
            switch (tutorialNum)
            {
                case 1:
                    tutorial01.SetActive(true);
                    tutorial01.GetComponent<TutorialClean01>().HandMoveStart(targetPos[0], targetPos[1], targetPos[2]);
                    break;
                case 2:
                    tutorial02.SetActive(true);
                    StartCoroutine(Tutorial02End(3));
                    break;
                case 3:
                    tutorial03.SetActive(true);
                    tutorial03.GetComponent<TutorialClean03>().Black.transform.localPosition = targetPos[0];
                    break;
            }
        }
        /// <summary>
        /// Defers tutorial 1 instead of showing it now; the points are stored until the start
        /// sequence reaches them.
        /// </summary>
        public void Tutorial01Prepare(List<Vector2> targetPos)
        {
            prepareTutorial01 = true;
            targetPosTutorial01 = targetPos;
        }
        IEnumerator Tutorial02End(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            // Ends both animations by setting flags on their Animators; the animator controllers
            // decide what follows.
            tutorial02.GetComponent<Animator>().SetBool("ViewEnd", true);
            tutorial02.GetComponent<TutorialClean02>().GuideText.GetComponent<Animator>().SetBool("TalkEnd", true);
        }
        public void Tutorial03End()
        {
            tutorial03.GetComponent<Animator>().SetBool("ViewEnd", true);
            tutorial03.GetComponent<TutorialClean03>().GuideText.GetComponent<Animator>().SetBool("TalkEnd", true);
        }
        /// <summary>
        /// The timer starts from the time left (limitTime less elapsedTime) and counts down to
        /// zero; limitTime is kept so CharacterCommentInit can derive time played.
        /// </summary>
        public void StartInit(UserModel ownModel, float limitTime, float elapsedTime, float startdelay)
        {
            CleanDataValue cleanDataValue = CleanDataManager.Instance.CleanData;
            playTimeLimitMax = limitTime;
            // For example, limitTime 60 with elapsedTime 15 gives 45 and shows 00:45; the format
            // pads to two digits but does not cap, so 120 would show as 00:120.
            playTimeLimit = limitTime - elapsedTime;
            timerText.text = "00:" + playTimeLimit.ToString("00");
            if (ownModel.Level <= unlimitedMaxRank)
            {
                rankFreeText.text = string.Format(unlimitedMessage, unlimitedMaxRank);
                rankFreeParts.SetActive(true);
            }
            killCountText.text = cleanDataValue.totalEnemyKillCount.ToString();
            // Both values at zero are read as the level cap: the text says MAX and the gauge is
            // full, so the fill is never computed as 0 divided by 0.
            if (cleanDataValue.currentExp == 0 && cleanDataValue.levelUpExp == 0)
            {
                expText.text = "MAX";
                expGauge.fillAmount = 1;
            }
            else
            {
                expText.text = string.Format("{0:#,0}/{1:#,0}", cleanDataValue.currentExp, cleanDataValue.levelUpExp);
                // With currentExp 300 and levelUpExp 1200 the gauge is a quarter full; the #,0
                // format adds group separators, so 1200 shows as 1,200.
                expGauge.fillAmount = (float)cleanDataValue.currentExp / cleanDataValue.levelUpExp;
            }
            staminaText.text = string.Format("{0:#,0}/{1:#,0}", cleanDataValue.currentAp, cleanDataValue.maxAp);
            staminaGauge.fillAmount = (float)cleanDataValue.currentAp / cleanDataValue.maxAp;
            headerObject.SetActive(true);
            // The coroutine runs only up to its first wait here, so the sound config resolved on
            // the next line is ready before the coroutine first uses it.
            StartCoroutine(BattleStartEffectView(startdelay));
            cleanSoundConfig = DefaultContainer.Resolve<ICleanSoundConfig>();
        }
        /// <summary>
        /// Runs the start sequence, timed from the call: after waitTime the start effect and sound
        /// play, 1.2 s later the first enemy appears, and 1.0 s after that the optional tutorial
        /// runs and play is enabled.
        /// </summary>
        IEnumerator BattleStartEffectView(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            battleStart.SetActive(true);
            SoundManager.Instance.Play(cleanSoundConfig.SeStartScene);
            yield return new WaitForSeconds(1.2f);
            ExecuteEvents.Execute<ICleanPlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnCreateFirstEnemy(0));
            yield return new WaitForSeconds(1.0f);

            if (prepareTutorial01)
            {
                TutorialPlay(1, targetPosTutorial01);
            }
            ExecuteEvents.Execute<ICleanPlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnBattlePlayable(true));
            // The tick is scheduled by method name and first fires one second from now; renaming
            // decreaseTimeRemaining would break both this call and the CancelInvoke that stops it.
            InvokeRepeating("decreaseTimeRemaining", 1, 1);
        }
        private void CountdownCreate(int sec)
        {
            GameObject item = Instantiate(countDown);
            item.transform.SetParent(uiMainView, false);
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            // Sprites are indexed by seconds minus one, so sec 3 uses element 2, and the array
            // needs at least five entries for the countdown from 5 to 1.
            item.GetComponent<CleanCountDownView>().Number.sprite = countDownNumber[sec - 1];
            SoundManager.Instance.Play(cleanSoundConfig.SeCountDown);
        }
        public void PauseSetting(bool isPaused)
        {
            // Also tells the controller whether play is allowed, which is the inverse of the pause
            // flag.
            pauseCheck = isPaused;
            ExecuteEvents.Execute<ICleanPlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnBattlePlayable(!isPaused));
        }
        void decreaseTimeRemaining()
        {
            if (pauseCheck)
            {
                return;
            }
            playTimeLimit--;
            timerText.text = "00:" + playTimeLimit.ToString("00");
            // With whole seconds this fires on the ticks showing 5, 4, 3, 2 and 1, and each of
            // them adds a new countdown number over the screen.
            if (playTimeLimit <= 5 && playTimeLimit > 0)
            {
                lastLightFrame.SetActive(true);
                CountdownCreate((int)playTimeLimit);
            }
            // At time-up: shows zero, swaps the warning frame for the time-up effect, stops play,
            // then passes the current wave number and its AP, EXP and kill gains to OnCleanEnd.
            if (playTimeLimit <= 0)
            {
                playTimeLimit = 0;
                timerText.text = "00:" + playTimeLimit.ToString("00");
                lastLightFrame.SetActive(false);
                timeUpEffect.SetActive(true);
                SoundManager.Instance.Play(cleanSoundConfig.SeTimeUp);
                ExecuteEvents.Execute<ICleanPlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnBattlePlayable(false));
                CleanWaveDataValue waveData = CleanDataManager.Instance.CleanWaveData;
                CleanWaveGainDataValue waveGainData = CleanDataManager.Instance.CleanWaveGainData;
                // The controller's OnCleanEnd coroutine is started on this component, so it stops
                // if this object is disabled or destroyed.
                ExecuteEvents.Execute<ICleanEventHandler>(BaseController.Instance.gameObject, null, (controller, data) => StartCoroutine(controller.OnCleanEnd(waveData.waveNum, waveGainData.gainAp, waveGainData.gainExp, waveGainData.gainEnemyDown)));
                // Stops the repeating tick so that time-up is handled only once.
                CancelInvoke("decreaseTimeRemaining");
            }
        }
        /// <summary>
        /// Shows the result popup after waitTime; beforeUserModel supplies the stamina and level
        /// from before the round, which are compared with resultData.
        /// </summary>
        public IEnumerator GameEndResult(float waitTime, UserModel beforeUserModel, CleaningResultData resultData)
        {
            yield return new WaitForSeconds(waitTime);
            timeUpEffect.SetActive(false);
            ExecuteEvents.Execute<ICleanPlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnCleanEnd());
            headerObject.gameObject.SetActive(false);
            resultPopup.SetActive(true);
            ResultDetail resultDetail = resultPopup.GetComponent<ResultDetail>();
            resultDetail.apBefore.text = beforeUserModel.Stamina.ToString() + "/" + beforeUserModel.StaminaMax.ToString();
            resultDetail.apAfter.text = resultData.afterAp.ToString() + "/" + resultData.afterMaxAp.ToString();
            // The gain is shown only when stamina rose: 30 before and 45 after shows (+15);
            // otherwise the gain text is hidden.
            if (resultData.afterAp - beforeUserModel.Stamina > 0)
            {
                int apAddValue = resultData.afterAp - beforeUserModel.Stamina;
                resultDetail.apAdd.text = "(+" + apAddValue.ToString() + ")";
            }
            else
            {
                resultDetail.apAdd.gameObject.SetActive(false);
            }
            resultDetail.expResult.text = "已獲得" + resultData.getTotalExp.ToString() + "EXP";
            resultDetail.killResult.text = resultData.getTotalEnemyDown.ToString();
            // The rank lines are filled only when the level went up, and SetHeight is told whether
            // they are present.
            if (beforeUserModel.Level < resultData.afterLevel)
            {
                resultDetail.rankBefore.text = beforeUserModel.Level.ToString();
                resultDetail.rankAfter.text = resultData.afterLevel.ToString();
                resultDetail.SetHeight(true);
            }
            else
            {
                resultDetail.SetHeight(false);
            }
            // The result sound follows the popup by half a second.
            yield return new WaitForSeconds(0.5f);
            SoundManager.Instance.Play(cleanSoundConfig.SeResult);
        }
        /// <summary>
        /// Builds a new rank-up popup under popupContainer and lets CleanResultEffectView run its
        /// effect with the before and after data.
        /// </summary>
        public IEnumerator GameEndRankupResult(float waitTime, UserModel beforeUserModel, CleaningResultData cleaningResultData)
        {
            yield return new WaitForSeconds(waitTime);
            GameObject rankup = Instantiate(rankupPopup);
            rankup.transform.SetParent(popupContainer, false);
            rankup.transform.localPosition = Vector3.zero;
            rankup.transform.localScale = Vector3.one;
            rankup.GetComponent<CleanResultEffectView>().OnStartEffect(beforeUserModel, cleaningResultData);
            SoundManager.Instance.Play(cleanSoundConfig.SeRankupResult);
        }
        /// <summary>
        /// Chance that a comment is tried, by type: Start 70 in 100, WaveEnd 15 in 100, SkillEnd 5
        /// in 100, since Random.Range with ints returns 0 to 99; any other type always goes on to
        /// the lookup.
        /// </summary>
        public void CharacterCommentInit(CleaningStoryType type)
        {
            if (isComment)
            {
                return;
            }
            if (type == CleaningStoryType.Start)
            {
                if (Random.Range(0, 100) >= 70)
                {
                    return;
                }
            }
            else if (type == CleaningStoryType.WaveEnd)
            {
                if (Random.Range(0, 100) >= 15)
                {
                    return;
                }
            }
            else if (type == CleaningStoryType.SkillEnd)
            {
                if (Random.Range(0, 100) >= 5)
                {
                    return;
                }
            }
            // Elapsed seconds: 60 minus 45 remaining gives 15. The query takes this together with
            // the character, the type as an int and the IDs already shown.
            float playTime = playTimeLimitMax - playTimeLimit;
            UserModel ownUser = UserModelRepository.Instance.GetOwn();
            // The character comes from the user's GvgCharacterMstId, which is mapped to its unique
            // ID.
            int characterUniqueId = CharacterMstModelRepository.Instance.GetByCharacterMstId(ownUser.GvgCharacterMstId).CharacterUniqueId;
            List<CleaningStoryMstModel> list = CleaningStoryMstModelRepository.Instance.GetListByPlayTime(characterUniqueId, (int)type, playTime, playedCleaningStoryMstId);
            // When no comment matches, isComment stays false, so the next trigger can try again.
            if (list.Count < 1)
            {
                return;
            }
            GameObject comment = Instantiate(commentPopup);
            comment.transform.SetParent(commentContainer, false);
            comment.transform.localPosition = new Vector3(0, -50, 0);
            comment.transform.localScale = Vector3.one;
            int playCommentNum = Random.Range(0, list.Count);
            CleaningStoryMstModel model = list[playCommentNum];
            // Recording the ID before display puts it in the list that later lookups receive.
            playedCleaningStoryMstId.Add(model.CleaningStoryMstId);
            Sprite sprite = null;
            // The key joins the bundle and thumbnail names; a missing key leaves sprite null and
            // the icon blank, but a null characterData throws, so SetCharacterSpriteData must run
            // first.
            characterData.TryGetValue(model.AssetBundleName + model.ThumbResourceName, out sprite);
            comment.GetComponent<QuestConversationView>().CharacterIcon.sprite = sprite;
            comment.GetComponent<QuestConversationView>().SetText(model.StoryText);
            // Stops any voice still playing so that it does not overlap the comment's voice.
            SoundManager.Instance.StopVoiceAll();
            CharacterVoiceManager.PlayCleaningStoryMstModel(model);
            // StoryViewTime is in milliseconds: 2500 keeps the comment on screen for 2.5 seconds
            // before the end animation.
            float stayTime = model.StoryViewTime / 1000f;
            StartCoroutine(CharacterCommentEnd(stayTime, comment.transform));
            isComment = true;
        }
        IEnumerator CharacterCommentEnd(float waitTime, Transform comment)
        {
            yield return new WaitForSeconds(waitTime);
            // Only starts the end animation; the comment object is not destroyed here.
            comment.GetComponent<Animator>().SetBool("TalkEnd", true);
            isComment = false;
        }
        public void RankUpEffect()
        {
            GameObject item = Instantiate(rankUpEffect);
            item.transform.SetParent(uiMainView, false);
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
        }
        /// <summary>
        /// Refreshes the header values from CleanDataManager after a gain, then spawns floating
        /// gain text at the screen point targetPos, scaled by typeSize.
        /// </summary>
        public void UiUpdate(int gainAp, int gainExp, Vector3 targetPos, float typeSize)
        {
            CleanDataValue cleanDataValue = CleanDataManager.Instance.CleanData;
            killCountText.text = cleanDataValue.totalEnemyKillCount.ToString();
            if (cleanDataValue.currentExp == 0 && cleanDataValue.levelUpExp == 0)
            {
                expText.text = "MAX";
                expGauge.fillAmount = 1;
            }
            else
            {
                expText.text = string.Format("{0:#,0}/{1:#,0}", cleanDataValue.currentExp, cleanDataValue.levelUpExp);
                // The gauges tween to their new fill over 0.5 s; in the MAX case the fill is set
                // at once instead.
                expGauge.DOFillAmount((float)cleanDataValue.currentExp / cleanDataValue.levelUpExp, 0.5f).SetEase(Ease.OutCubic);
            }
            staminaText.text = string.Format("{0:#,0}/{1:#,0}", cleanDataValue.currentAp, cleanDataValue.maxAp);
            staminaGauge.DOFillAmount((float)cleanDataValue.currentAp / cleanDataValue.maxAp, 0.5f).SetEase(Ease.OutCubic);

            Vector2 viewPos = Vector2.zero;
            // Converts the screen point into the main canvas's local space so the text appears
            // where the gain happened.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, targetPos, mainCanvasCamera, out viewPos);
            if (gainAp > 0)
            {
                string pointValue = "+" + gainAp.ToString() + "AP";
                Color type = apGetNormal;
                // A size above 1 marks a rare AP gain and picks that colour.
                if (typeSize > 1)
                {
                    type = apGetRare;
                }
                CreateValueView(viewPos, typeSize, pointValue, type);
                if (gainExp > 0)
                {
                    // With both gains, EXP appears 0.3 s later at 70% size, so typeSize 2 draws AP
                    // at 2 and EXP at 1.4.
                    StartCoroutine(GainExpView(viewPos, typeSize * 0.7f, gainExp, 0.3f));
                }
            }
            else if (gainExp > 0)
            {
                // EXP alone appears without delay at full size.
                StartCoroutine(GainExpView(viewPos, typeSize, gainExp, 0));
            }
        }
        private IEnumerator GainExpView(Vector3 viewPos, float typeSize, int gainExp, float delayTime)
        {
            yield return new WaitForSeconds(delayTime);
            string viewValue = "+" + gainExp.ToString() + "EXP";
            CreateValueView(viewPos, typeSize, viewValue, expGet);
        }
        private void CreateValueView(Vector3 viewPos, float typeSize, string value, Color color)
        {
            GameObject item = Instantiate(getStaminaText);
            item.transform.SetParent(uiMainView, false);
            item.transform.localPosition = viewPos;
            // The scale is uniform, so typeSize 1.5 draws the text at one and a half times the
            // prefab's size.
            item.transform.localScale = Vector3.one * typeSize;
            item.GetComponent<CleanGetPointView>().Point.text = value;
            item.GetComponent<CleanGetPointView>().Point.color = color;
        }
    }
}
