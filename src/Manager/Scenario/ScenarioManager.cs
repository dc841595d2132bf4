/*
 * Runs a story monologue screen. Init resets state, parses the story record's JSON text into a
 * MonologueText and lays out each word as a text object. It waits for the background sprite, then
 * a second later starts the per-line word animations, the recurring big-character flourishes and
 * the voice line. Layout and playback share playTargetList (created words in layout order),
 * currentTop (running layout y), bgPlayCount (next background anchor) and currentArea (the half
 * used by the next flourish). OnScenarioSkip does nothing until isInited is set; its first press
 * jumps to the final pose, and the next plays the exit animation and hands off through
 * MoveToNextScene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Controller.Common;
using Alice.Data.Mst;
using Alice.EventHandler.Scenario;
using Alice.Manager.AssetBundle;
using Alice.Model.QuestOutBattle;
using Alice.View.Scenario;
using Boomlagoon.JSON;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using Random = System.Random;

namespace Alice.Manager.Scenario
{
    /// <summary>
    /// シナリオ管理クラス
    /// </summary>
    public class ScenarioManager : MonoBehaviour
    {
        /// <summary>
        /// Instantiated in LineSetUp for words flagged isBig; every other word uses baseTextPrefab.
        /// </summary>
        [SerializeField] private GameObject wordTextPrefab;

        [SerializeField] private GameObject wordsParts;

        [SerializeField] private GameObject baseTextPrefab;

        /// <summary>
        /// Instantiated once per character by SuperBigWordAnimPlay and parented to wardContainer
        /// for the large flourish letters.
        /// </summary>
        [SerializeField] private GameObject superBigWordPrefab;

        /// <summary>
        /// Placed by Init near the right and bottom edges of the text container rect, and switched
        /// on by Pt3Play when a big word animates.
        /// </summary>
        [SerializeField] private GameObject fireEffect;

        /// <summary>
        /// Receives the initial monologue colour and the loaded sprite; SetBackgroundPosition moves
        /// it only for the last background anchor.
        /// </summary>
        [SerializeField] private GameObject backgroundImageColored;

        /// <summary>
        /// Receives the loaded sprite and is moved by SetBackgroundPosition to every background
        /// anchor except the last.
        /// </summary>
        [SerializeField] private GameObject backgroundImage;

        /// <summary>
        /// Parent of every laid-out word object; ResetParam empties it, and skip and exit iterate
        /// its children's Animators.
        /// </summary>
        [SerializeField] private Transform baseTextContainer;

        /// <summary>
        /// Parent of the flourish letters; ResetParam destroys them and the first skip press hides
        /// them.
        /// </summary>
        [SerializeField] private Transform wardContainer;

        [SerializeField] private Animator bgAnimator;

        [SerializeField] private string testJson;

        /// <summary>
        /// When true, Init returns at once and nothing is set up.
        /// </summary>
        [SerializeField] private bool testMode;

        [SerializeField] private GameObject nextChapterImage;

        [SerializeField] private GameObject scenarioSceneSkipButton;

        [SerializeField] private MuseumButtonPartsView museumButtonPartsView;

        /// <summary>
        /// Filled by LineSetUp with each word in layout order after its gameObj is assigned;
        /// PlayAnimation subscribes to the end of each entry's animation.
        /// </summary>
        private List<WordObject> playTargetList = new List<WordObject>();

        private AliceQuestStoryMstModel storyMstModel;

        private MonologueText monologueText;

        /// <summary>
        /// Vertical step for a line holding a single word. For example, from currentTop 0 that word
        /// sits at y -50 and currentTop becomes -50.
        /// </summary>
        private const float lineSpaceNormal = 50f;

        /// <summary>
        /// Vertical step for a line holding several words. A third of heightSpace (60 once a big
        /// word appears) is added, so such a line advances 60 or 80.
        /// </summary>
        private const float lineSpaceHigh = 60f;

        /// <summary>
        /// Extra gap subtracted from currentTop after each paragraph in GenerateWord.
        /// </summary>
        private const float paragraphHeight = 30f;

        /// <summary>
        /// Horizontal bound for flourish placement: a letter's x is drawn below leftEnd minus its
        /// width.
        /// </summary>
        private int leftEnd = 640;

        /// <summary>
        /// Vertical bound for flourish placement; half of it (568) splits the Up and Down bands.
        /// </summary>
        private int topEnd = 1136;

        /// <summary>
        /// Width of the column centred by Init. A container rect 640 wide gives x = 320 - 240 = 80.
        /// </summary>
        private int testContentsWidth = 480;

        private JSONObject dataJson;

        /// <summary>
        /// Passed as the time argument when OnScenarioSkip jumps the background animator into its
        /// last state.
        /// </summary>
        private const float backgroundAnimationLastFrame = 4.11f;

        /// <summary>
        /// Time argument used to pin a word's ScenarioTextAnimation at its end. PlayAnimation
        /// compares elapsed clip time against it to decide whether a word has finished.
        /// </summary>
        private const float scenarioTextAnimationLastFrame = 1.833333f;

        private const string assetBundleName = "background1";

        /// <summary>
        /// Set only in the delayed callback in Init, so skip input is ignored while the sprite
        /// loads and for the first second.
        /// </summary>
        private bool isInited = false;

        /// <summary>
        /// False until the first skip press; it decides whether the next press finishes playback or
        /// leaves the scene.
        /// </summary>
        private bool isPlayEnd = false;

        /// <summary>
        /// True when the record's isFin equals 1; on leaving, it shows nextChapterImage before the
        /// transition.
        /// </summary>
        private bool isFin = false;

        /// <summary>
        /// X at which LineSetUp places the first word of every line.
        /// </summary>
        private float startLeft;

        /// <summary>
        /// Alternates after each flourish placement so consecutive letters go to opposite vertical
        /// bands.
        /// </summary>
        private Area currentArea;

        /// <summary>
        /// Index of the next background anchor. BackgroundPt1Play advances it, and
        /// BackgroundLastPlay uses whatever index it has reached.
        /// </summary>
        private int bgPlayCount = 0;

        /// <summary>
        /// Running y of the layout; it only decreases while words are placed. GenerateWord then
        /// reads its final value to centre the block, which relies on ResetParam setting it back to
        /// 0.
        /// </summary>
        private float currentTop = 0;

        /// <summary>
        /// Delay added between the first and second letter of a two-character flourish.
        /// </summary>
        private float bigFontAnimationSequenceDelay = 0.6f;

        /// <summary>
        /// Remembered with the cue name so PlayBgm can skip reloading an unchanged cue, and so
        /// MoveToNextScene can stop it.
        /// </summary>
        private string currentBgmCueSheet;

        private string currentBgmCueName;

        /// <summary>
        /// PlayBigFontAnimation leaves its loop after a pass while this is true; when false the
        /// pass repeats.
        /// </summary>
        private bool isBigWordPlaying = true;



        private void Start()
        {
        }

        /// <summary>
        /// Coroutine that the caller has to run. A null story or testMode leaves the screen
        /// untouched. The order matters: reset, BGM, column positioning, JSON parse and word layout
        /// all come before the sprite wait. Only after a further second do the text animations
        /// start and isInited turn true.
        /// </summary>
        public IEnumerator Init(AliceQuestStoryMstModel storyModel)
        {
            if (storyModel == null || testMode)
            {
                yield break;
            }

            ResetParam();

            storyMstModel = storyModel;
            var currentRecord = storyMstModel.aliceQuestStoryMstRecord;
            if (currentRecord.isFin == 1)
            {
                isFin = true;
            }
            nextChapterImage.SetActive(false);
            // PlayBgm compares cue names, so an unchanged BGM from the previous story keeps
            // playing instead of restarting.
            PlayBgm();
            var baseTextRectTrandform = baseTextContainer.gameObject.GetComponent<RectTransform>();
            var rect = baseTextRectTrandform.rect;
            baseTextRectTrandform.anchoredPosition = new Vector2(rect.width / 2 - testContentsWidth / 2, 0);

            var fireRectTransform = fireEffect.gameObject.GetComponent<RectTransform>();
            // Puts the fire effect 80 units left of the container's right edge, on its bottom
            // edge.
            fireRectTransform.anchoredPosition = new Vector2(rect.xMax - 80, rect.yMin);
            dataJson = JSONObject.Parse(storyMstModel.aliceQuestStoryMstRecord.storyText);

            // Must exist before GenerateWord, which reads paragraphList and backgroundColor from
            // it.
            monologueText = new MonologueText(dataJson);
            //背景の初期色をセット
            backgroundImageColored.GetComponent<Image>().DOColor(monologueText.backgroundColor, 0);
            // Assigns every word's gameObj and fills playTargetList, both needed by PlayAnimation
            // and PlayBigFontAnimation.
            GenerateWord();

            var isLoadComplete = false;

            StartCoroutine(LoadBackgroundSprite(currentRecord, res =>
            {
                backgroundImageColored.GetComponent<Image>().sprite = res;
                backgroundImage.GetComponent<Image>().sprite = res;
                isLoadComplete = true;
            }));

            // Nothing below runs until the load callback has applied the sprite to both background
            // images.
            yield return new WaitUntil(() => isLoadComplete);

            // The one-second wait delays the text animations and isInited together, so skip cannot
            // act before animations exist.
            StartCoroutine(WaitAnimation(1f, () =>
            {
                StartCoroutine(PlayAnimation());
                StartCoroutine(PlayBigFontAnimation());
                isInited = true;
            }));

            // The voice sheet is loaded now, and PlayVoiceDelay plays the cue after one second to
            // coincide with the text start; it does nothing if either name is null.
            SingletonMonoBehaviour<SoundManager>.Instance
                .LoadCueSheet(currentRecord.voiceQueueSheet, true, false);
            StartCoroutine(PlayVoiceDelay(currentRecord.voiceQueueSheet, currentRecord.voiceQueueName, 1f));

        }

        /// <summary>
        /// パラメータ初期化
        /// </summary>
        private void ResetParam()
        {
            isInited = false;
            isPlayEnd = false;
            isFin = false;
            bgPlayCount = 0;
            currentTop = 0;
            currentArea = Area.Up;

            playTargetList.Clear();

            dataJson = null;
            monologueText = null;
            // Re-shows the skip button, which the previous story's exit deactivated.
            scenarioSceneSkipButton.SetActive(true);

            // Destroy takes effect at the end of the frame, so childCount stays fixed while this
            // loop indexes the children.
            for (var i = 0; i < wardContainer.childCount; i++)
            {
                Destroy(wardContainer.GetChild(i).gameObject);
            }

            for (var i = 0; i < baseTextContainer.childCount; i++)
            {
                Destroy(baseTextContainer.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// ゆるさん文字アニメーション
        /// </summary>
        private IEnumerator PlayBigFontAnimation()
        {
            // Gathers every big word of every line in every paragraph, in layout order.
            List<WordObject> currentParagraphBigwords = new List<WordObject>();
            monologueText.paragraphList.ForEach(x =>
            {

                x.lineObjs.ForEach(o =>
                {
                    var bigWord = o.splitedWords.Where(s => s.isBig == true).ToList();
                        currentParagraphBigwords.AddRange(bigWord);
                });
            });


            if (currentParagraphBigwords.Count() > 0)
            {
                //最後以外
                currentParagraphBigwords.RemoveAt(currentParagraphBigwords.Count() - 1);
            }

            // Every 1.2 s the next collected word's text goes to SuperBigWordAnimPlay. For
            // example, three big words minus the last gives flourishes at 1.2 s and 2.4 s. Texts
            // longer than two characters produce nothing.
            var bigWordPlayInterval = 1.2f;
            while (true)
            {
                for (var i = 0; i < currentParagraphBigwords.Count; i++)
                {
                    yield return new WaitForSeconds(bigWordPlayInterval);
                    SuperBigWordPlay(currentParagraphBigwords[i].gameObj);
                }

                // With the flag true, the collected words are flourished once.
                if (isBigWordPlaying) { break; }

            }
        }

        /// <summary>
        /// BGM再生
        /// </summary>
        private void PlayBgm()
        {
            var currentRecord = storyMstModel.aliceQuestStoryMstRecord;
            // Only the cue name is compared; a new name loads its sheet and plays it.
            if (currentBgmCueName != currentRecord.bgmQueueName)
            {
                SingletonMonoBehaviour<SoundManager>.Instance
                    .LoadCueSheet(currentRecord.bgmQueueSheet, true, false);
                currentBgmCueSheet = currentRecord.bgmQueueSheet;
                currentBgmCueName = currentRecord.bgmQueueName;
                SingletonMonoBehaviour<SoundManager>.Instance
                    .Play(currentBgmCueSheet, currentBgmCueName, false, 0);
            }
        }

        private IEnumerator PlayVoiceDelay(string cueSheet, string cueName, float delay)
        {
            if (cueSheet == null || cueName == null)
            {
                yield break;
            }

            yield return new WaitForSeconds(delay);
            SingletonMonoBehaviour<SoundManager>.Instance.Play(cueSheet, cueName, false, 0);

        }

        /// <summary>
        /// アニメーション再生
        /// </summary>
        /// <returns>The animation.</returns>
        private IEnumerator PlayAnimation()
        {
            // For each line, the small words start 0.1 s apart, the first one immediately. Then
            // every big word gets its own Pt3Play coroutine, which waits 3 s on its own. After
            // that the line pauses and one background step plays.
            for (var i = 0; i < monologueText.paragraphList.Count; i++)
            {
                var paragraph = monologueText.paragraphList[i];
                var lineObjs = paragraph.lineObjs;
                foreach (var lineObj in lineObjs)
                {
                    var smallWord = lineObj.splitedWords.Where(s => s.isBig == false).ToList();
                    var smallWordDelay = 0f;
                    foreach (var word in smallWord)
                    {
                        yield return new WaitForSeconds(smallWordDelay);
                        PtsmallPlay(word.gameObj);
                        smallWordDelay = 0.1f;
                    }

                    var bigWord = lineObj.splitedWords.Where(s => s.isBig == true).ToList();
                    bigWord.ForEach(x => { StartCoroutine(Pt3Play(x.gameObj, x.isRed)); });

                    // Inside the loop i stays below Count, so the 0.5 s pause follows every line.
                    if (i != monologueText.paragraphList.Count)
                    {
                        yield return new WaitForSeconds(0.5f);
                    }

                    // One background step per line; BackgroundPt1Play stops advancing one anchor
                    // short of the end.
                    BackgroundPt1Play();
                }
            }

            //全然ない場合も通す
            playTargetList.FirstOrDefault().gameObj.GetComponent<Animator>()
                   .SubscribeToAnimationEnd(() => { BackgroundLastPlay(); });

            // When a word's animation ends, it is pinned at its last time. The inner loop then
            // walks all words and stops at the first one still mid transition and short of the end
            // time. Each word checked before that point fades in and enables the skip button.
            foreach (var item in playTargetList)
            {
                item.gameObj.GetComponent<Animator>()
                    .SubscribeToAnimationEnd(() =>
                    {
                        item.gameObj.GetComponent<Animator>().Play("ScenarioTextAnimation", 0,
                            scenarioTextAnimationLastFrame);

                        foreach (var otherItem in playTargetList)
                        {
                            var anim = otherItem.gameObj.GetComponent<Animator>();
                            var animInfos = anim.GetCurrentAnimatorClipInfo(0);

                            // Elapsed seconds are normalizedTime times clip length. For example,
                            // 0.5 of a 2 s clip is 1 s, which is below 1.833, so that word still
                            // counts as playing.
                            if ((anim.GetCurrentAnimatorStateInfo(0).shortNameHash !=
                                 anim.GetNextAnimatorStateInfo(0).shortNameHash) &&
                                (anim.GetCurrentAnimatorStateInfo(0).normalizedTime *
                                 animInfos[0].clip.length) < scenarioTextAnimationLastFrame)
                            {
                                break;
                            }

                            scenarioSceneSkipButton.GetComponent<Image>().DOFade(1f, 1f);
                            scenarioSceneSkipButton.GetComponent<Button>().interactable = true;
                        }
                    });
            }
        }

        /// <summary>
        /// 背景をセットする
        /// </summary>
        /// <param name="count">セットするアンカーのカウント</param>
        private void SetBackgroundPosition(int count)
        {
            // An index past the anchor list is ignored.
            if (count >= monologueText.backgroundPosition.Count())
            {
                return;
            }

            var nextPosition = monologueText.backgroundPosition[count];
            // The last anchor goes to the coloured image, which starts 70 above and slides down
            // linearly over 5 s. For example, anchor y -200 starts at -130 and ends at -200. Other
            // anchors move backgroundImage instantly.
            if (count == monologueText.backgroundPosition.Count - 1)
            {
                var currentY = nextPosition.y;
                nextPosition.y += 70;
                backgroundImageColored.GetComponent<RectTransform>().anchoredPosition = nextPosition;
                backgroundImageColored.GetComponent<RectTransform>().DOAnchorPosY(currentY, 5f)
                    .SetEase(Ease.Linear);
            }
            else
            {
                backgroundImage.GetComponent<RectTransform>().anchoredPosition = nextPosition;
            }
        }

        /// <summary>
        /// 指定時間後に動作を実行するコルーチン
        /// </summary>
        /// <param name="time">アニメーションにかける時間</param>
        /// <param name="callback">アニメーション終了後の処理</param>
        /// <returns></returns>
        private IEnumerator WaitAnimation(float time, Action callback)
        {
            yield return new WaitForSeconds(time);
            callback();
        }

        private void Pt1Play(GameObject target)
        {
            var anim = target.GetComponent<Animator>();
            anim.Play("ScenarioTextAnimation");
        }

        private void SuperBigWordPlay(GameObject target)
        {
            // Zero delay, so the first letter animates at once and a second letter follows 0.6 s
            // later.
            SuperBigWordAnimPlay(target.GetComponent<Text>().text, 0);
        }

        private void PtsmallPlay(GameObject target)
        {
            var anim = target.GetComponent<Animator>();
            anim.Play("ScenarioTextAnimation");
        }

        /// <summary>
        /// Pt3の再生
        /// 大文字のワード
        /// </summary>
        /// <param name="target">Target.</param>
        /// <param name="isRed">If set to <c>true</c> is red.</param>
        private IEnumerator Pt3Play(GameObject target, bool isRed)
        {
            // This 3 s wait runs inside each big word's own coroutine, so the rest of
            // PlayAnimation is not held up.
            var delay = 3f;

            yield return new WaitForSeconds(delay);
            var anim = target.GetComponent<Animator>();
            var width = target.GetComponent<RectTransform>().sizeDelta;
            var currentWidth = width.x;
            var wordText = target.GetComponent<ScenarioWordTextView>();
            // Words without a ScenarioWordTextView skip the light adjustment but still animate and
            // switch on the fire effect.
            if (wordText != null)
            {
                var lightRectTransform = wordText.Light.GetComponent<RectTransform>();
                if (isRed)
                {
                    // A red word's light is twice the word's width, for example 240 for a 120-wide
                    // word. Other words hide the light by scaling it to zero.
                    lightRectTransform.sizeDelta = new Vector2(currentWidth * 2, lightRectTransform.sizeDelta.y);
                }
                else
                {
                    wordText.Light.transform.localScale = Vector3.zero;
                }
            }

            anim.Play("ScenarioWordAnimation2");
            fireEffect.SetActive(true);
        }

        /// <summary>
        /// 背景再生処理
        /// </summary>
        private void BackgroundPt1Play()
        {
            // Keeps the last anchor for BackgroundLastPlay. With 3 anchors and 5 lines, lines one
            // and two use anchors 0 and 1, and the later lines do nothing. The final play then
            // uses anchor 2.
            if (bgPlayCount == monologueText.backgroundPosition.Count() - 1)
            {
                return;
            }

            SetBackgroundPosition(bgPlayCount);
            bgPlayCount++;
            bgAnimator.Play("ScenarioBackgroundAnimation1", 0, 0);
        }

        /// <summary>
        /// 最後の背景再生時の処理
        /// </summary>
        private void BackgroundLastPlay()
        {
            SetBackgroundPosition(bgPlayCount);
            bgPlayCount++;
            bgAnimator.Play("ScenarioBackgroundAnimationLast");
        }

        /// <summary>
        /// 動画終了時点で、大きい文字を再度動作させる
        /// </summary>
        /// <param name="text"></param>
        private void SuperBigWordAnimPlay(string text, float delay)
        {
            // Texts longer than two characters are not flourished; shorter ones are split into one
            // object per character.
            if (text.Length > 2)
            {
                return;
            }
            var superBigWordList = new List<GameObject>();

            for (int i = 0; i < text.Length; i++)
            {
                var go = Instantiate(superBigWordPrefab);
                go.GetComponent<Text>().text = text[i].ToString();
                superBigWordList.Add(go);
            }
            SetSuperBigWord(superBigWordList, delay);
        }

        /// <summary>
        /// 大きい文字をセットする
        /// </summary>
        /// <param name="words"></param>
        /// <param name="firstDelay"></param>
        private void SetSuperBigWord(List<GameObject> words, float firstDelay = 1)
        {

            // An empty list, from an empty text, places nothing.
            if (words.Count == 0) { return; }

            var rd = new Random();

            if (words.Count == 1)
            {
                words[0].transform.SetParent(wardContainer);
                words[0].transform.localScale = Vector3.one;
                var width = words[0].GetComponent<RectTransform>().sizeDelta.x;
                var height = words[0].GetComponent<RectTransform>().sizeDelta.y;

                // Random.Next excludes its upper bound. A 200-wide letter gets x from 0 to 439.
                var posX = rd.Next(0, leftEnd - (int)width);

                var posY = 0;
                // The Up band draws y from 0 down to -(568 - height) and the Down band from -(568
                // - height) to -567. A 100-high letter gets 0..-467 or -468..-567.
                if (currentArea == Area.Up)
                {
                    posY = -rd.Next(0, topEnd / 2 - (int)height);
                    currentArea = Area.Down;
                }
                else
                {
                    posY = -rd.Next(topEnd / 2 - (int)height, topEnd / 2);
                    currentArea = Area.Up;
                }

                words[0].GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, posY);

                StartCoroutine(WaitAnimation(firstDelay, () =>
                {
                    words[0].GetComponent<Animator>().Play("ScenarioWordAnimation1");
                }));

            }
            else if (words.Count == 2)
            {
                //一文字目
                words[0].transform.SetParent(wardContainer);
                words[0].transform.localScale = Vector3.one;
                var firstWidth = words[0].GetComponent<RectTransform>().sizeDelta.x;
                var firstHeight = words[0].GetComponent<RectTransform>().sizeDelta.y;

                var posX = rd.Next(0, leftEnd - (int)firstWidth);

                var posY = 0;
                if (currentArea == Area.Up)
                {
                    // For two letters, the Up band keeps the first letter within half its height
                    // of the top. The Down band uses 568 up to 1136 minus twice the height, for
                    // example 568..935 (negated) for height 100.
                    posY = -rd.Next(0, (int)firstHeight / 2);
                    currentArea = Area.Down;
                }
                else
                {
                    posY = -rd.Next(topEnd / 2, topEnd - (int)firstHeight * 2);
                    currentArea = Area.Up;
                }

                var firstPos = new Vector2(posX, posY);
                words[0].GetComponent<RectTransform>().anchoredPosition = firstPos;

                //二文字目
                words[1].transform.SetParent(wardContainer);
                words[1].transform.localScale = Vector3.one;
                var secondWidth = words[1].GetComponent<RectTransform>().sizeDelta.x;
                var secondHeight = words[1].GetComponent<RectTransform>().sizeDelta.y;

                // The second letter goes right and lower when the first is near the left,
                // otherwise slightly left and one height lower. For example, with a 120x100
                // letter, a first at (100,-50) gives x 160..219 and y -100..-149, and a first at
                // (300,-50) gives x 241..300 and y -140.
                if (firstPos.x <= 170)
                {
                    posX = (int)(firstPos.x + secondWidth / 2 + rd.Next(0, (int)secondWidth / 2));
                    posY = (int)(firstPos.y - rd.Next((int)secondHeight / 2, (int)secondHeight));
                }
                else if (firstPos.x > 170)
                {
                    posX = (int)(firstPos.x - rd.Next(0, (int)secondWidth / 2));
                    posY = (int)(firstPos.y - (int)secondHeight + 10);
                }


                words[1].GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, posY);

                StartCoroutine(WaitAnimation(firstDelay, () =>
                {
                    words[0].GetComponent<Animator>().Play("ScenarioWordAnimation1");
                }));

                // The second letter's animation starts 0.6 s after the first.
                firstDelay += bigFontAnimationSequenceDelay;

                StartCoroutine(WaitAnimation(firstDelay, () =>
                {
                    words[1].GetComponent<Animator>().Play("ScenarioWordAnimation1");
                }));
            }
        }

        /// <summary>
        /// 単語リストを表示用のリストに格納して改行をセットする
        /// </summary>
        public void GenerateWord()
        {
            // Each paragraph is laid out line by line, then followed by a paragraphHeight gap.
            for (var i = 0; i < monologueText.paragraphList.Count; i++)
            {
                LineSetUp(monologueText.paragraphList[i]);

                // 行が終わるときは改行
                {
                    currentTop -= paragraphHeight;
                }
            }

            //みんなに同じ高さで表示されるようにするためには..?
            //一行、中央がスタート
            //二行、中央と一行下から
            //三行、ほとんどコンテンツの最大ではmax
            var paddingTop = (baseTextContainer.gameObject.GetComponent<RectTransform>().rect.height + currentTop) / 2;
            baseTextContainer.gameObject.GetComponent<RectTransform>().anchoredPosition +=
                (Vector2.down * paddingTop);
        }

        /// <summary>
        /// 一行分のセットアップを行う
        /// </summary>
        private void LineSetUp(ParagraphObject paragraph)
        {
            // Lines with one word advance by lineSpaceNormal, lines with several advance by
            // lineSpaceHigh, and lines with no words are skipped without taking space.
            var lines = paragraph.lineObjs;
            for (var i = 0; i < lines.Count; i++)
            {
                //行ごとに処理
                var line = lines[i];

                var isBig = false;

                if (line.splitedWords.Count == 1)
                {
                    isBig = line.splitedWords[0].isBig;

                    GameObject wordOrText = null;

                    if (line.splitedWords.Count == 1 && !isBig)
                    {
                        wordOrText = baseTextPrefab;
                    }
                    else if (line.splitedWords.Count == 1)
                    {
                        if (isBig) wordOrText = wordTextPrefab;
                    }

                    var createdWord =
                        Instantiate(wordOrText);
                    createdWord.transform.SetParent(baseTextContainer);
                    createdWord.transform.localScale = Vector3.one;
                    var rectTransform = createdWord.GetComponent<RectTransform>();
                    // The word text is written into every Text under the prefab, not just the root
                    // one.
                    var texts = createdWord.GetComponentsInChildren<Text>();

                    foreach (var text in texts)
                    {
                        text.text = line.splitedWords[0].word;
                    }

                    // Registration is required: PlayAnimation, PlayBigFontAnimation and
                    // SuperBigWordPlay all reach the object through gameObj.
                    line.splitedWords[0].gameObj = createdWord;
                    playTargetList.Add(line.splitedWords[0]);


                    // Size comes from the root Text's preferred size with the height halved; small
                    // words get 5 extra width.
                    if (isBig)
                        rectTransform.sizeDelta = new Vector2(rectTransform.GetComponent<Text>().preferredWidth,
                            rectTransform.GetComponent<Text>().preferredHeight / 2); // スマホでなぜか倍になる
                    else
                        rectTransform.sizeDelta = new Vector2(rectTransform.GetComponent<Text>().preferredWidth + 5,
                            rectTransform.GetComponent<Text>().preferredHeight / 2); // スマホでなぜか倍になる

                    rectTransform.anchoredPosition = new Vector2(startLeft, currentTop - lineSpaceNormal);
                    currentTop -= lineSpaceNormal;
                }
                else if (line.splitedWords.Count > 1)
                {
                    // Words are placed left to right, and x advances by each word's width.
                    // heightSpace becomes 60 at the first big word and stays for the rest of the
                    // line. heightOffset is reset on every word (23 big, 0 small), which raises
                    // big words by 23.
                    var nextWordPosX = startLeft;
                    double heightSpace = 0;
                    var heightOffset = 18f;
                    for (var j = 0; j < line.splitedWords.Count; j++)
                    {
                        isBig = line.splitedWords[j].isBig;
                        GameObject wordOrTex = null;

                        if (isBig)
                        {
                            wordOrTex = wordTextPrefab;
                            heightSpace = 60;
                            heightOffset = 23;
                        }
                        else
                        {
                            wordOrTex = baseTextPrefab;
                            heightOffset = 0;
                        }

                        var createdWord =
                            Instantiate(wordOrTex);
                        createdWord.transform.SetParent(baseTextContainer);
                        createdWord.transform.localScale = Vector3.one;
                        var rectangle = createdWord.GetComponent<RectTransform>();
                        var tmpText = rectangle.GetComponent<Text>();
                        createdWord.GetComponentInChildren<Text>().text = line.splitedWords[j].word;
                        var texts = createdWord.GetComponentsInChildren<Text>();

                        foreach (var text in texts)
                        {
                            text.text = line.splitedWords[j].word;
                        }

                        line.splitedWords[j].gameObj = createdWord;
                        playTargetList.Add(line.splitedWords[j]);

                        if (isBig)
                            rectangle.sizeDelta = new Vector2(tmpText.preferredWidth,
                                tmpText.preferredHeight / 2); // スマホでなぜか倍になる
                        else
                            rectangle.sizeDelta = new Vector2(tmpText.preferredWidth + 5,
                                tmpText.preferredHeight / 2); // スマホでなぜか倍になる

                        // For example, from currentTop -50 a small word sits at -110 and a big one
                        // at -87. The line then moves currentTop to -130 if it has a big word,
                        // else -110.
                        var nextPosY = currentTop - lineSpaceHigh + heightOffset;

                        if (j == 0)
                        {
                            rectangle.anchoredPosition = new Vector2(startLeft, nextPosY);
                        }
                        else
                        {
                            rectangle.anchoredPosition = new Vector2(nextWordPosX, nextPosY);
                        }

                        nextWordPosX += rectangle.sizeDelta.x;
                    }
                    currentTop -= (lineSpaceHigh + (float)heightSpace / 3);
                }
            }
        }

        /// <summary>
        /// スキップボタンタップ時の動作
        /// </summary>
        public void OnScenarioSkip(bool isMuseum)
        {
            // Ignored until Init's delayed start has run.
            if (!isInited)
            {
                return;
            }

            if (!isPlayEnd)
            {
                // Stops every pending coroutine on this object: word and big-word timers,
                // flourishes, the delayed voice and the background steps.
                StopAllCoroutines();
                foreach (Transform word in wardContainer)
                {
                    word.gameObject.SetActive(false);
                }

                foreach (Transform tmpText in baseTextContainer)
                {
                    var anim = tmpText.gameObject.GetComponent<Animator>();
                    if (anim == null)
                    {
                        continue;
                    }

                    var animInfos = anim.GetCurrentAnimatorClipInfo(0);
                    var nowState = anim.GetCurrentAnimatorStateInfo(0);

                    if (animInfos.Length > 0)
                    {
                        // Jumps each word's current state, using its clip length as the time
                        // argument; an Animator with no clip info is pinned in
                        // ScenarioTextAnimation instead.
                        anim.Play(nowState.shortNameHash, 0, animInfos[0].clip.length);
                    }
                    else
                    {
                        anim.Play("ScenarioTextAnimation", 0, scenarioTextAnimationLastFrame);
                    }
                }

                // Selects the last anchor, which starts the coloured image's slide. CompleteAll on
                // the next step then finishes that slide and any running fades at once.
                SetBackgroundPosition(monologueText.backgroundPosition.Count() - 1);
                bgAnimator.Play("ScenarioBackgroundAnimationLast", 0, backgroundAnimationLastFrame);

                DOTween.CompleteAll();

                if (isMuseum)
                {
                    museumButtonPartsView.SetFadeIn();
                }
                else
                {
                    scenarioSceneSkipButton.GetComponent<Image>().DOFade(1f, 0);
                    scenarioSceneSkipButton.GetComponent<Button>().interactable = true;
                }

                // From here on, the next press leaves the scene instead of finishing playback.
                isPlayEnd = true;
            }
            else
            {
                // In museum mode, every later press only repeats the fade-in and never leaves.
                if (isMuseum)
                {
                    museumButtonPartsView.SetFadeIn();
                    return;
                }

                var orgColor = scenarioSceneSkipButton.GetComponent<Image>().color;
                scenarioSceneSkipButton.GetComponent<Image>().color = new Color(orgColor.r, orgColor.g, orgColor.b, 0f);
                scenarioSceneSkipButton.SetActive(false);

                // Ending chapters also show nextChapterImage while the exit transition plays.
                if (isFin)
                {
                    nextChapterImage.SetActive(true);
                    StartCoroutine(TransitionToNextScene());
                    scenarioSceneSkipButton.SetActive(false);
                    return;
                }

                StartCoroutine(TransitionToNextScene());
            }
        }

        /// <summary>
        /// 次のシーンへの移動演出
        /// </summary>
        private IEnumerator TransitionToNextScene()
        {
            const float delay = 3f;
            // Every word object plays its exit animation while the background runs its transition,
            // then MoveToNextScene follows 3 s later.
            foreach (Transform child in baseTextContainer)
            {
                var animator = child.gameObject.GetComponent<Animator>();
                animator.Play("ScenarioTextBackAnimation", 0);
            }

            bgAnimator.Play("ScenarioBackgroundAnimationTransition", 0);

            yield return new WaitForSeconds(delay);

            MoveToNextScene();
        }

        /// <summary>
        /// 次のシーンへの移動
        /// </summary>
        public void MoveToNextScene()
        {
            // Looks up the following story number in the same storyIndex. When there is none, the
            // BGM is stopped; otherwise it keeps playing into the next story. Voices are stopped
            // in both cases.
            var currentRecord = storyMstModel.aliceQuestStoryMstRecord;
            var nextStoryNo = currentRecord.storyNo + 1;
            var nextModels =
                AliceQuestStoryMstModelRepository.Instance.GetByStoryIndexAndStoryNo(currentRecord.storyIndex,
                    nextStoryNo);


            if (nextModels.Count() <= 0)
            {
                //次のシーンがない場合はBGMを止める
                SingletonMonoBehaviour<SoundManager>.Instance.Stop(currentBgmCueSheet, currentBgmCueName);
            }

            SingletonMonoBehaviour<SoundManager>.Instance.StopVoiceAll();

            var orgColor = scenarioSceneSkipButton.GetComponent<Image>().color;
            scenarioSceneSkipButton.GetComponent<Image>().color = new Color(orgColor.r, orgColor.g, orgColor.b, 0f);
            scenarioSceneSkipButton.SetActive(false);
            StopAllCoroutines();

            // ExecuteEvents calls OnNextScene on the IScenarioEventHandler components of the
            // controller's GameObject.
            ExecuteEvents.Execute<IScenarioEventHandler>(
                BaseController.Instance.gameObject,
                null,
                (controller, data) => controller.OnNextScene()
            );
        }

        /// <summary>
        /// Returns the loader's enumerator without iterating it, so the caller has to run it; Init
        /// does so with StartCoroutine. The sprite is built with a centred pivot and a tight mesh.
        /// </summary>
        public IEnumerator LoadBackgroundSprite(AliceQuestStoryMstRecord record, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                record.assetBundleName,
                record.bgResourceName,
                sprite =>
                {
                    callback(sprite);
                },
                0.5f,
                0.5f,
                SpriteMeshType.Tight,
                false);
        }

        /// <summary>
        /// Vertical band for the next flourish letter; SetSuperBigWord flips it after each
        /// placement.
        /// </summary>
        private enum Area
        {
            Up = 0,
            Down = 1,
        }
    }
}
