/*
 * Plays a quest story as animated poem text over a masked, blurred background image, one story
 * record at a time. PlayPoem starts PlayPoemSequence for the record at currentStoryIndex. That
 * sequence clears the previous text, loads the background sprite, lays out one animated object per
 * character, then tweens the mask cutoff, the image position and the blur. OnPoemSkip drives
 * progress from user input: the first skip jumps the record to its finished state, the next
 * advances to the following record, and after the last record it fades everything out and calls
 * MoveToNextScene. The flags isInited, isPlayEnd and currentPlayType decide which of these steps a
 * skip takes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.AssetBundle.BossStory;
using Alice.Controller.Common;
using Alice.Controller.Scenario;
using Alice.Data.Mst;
using Alice.EventHandler.Scenario;
using Alice.Manager.AssetBundle;
using Alice.Model.QuestOutBattle;
using Alice.View.QuestOutBattle;
using Alice.View.Scenario;
using Aries.Common;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using Random = UnityEngine.Random;

namespace Alice.Manager.Poem
{
    /// <summary>
    /// Start must run before PlayPoem, because it creates the mask material that every later cutoff
    /// tween writes to.
    /// </summary>
    public class PoemManager : MonoBehaviour
    {
        /// <summary>
        /// Play is set once a record's setup is done; Skip is set when OnPoemSkip has already
        /// advanced or finished, so further skips are ignored until the next setup sets Play again.
        /// </summary>
        enum PlayType
        {
            Play,
            Skip
        }
        
        /// <summary>
        /// Compared against record.direction, with values starting at 1; it picks the side the
        /// image starts from before sliding to its target.
        /// </summary>
        enum Direction
        {
            Up=1,
            Down,
            Right,
            Left
        }

        /// <summary>
        /// Values 1 to 3 match the random index drawn in Start.
        /// </summary>
        enum MaskType
        {
            Mask1=1,
            Mask2,
            Mask3
        }

        [SerializeField]
        private GameObject poemTextPrefab = null;
        [SerializeField] 
        private GameObject poemSentenceContainer = null;
        [SerializeField]
        private RectTransform characterImage = null;
        [SerializeField] 
        private RawImage maskImage = null;
        [SerializeField]
        private string textPoemText = "";
        [SerializeField] 
        private bool testMode = false;
        [SerializeField] 
        private QuestGaussianBlurEffectView questGaussianBlurEffectView = null;
        [SerializeField] 
        private Texture maskTexture1 = null;
        [SerializeField]
        private Texture maskTexture2 = null;
        [SerializeField]
        private Texture maskTexture3 = null;
        [SerializeField]
        private Shader cutoffMaskImage = null;
        [SerializeField] 
        private MuseumButtonPartsView museumButtonPartsView = null;
        
        /// <summary>
        /// Default anchored position of the character image; a record's nonzero positionX or
        /// positionY replaces only that component.
        /// </summary>
        private Vector2 targetPosition = new Vector2(0, -420);

        private PlayType currentPlayType = PlayType.Play;
        
        /// <summary>
        /// Text of the current record, which is split on newlines into rows.
        /// </summary>
        private string poemSentence = null;
        /// <summary>
        /// Row containers of the text on screen; each child is one character object with an
        /// Animator.
        /// </summary>
        private List<GameObject> storyLineList = new List<GameObject>();
        /// <summary>
        /// True once a record's setup has finished, or when there was nothing left to play;
        /// OnPoemSkip does nothing while it is false.
        /// </summary>
        private bool isInited = false;
        /// <summary>
        /// Set when the current record has played fully or was jumped to its end; it decides
        /// whether the next skip finishes the record or moves on.
        /// </summary>
        private bool isPlayEnd = false;
        private const float imagePositionOrigin = 0.15f;
        /// <summary>
        /// _Cutoff rests at cutoffOrigin (0.35), is tweened up to cutoff (0.965) when a record
        /// shows, and back down when it clears.
        /// </summary>
        private float cutoff = 0.965f;
        private float cutoffOrigin = 0.35f;
        private float limit = 0.02f;
        private IEnumerable<AliceQuestStoryMstModel> storyMstModel = null;
        /// <summary>
        /// Only OnPoemSkip advances this, so each run of PlayPoemSequence shows just this one
        /// record.
        /// </summary>
        private int currentStoryIndex = 0;
        private int maxStoryIndex = 0;
        /// <summary>
        /// Row j of the text sits at y = -(60 + 80*j) inside its line; for j = 2 that is -220.
        /// </summary>
        private const float textSetPositionY = 60f;
        private const float textHeight = 80f;
        /// <summary>
        /// Row j starts animating at animationStartDelay + 2*j seconds; nextStoryStartAddDelay is
        /// added to the last row's start to get the image slide duration and the wait before
        /// isPlayEnd.
        /// </summary>
        private const float animationStartDelay = 3.0f;
        private const float nextStoryStartAddDelay = 4.0f;
        private const float nextSceneMoveDelay = 2;
        private const float nextStringStartDelay = 2;
        /// <summary>
        /// Number of character objects made for the current record; ClearText waits for this many
        /// reverse animations before reporting done.
        /// </summary>
        private int textCount = 0;
        /// <summary>
        /// Slide of the character image for the current record; ClearStory kills it once the mask
        /// has closed.
        /// </summary>
        private Tween positionTween = null;

        /// <summary>
        /// Blur resolution at the start of a record and after clearing; the reveal tweens it down
        /// to 0.
        /// </summary>
        private const float resolutionOrigin = 10.0f;
        /// <summary>
        /// textAnimationDuration/4 is 1 second: the wait between starting a reverse animation and
        /// destroying its object, and the minimum wait in ClearStory.
        /// </summary>
        private const float textAnimationDuration = 4.0f;
        /// <summary>
        /// Offset of the start position for Up, Down and unknown directions; Right and Left use 150
        /// instead.
        /// </summary>
        private const float imageMoveDistance = 100.0f;

        private string currentBgmCueSheet;
        private string currentBgmCueName;
        /// <summary>
        /// Keeps a record's voice from playing twice, since both PlayVoiceDelay and OnPoemSkip can
        /// start it.
        /// </summary>
        private bool isPlayVoice;

        private const string assetBundleName = "background1";

        /// <summary>
        /// Time used to seek the text animation to its end when an animator reports no current
        /// clip.
        /// </summary>
        private const float scenarioTextAnimationLastFrame = 1.833333f;
        /// <summary>
        /// Builds a new material from the cutoff shader and picks one of three mask textures at
        /// random. Random.Range with ints excludes the upper bound, so index is 1, 2 or 3, matching
        /// MaskType.
        /// </summary>
        void Start()
        {
            maskImage.material = new Material(cutoffMaskImage);
            maskImage.color = Color.black;
            int index = UnityEngine.Random.Range(1, 4);
            switch (index)
            {
                case (int) MaskType.Mask1 :
                    maskImage.material.SetTexture("_MaskTex",maskTexture1);
                    break;
                case (int) MaskType.Mask2 :
                    maskImage.material.SetTexture("_MaskTex",maskTexture2);
                    break;
                case (int) MaskType.Mask3 :
                    maskImage.material.SetTexture("_MaskTex",maskTexture3);
                    break;
            }
            maskImage.material.SetFloat("_Cutoff",cutoffOrigin);
            maskImage.material.SetFloat("_Limit",limit);
        }

        /// <summary>
        /// The sequence plays the record at currentStoryIndex from the given collection.
        /// </summary>
        public void PlayPoem(IEnumerable<AliceQuestStoryMstModel> storyModel)
        {
            StartCoroutine(PlayPoemSequence(storyModel));
        }

        /// <summary>
        /// Storyの再生処理
        /// </summary>
        /// <returns></returns>
        private IEnumerator PlayPoemSequence(IEnumerable<AliceQuestStoryMstModel> storyModel)
        {
            // Kept for OnPoemSkip, which re-enters this sequence with the next index and reads
            // voice records from it.
            this.storyMstModel = storyModel;
            maxStoryIndex = storyModel.Count();
            float nextStoryStartDelay = nextStringStartDelay;
            
            // With nothing left to play, setup is marked done so OnPoemSkip can still act; the
            // loop below then does not run.
            if (currentStoryIndex >= maxStoryIndex)

            {
                isInited = true;
            }
            
            //選択したストーリー分だけ一行ずつ再生
            for (int i = currentStoryIndex; i < maxStoryIndex; i++)
            {
                // The loop body ends with yield break, so one call shows only the record at
                // currentStoryIndex; blur restarts at resolutionOrigin for each record.
                float resolution = resolutionOrigin;
                questGaussianBlurEffectView.Resolution = resolution;
                var currentRecord = storyMstModel.ToList()[i].aliceQuestStoryMstRecord;
                // BGM取得
                if (currentBgmCueName != currentRecord.bgmQueueName)
                {
                    // BGM is loaded and restarted only when the cue name differs from the previous
                    // record's, so consecutive records that share a cue keep it playing.
                    currentBgmCueSheet = currentRecord.bgmQueueSheet;
                    currentBgmCueName = currentRecord.bgmQueueName;
                    //音楽再生
                    SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(currentBgmCueSheet, true, false);
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(currentBgmCueSheet, currentBgmCueName,
                        false, 0);
                }
                
                // Voice from the previous record is stopped and the guard reset, so this record's
                // voice can play once.
                SingletonMonoBehaviour<SoundManager>.Instance.StopVoiceAll();
                isPlayVoice = false;
                
                bool isClearComplete = false;

                // Waits until the previous record's text and mask are cleared; for the first
                // record storyLineList is empty and the callback fires at once.
                StartCoroutine(ClearStory( () =>
                {
                    isClearComplete = true;
                }));
                yield return new WaitUntil(() => isClearComplete);
                // Reset only after clearing, because ClearText compares its count against the
                // previous record's textCount.
                textCount = 0;

                bool isLoadComplete = false;
                // Waits for the background sprite before building text, so image and text appear
                // together.
                StartCoroutine(LoadBackgroundSprite(currentRecord,
                    (res) =>
                    {
                        characterImage.gameObject.GetComponent<Image>().sprite = res;
                        isLoadComplete = true;
                    }
                ));
                yield return new WaitUntil(() => isLoadComplete);

                //エディター用
                if (!testMode)
                {
                    // Outside test mode the record's text is used; in test mode whatever
                    // poemSentence already holds is split.
                    poemSentence = currentRecord.storyText;
                }

                // Empty entries are kept, so a blank line still takes a row and pushes later rows
                // lower and later in time.
                string[] poemStringArray = poemSentence.Split(new[] {"\n"}, StringSplitOptions.None);

                for (int j = 0; j < poemStringArray.Length; j++)
                {
                    string poemString = poemStringArray[j];
                    //行ごとのStoryを作成
                    poemString = poemString.Trim();
                    float fontWidth = 30;

                    // Width assumes 30 units per character; 4 characters give 120.
                    float lineWidth = fontWidth * poemString.Length;

                    // One container per row; its children are the character objects that ClearText
                    // later animates away.
                    var lineObject = new GameObject();

                    lineObject.name = "line" + j.ToString();
                    var rectTransform = lineObject.AddComponent<RectTransform>();
                    storyLineList.Add(lineObject);

                    //言葉を1文字ずつ分割して生成
                    for (int k = 0; k < poemString.Length; k++)
                    {
                        var poemText = Instantiate(poemTextPrefab);
                        poemText.transform.SetParent(lineObject.transform, false);
                       
                        lineObject.transform.SetParent(poemSentenceContainer.transform, false);

                        // Every Text in the prefab shows the same character, anchored at the
                        // prefab's origin.
                        var textComponent = poemText.GetComponentsInChildren<Text>();

                        foreach (var text in textComponent)
                        {
                            text.text = poemString[k].ToString();
                            text.rectTransform.localPosition = Vector3.zero;
                            text.alignment = TextAnchor.LowerCenter;
                            text.rectTransform.anchoredPosition = Vector2.zero;
                        }
                        
                        //示す流れ
                        float newPositionX =  fontWidth * k;
                        // Character k of row j sits at (30k, -(60 + 80j)), and the row is shifted
                        // left by half its width to centre it; a 4-character first row gives x 0,
                        // 30, 60, 90, a row offset of -60 and y of -60.
                        float newPositionY = textSetPositionY + textHeight * j;
                        poemText.GetComponent<RectTransform>().anchoredPosition = Vector3.down * newPositionY + Vector3.right * newPositionX;
                        lineObject.transform.localPosition = -Vector3.right * lineWidth / 2;
                        // All characters of a row start together: row 0 after 3 seconds and each
                        // later row 2 seconds after the one before.
                        StartCoroutine(PlayAnimationDelay(poemText.GetComponent<Animator>(),animationStartDelay + j * 2));
                        textCount++;
                    }
                    // After the loop this holds the last row's start time; three rows give 3 + 2*2
                    // = 7 seconds.
                    nextStoryStartDelay = animationStartDelay + j * 2;
                }
                // The voice starts with the first row of text.
                StartCoroutine(PlayVoiceDelay(currentRecord, animationStartDelay));
                var newTargetPosition = targetPosition;

                // A zero in the record means keep the default for that axis, so an exact 0
                // coordinate cannot be requested.
                if (currentRecord.positionX != 0)
                {
                    newTargetPosition.x = currentRecord.positionX;
                }

                if (currentRecord.positionY != 0)
                {
                    newTargetPosition.y = currentRecord.positionY;
                }
                Vector2 startPosition = newTargetPosition;
                // The image starts offset and slides to its target: Up starts 100 below it, Down
                // and unknown values 100 above, Right 150 to the left and Left 150 to the right.
                switch (currentRecord.direction)
                {
                    case (int) Direction.Up:
                        startPosition.y -= imageMoveDistance;
                        break;
                    case (int) Direction.Down:
                        startPosition.y += imageMoveDistance;
                        break;
                    case (int) Direction.Right:
                        startPosition.x -= 150;
                        break;
                    case (int) Direction.Left:
                        startPosition.x += 150;
                        break;
                    default:
                        startPosition.y += imageMoveDistance;
                        break;
                }
                // A zero duration snaps the image to its start position.
                characterImage.DOAnchorPos(startPosition, 0);
                //画像変えるとこ
                float newCutoff = cutoffOrigin;
                // Opens the mask: _Cutoff rises from 0.35 to 0.965 over 1.5 s after a 0.2 s delay.
                DOTween.To(()=> newCutoff, x => newCutoff = x, cutoff, 1.5f).OnUpdate(() =>
                {
                    maskImage.material.SetFloat("_Cutoff",newCutoff);
                }).SetDelay(0.2f).SetEase(Ease.InOutQuint);
                // The slide lasts as long as the whole record, 7 + 4 = 11 seconds for three rows;
                // it is stored so ClearStory can kill it.
                positionTween = characterImage.DOAnchorPos(newTargetPosition,nextStoryStartDelay + nextStoryStartAddDelay).SetEase(Ease.OutSine);
                // Blur resolution falls from 10 to 0 over 2 s after a 1 s delay.
                DOTween.To(()=> resolution, x => resolution = x, 0, 2.0f).OnUpdate(() =>
                {
                    questGaussianBlurEffectView.Resolution = resolution;
                }).SetDelay(1).SetEase(Ease.Linear);
                
                // Only from here can OnPoemSkip act; setting Play also lifts the block left by the
                // previous Skip.
                isInited = true;
                currentPlayType = PlayType.Play;
                // isPlayEnd becomes true only after the full duration, unless OnPoemSkip stops
                // this coroutine and sets it first.
                yield return new WaitForSeconds(nextStoryStartDelay + nextStoryStartAddDelay);
                isPlayEnd = true;
                yield break;
            }
        }

        /// <summary>
        /// Storyの再生を遅らせて再生させる
        /// </summary>
        /// <param name="target">対象</param>
        /// <param name="delay">秒</param>
        /// <param name="isLast">一番最後か</param>
        /// <returns></returns>
        private IEnumerator PlayAnimationDelay(Animator target, float delay, bool isLast = false)
        {
            // Starts the forward text animation on layer 0 after the delay; StopAllCoroutines in
            // OnPoemSkip cancels starts still pending.
            yield return new WaitForSeconds(delay);
            target.Play("ScenarioTextAnimation", 0);
        }

        /// <summary>
        /// Storyの逆再生を遅らせて再生させて、Storyを削除する
        /// </summary>
        /// <param name="target">対象</param>
        /// <param name="delay">秒</param>
        /// <returns></returns>
        private IEnumerator PlayBackAnimationDelayDestroy(Animator target, float delay, System.Action callback)
        {
            // Waits, plays the reverse animation, then after 1 second destroys the character and
            // reports one completion to ClearText's counter.
            yield return new WaitForSeconds(delay);
            target.Play("ScenarioTextBackAnimation", 0);
            yield return new WaitForSeconds(textAnimationDuration/4);
            Destroy(target.gameObject);
            callback();
        }

        private IEnumerator PlayVoiceDelay(AliceQuestStoryMstRecord questStoryMstRecord, float delay)
        {
            // A record missing either voice name plays no voice.
            if (questStoryMstRecord == null || questStoryMstRecord.voiceQueueSheet == null || questStoryMstRecord.voiceQueueName == null)
            {
                yield break;
            }
            yield return new WaitForSeconds(delay);
            // Checked after the wait because OnPoemSkip may have played the voice in the meantime.
            if (!isPlayVoice)
            {
                isPlayVoice = true;
                Manager.Voice.CharacterVoiceManager.PlayQuestStoryMstRecord(questStoryMstRecord);
            }
        }

        /// <summary>
        /// Storyをクリア（消す）して再生
        /// </summary>
        /// <param name="callback">Storyを消してから呼ばれるコールバック</param>
        /// <returns></returns>
        private IEnumerator ClearStory(Action callback)
        {
            // Completion waits at least this 1 second and also for the 2 second mask tween.
            var delay = textAnimationDuration/4;
            // With nothing on screen it completes at once, so the first record starts right away.
            if (storyLineList.Count == 0)
            {
                callback();
                yield break;
            }
            
            bool isTextClearComplete = false;
            // Text goes first; the mask and blur only start closing once every character has been
            // destroyed.
            ClearText(() =>
            {
                isTextClearComplete = true;
            });
            yield return new WaitUntil(() => isTextClearComplete);
            
            bool isComplete = false;
            // Starts from the material's current value, so a partly open mask closes without a
            // jump.
            float newCutoff = maskImage.material.GetFloat("_Cutoff");
            
            DOTween.To(()=> newCutoff, x => newCutoff = x, cutoffOrigin, 2f).OnUpdate(() =>
            {
                maskImage.material.SetFloat("_Cutoff",newCutoff);
            }).OnComplete(() =>
            {
                // Kill(false) does not complete the slide, so the image stays where it stopped
                // instead of snapping to its target.
                positionTween.Kill(false);
                isComplete = true;
            });
            
            float resolution = questGaussianBlurEffectView.Resolution;
            
            DOTween.To(()=> resolution, x => resolution = x, resolutionOrigin, 1f).OnUpdate(() =>
            {
                questGaussianBlurEffectView.Resolution = resolution;
            }).SetEase(Ease.InOutSine);
            
            yield return new WaitForSeconds(delay);
            

            yield return new WaitUntil(() => isComplete);
            // Only the list is emptied here; the character objects were already destroyed through
            // ClearText.
            storyLineList.Clear();
            callback();
        }
        
        /// <summary>
        /// Starts a reverse animation for each character in storyLineList and calls
        /// clearTextCallback once the count of finished characters equals textCount, so textCount
        /// must still describe the text on screen.
        /// </summary>
        private void ClearText(Action clearTextCallback)
        {
            
            float minDelay = 0.07f;

            int animationEndCount = 0;

            Action callback = () =>
            {
                animationEndCount++;
                if (textCount == animationEndCount)
                {
                    clearTextCallback();
                }
            };

            bool isRandomDelete = Random.Range(0, 2) == 0;
            
            isRandomDelete = true;
            storyLineList.ForEach(
                (x) =>
                {
                    // Random mode: each character waits 0.07 × Random.Range(1, 5), which is 0.07,
                    // 0.14, 0.21 or 0.28 s.
                    if (isRandomDelete)
                    {
                        foreach (Transform line in x.transform)
                        {
                            StartCoroutine(PlayBackAnimationDelayDestroy(line.gameObject.GetComponent<Animator>(),
                                minDelay * UnityEngine.Random.Range(1, 5), callback));
                        }
                    }
                    else
                    {
                        // Alternating mode: even-indexed characters wait 0.035 s and odd ones
                        // 0.105 s.
                        for (int i = 0; i < x.transform.childCount; i++)
                        {
                            if (i % 2 == 0)
                            {
                                StartCoroutine(PlayBackAnimationDelayDestroy(
                                    x.transform.GetChild(i).gameObject.GetComponent<Animator>(), minDelay * 0.5f,
                                    callback));
                            }
                            else
                            {
                                StartCoroutine(PlayBackAnimationDelayDestroy(
                                    x.transform.GetChild(i).gameObject.GetComponent<Animator>(), minDelay * 1.5f,
                                    callback));
                            }
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Final fade after the last record. It clears the text while closing the mask from 0.965
        /// to 0.35 and raising blur back to 10, both over 0.5 s. It then waits for text and mask
        /// plus 0.2 s, destroys the row containers and calls callback.
        /// </summary>
        private IEnumerator TransitionToNextScene(Action callback)
        {
            bool isTextClearComplete = false;
            ClearText(() =>
            {
                isTextClearComplete = true;
            });
            
            bool isAnimationEnd = false;
            float delay = 0.2f;
            
            float resolution = questGaussianBlurEffectView.Resolution;
            
            // Starts from the fully open value rather than reading the material.
            float newCutoff = cutoff;
            
            DOTween.To(()=> newCutoff, x => newCutoff = x, cutoffOrigin, 0.5f).OnUpdate(() =>
            {
                maskImage.material.SetFloat("_Cutoff",newCutoff);
            }).OnComplete(() =>
            {
                isAnimationEnd = true;
            });
            
            DOTween.To(()=> resolution, x => resolution = x, resolutionOrigin, 0.5f).OnUpdate(() =>
            {
                questGaussianBlurEffectView.Resolution = resolution;
            }).SetEase(Ease.OutSine);

            yield return new WaitUntil(() => isAnimationEnd && isTextClearComplete);
            
            yield return new WaitForSeconds(delay);
            
            storyLineList.ForEach((i) =>
            {
                // Row containers are destroyed here, after their characters.
                Destroy(i.gameObject);
                
            });
            storyLineList.Clear();
            callback();
        }

        /// <summary>
        /// Poemの終了メソッド
        /// </summary>
        public void OnPoemSkip(bool isMuseum)
        {
  
            // Ignored before a record's setup completes and after a skip has already advanced or
            // finished, until the next setup resets currentPlayType.
            if (!isInited || currentPlayType == PlayType.Skip)
            {
                return;
            }
            // First skip during playback: jump the current record to its end state.
            if (!isPlayEnd)
            {
                //ストーリー終了
                StopAllCoroutines();
                
                // 音声の再生
                if (!isPlayVoice)
                {
                    // Plays the voice now if its delayed start had not fired, since the coroutine
                    // for it was just stopped.
                    isPlayVoice = true;
                    var questStoryMstRecord = storyMstModel.ToList()[currentStoryIndex].aliceQuestStoryMstRecord;
                    Manager.Voice.CharacterVoiceManager.PlayQuestStoryMstRecord(questStoryMstRecord);
                }
                
                foreach (var x in storyLineList)
                {
                    foreach (Transform poemText in x.transform)
                    {
                        var animator = poemText.GetComponent<Animator>();

                        if (animator == null)
                        {
                            continue;
                        }

                        // Each character is seeked to its end: the current clip's length when a
                        // clip is reported, otherwise the text animation's last-frame time.
                        AnimatorClipInfo[] clipInfo = animator.GetCurrentAnimatorClipInfo(0);
                        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
                        if (clipInfo.Length > 0)
                        {
                            animator.Play(stateInfo.shortNameHash,0, clipInfo[0].clip.length);
                        }
                        else
                        {
                            animator.Play("ScenarioTextAnimation",0, scenarioTextAnimationLastFrame);
                        }
                    }
                }
                // Finishes every running DOTween tween at once, so the mask, slide and blur jump
                // to their final values.
                DOTween.CompleteAll();

                if (isMuseum)
                {
                    museumButtonPartsView.SetFadeIn();
                }
                
                isPlayEnd = true;
            }
            else if (currentStoryIndex >= maxStoryIndex - 1)
            {
                //ストーリーが終わったので、決められた場所に飛ぶ
                if (isMuseum)
                {
                    // In museum mode the last record shows the museum buttons instead of leaving
                    // the scene.
                    museumButtonPartsView.SetFadeIn();
                    currentPlayType = PlayType.Skip;
                    return;
                }
                // The last record has already finished, so fade out and leave the scene.
                StartCoroutine(TransitionToNextScene(() =>
                {
                    MoveToNextScene();
                }));
                currentPlayType = PlayType.Skip;
            }
            else
            {
                // Otherwise move to the next record; the flags are cleared so skips are ignored
                // until its setup completes.
                isInited = false;
                isPlayEnd = false;
                currentStoryIndex++;
                StartCoroutine(PlayPoemSequence(storyMstModel));
                currentPlayType = PlayType.Skip;
            }
        }

        /// <summary>
        /// ストーリーが終わったので、シーン移動を行う
        /// </summary>
        public void MoveToNextScene()
        {
            // Stops pending sequences, BGM and voices, then sends OnNextScene to the
            // IScenarioEventHandler on the base controller's GameObject.
            StopAllCoroutines();
            SingletonMonoBehaviour<SoundManager>.Instance.Stop(currentBgmCueSheet, currentBgmCueName);
                
            SingletonMonoBehaviour<SoundManager>.Instance.StopVoiceAll();
            
            ExecuteEvents.Execute<IScenarioEventHandler>(
                target: BaseController.Instance.gameObject,
                eventData: null,
                functor: (controller, data) => controller.OnNextScene());
        }

        /// <summary>
        /// Returns the loader's enumerator without running it, so the caller must start it, as
        /// PlayPoemSequence does; the sprite pivot is centred at (0.5, 0.5).
        /// </summary>
        public IEnumerator LoadBackgroundSprite(AliceQuestStoryMstRecord record,Action<Sprite> callback)
        {
            return AriesSingleton<AliceAssetLoader>.Instance.LoadSpriteFromAssetBundle(record.assetBundleName, record.bgResourceName,
                res =>
                {
                    callback(res);
                }, 0.5f, 0.5f, SpriteMeshType.Tight, false);
        }
    }
}
