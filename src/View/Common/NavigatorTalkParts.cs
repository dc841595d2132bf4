/*
 * Runs a two-character navigator conversation as coroutines, with obs1Animator showing the gishin
 * side and obs2Animator the anki side. Each of the three Initialize overloads starts one sequence.
 * The first steps through NavigatorTalkData entries, moving on with each OnSkip. The second runs
 * FirsStep, MainLoopStep and EndStep over one story list. The third runs before, loop and after
 * lists, and repeats the loop list until FinishLoading is called. The public button handlers only
 * set shared flags (isSkip, isAnswer, nextStoryId, isStopLoop, isLoadingFinish), which the
 * coroutines poll. CompleteSequence restores BGM, clears the filter material, tells the
 * BaseController's handler the talk has finished, and destroys this object.
 */
using Alice.Config;

using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.Manager;
using Alice.Manager.Bgm;
using Alice.Model.NavigatorTalk;
using Alice.Util;
using Alice.View.NavigatorTalk;
using Aries.Common;
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Core.YieldInstruction;
using RenvaNix.Manager.Sound;
using RenvaNix.Util;

namespace Alice.View.Common
{
  public class NavigatorTalkParts : MonoBehaviour
  {
    /// <summary>
    /// The animator's integer parameter gets the motion number, and the "action" trigger then makes
    /// the animator act on it.
    /// </summary>
    private const string AnimatorTalkParamName   = "talkMotion";
    private const string AnimatorActionParamName = "action";
    private const float  navigatorLoopAnimationInterval = 4.8f;
    /// <summary>
    /// This is the longest a text line waits for OnSkip before moving on. It is also the wait cap
    /// for the SAD and SURPRISE motions.
    /// </summary>
    private const float talkAnimationInterval = 4.8f;
    /// <summary>
    /// Compared with the master's Type to show Next instead of Skip, and with its
    /// NavigatorTalkMstId in FirsStep to hide the mask without spawning a background.
    /// </summary>
    private const int loadingOpeningNavigatorTalkMstId = 6;
    [SerializeField]
    private Animator                        obs1Animator;
    [SerializeField]
    private Animator                        obs2Animator;
    [SerializeField]
    private Text                            conversationText;
    [SerializeField]
    private Image                           conversationBackgroundImage;
    [SerializeField]
    private GameObject                      navigatorMaskBackgroundImage;
    /// <summary>
    /// Used only by the list-based talk. Talk shows the entry at talkIndex and hides all the
    /// others.
    /// </summary>
    [SerializeField]
    private List<GameObject>                conversationTextPartsList;
    [SerializeField]
    private GameObject                      navigatorNextTalkButton;

    [SerializeField]
    [Header("ギシンアンキ会話用")]
    private ConversationViewParts          conversationViewParts;
    [SerializeField]
    private GameObject                      backGroundMask;

    [SerializeField]
    private GameObject                      navigatorTalkBackgroundParts;
    [SerializeField]
    private GameObject                      navigatorTalkSkipButton;
    [SerializeField]
    private GameObject                      navigatorTalkNextButton;

    [SerializeField]
    private Material                        monoMat;

    /// <summary>
    /// The instance spawned by GenerateStartBackground. CompleteSequence destroys it one frame
    /// after the bubble closes.
    /// </summary>
    private GameObject                      navigatorTalkBackground;

    /// <summary>
    /// The list-based sequence waits while this is true, and Resume clears it.
    /// </summary>
    private bool                            isPause;

    /// <summary>
    /// Set by OnSkip and polled to cut waits short. It is cleared before and after each story line
    /// so that one press affects one wait.
    /// </summary>
    private bool                            isSkip;

    private bool                            isSpecialAppear = false;

    public  bool                            isGisinnAnnkiTalk = false;

    /// <summary>
    /// Keeps the master's FirstMotion from playing more than once on this instance.
    /// </summary>
    private bool                            isFirstMotion     = false;

    /// <summary>
    /// Zero means no branch is pending. Any other value makes MainLoopStep skip entries until it
    /// reaches the one with this id.
    /// </summary>
    private int                             nextStoryId = 0;

    /// <summary>
    /// Cleared by FAQ entries and set back by OnFaqAnswerA/B. MainLoopStep holds on each line until
    /// it is true, and OnSkip is ignored during gishin-anki talk while it is false.
    /// </summary>
    private bool                            isAnswer          = true;

    /// <summary>
    /// The FAQ entry whose A/B branch ids the answer handlers read.
    /// </summary>
    private NavigatorTalkStoryMstModel      viewNavigatorTalkStory;

    /// <summary>
    /// Together with annkiMotion, this records the last motion sent to each animator, so
    /// doAnimation does not re-trigger a motion that is already playing.
    /// </summary>
    private int                             gisinnMotion = 0;

    private int                             annkiMotion  = 0;

    /// <summary>
    /// Once set, the loop list stops wrapping after its current pass, and OnAllSkip stops only the
    /// loop coroutine.
    /// </summary>
    private bool                            isLoadingFinish = false;

    /// <summary>
    /// Set when the loop phase ends, either at the end of the loop MainLoopStep or by OnAllSkip.
    /// The three-phase sequence waits on it.
    /// </summary>
    private bool                            isStopLoop = false;

    /// <summary>
    /// Together with bgmCueName, this holds the BGM this talk started. MainLoopStep uses it to
    /// avoid restarting the same cue, and CompleteSequence compares it with the return BGM.
    /// </summary>
    private string                          bgmCueSheet       = String.Empty;

    private string                          bgmCueName        = String.Empty;

    /// <summary>
    /// Cleared when the loop list wraps before loading finishes. It then decides whether the Next
    /// button is shown or OnAllSkip is called at once.
    /// </summary>
    private bool                            isFirstLoop = true;

    /// <summary>
    /// True when FirsStep fell back to the return BGM, so CompleteSequence does not start it again.
    /// </summary>
    private bool                            isRetBgmPlaying   = false;

    /// <summary>
    /// The BGM to restore after the talk, stored by SetReturnBgm.
    /// </summary>
    private string                          retBgmCueSheet    = String.Empty;

    private string                          retBgmCueName     = String.Empty;

    /// <summary>
    /// The coroutine handles are kept so OnAllSkip can stop whichever sequence is running.
    /// </summary>
    private Coroutine                       talkSequenceCorourine;
    private Coroutine                       mainLoopSequenceCorourine;

    /// <summary>
    /// The sequence coroutine runs until its first yield before the cue sheets are requested.
    /// Voices play only after an OnSkip, so these loads are already issued by then.
    /// </summary>
    public void Initialize(List<NavigatorTalkData> navigatorTalkDataList, bool isSpecialAppear = false)
    {
      isGisinnAnnkiTalk = false;
      this.isSpecialAppear = isSpecialAppear;
      this.talkSequenceCorourine = StartCoroutine(StartTalkSequence(navigatorTalkDataList));

      //OP参照画面ではSEとCVのキューロードは行わない
      if (SingletonMonoBehaviour<SoundManager>.Instance != null)
      {
        SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_tutorial", true);
        SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("cv_tutorial", true);
      }
    }

    /// <summary>
    /// SetReturnBgm has to run before the coroutine starts, because FirsStep falls back to the
    /// return BGM when the first story entry has none. DisplayType is cast to MaterialType to pick
    /// the screen filter.
    /// </summary>
    public void Initialize(NavigatorTalkMstModel navigatorTalkMst, List<NavigatorTalkStoryMstModel> navigatorTalkStoryMstList, string retBgmCuesheet, string retBgmCueName)
    {
      //ギシンアンキ会話の場合、スキップボタンの出し分け
      isGisinnAnnkiTalk = true;
      if(navigatorTalkMst.Type == loadingOpeningNavigatorTalkMstId){
        navigatorTalkSkipButton.SetActive(false);
        navigatorTalkNextButton.SetActive(true);
      }
      else{
        navigatorTalkSkipButton.SetActive(true);
        navigatorTalkNextButton.SetActive(false);
      }

      //元いたBGMを設定(SetReturnBgmと同じ)
      SetReturnBgm(retBgmCuesheet, retBgmCueName);

      SetMaterialByType((MaterialType)navigatorTalkMst.DisplayType);

      this.talkSequenceCorourine = StartCoroutine(StartTalkSequence(navigatorTalkMst, navigatorTalkStoryMstList));
    }

    /// <summary>
    /// Both buttons start hidden, and the Next button appears only once loading finishes during the
    /// first loop pass. The return BGM is not set here, so it stays at whatever SetReturnBgm last
    /// stored, which is empty by default.
    /// </summary>
    public void Initialize(NavigatorTalkMstModel beforTalkMst, NavigatorTalkMstModel loopTalkMst, NavigatorTalkMstModel afterTalkMst, List<NavigatorTalkStoryMstModel> beforeStoryMstList, List<NavigatorTalkStoryMstModel> loopStoryMstList, List<NavigatorTalkStoryMstModel> afterStoryMstList)
    {
      //ギシンアンキ会話の場合、スキップボタンの出し分け
      isGisinnAnnkiTalk = true;

      navigatorTalkSkipButton.SetActive(false);
      navigatorTalkNextButton.SetActive(false);

      SetMaterialByType((MaterialType)beforTalkMst.DisplayType);

      this.talkSequenceCorourine = StartCoroutine(StartTalkSequence(beforTalkMst, loopTalkMst, afterTalkMst, beforeStoryMstList, loopStoryMstList, afterStoryMstList));
    }

    /// <summary>
    /// Only gishin-anki talk spawns this background, and CompleteSequence destroys it under the
    /// same condition.
    /// </summary>
    protected void GenerateStartBackground()
    {
      if (isGisinnAnnkiTalk)
      {
        navigatorTalkBackground = Instantiate(navigatorTalkBackgroundParts);
        navigatorTalkBackground.gameObject.SetActive(true);
      }
    }

    /// <summary>
    /// While a gishin-anki FAQ is waiting for an answer, the skip is dropped so it cannot pass over
    /// the choice.
    /// </summary>
    public void OnSkip()
    {
      if (isGisinnAnnkiTalk && !isAnswer)
      {
        return;
      }

      isSkip = true;
    }

    /// <summary>
    /// If loading has not finished, the whole talk sequence is stopped and CompleteSequence runs
    /// directly, without EndStep. If it has finished, only the loop coroutine stops, and isStopLoop
    /// releases the three-phase sequence so the after list and EndStep still run. If no loop
    /// coroutine has been started in that case, nothing happens.
    /// </summary>
    public void OnAllSkip()
    {
      if (isLoadingFinish)
      {
        if (mainLoopSequenceCorourine != null)
        {
          StopCoroutine(mainLoopSequenceCorourine);
          isStopLoop = true;
        }
      }
      else
      {
        if (talkSequenceCorourine != null)
        {
          StopCoroutine(talkSequenceCorourine);
        }

        StartCoroutine(CompleteSequence());
      }
    }

    /// <summary>
    /// Releases the isAnswer wait and branches to choice A. viewNavigatorTalkStory must already
    /// hold the FAQ entry; later entries are skipped until one has this id.
    /// </summary>
    public void OnFaqAnswerA()
    {
      nextStoryId = viewNavigatorTalkStory.QuestionNextNavigatorTalkStoryMstIdA;
      isAnswer = true;
    }

    public void OnFaqAnswerB()
    {
      nextStoryId = viewNavigatorTalkStory.QuestionNextNavigatorTalkStoryMstIdB;
      isAnswer = true;
    }

    /// <summary>
    /// Stops the loop list from wrapping and releases the three-phase sequence's wait for loading.
    /// </summary>
    public void FinishLoading()
    {
      isLoadingFinish = true;
    }

    public void Resume()
    {
      isPause = false;
      if (navigatorMaskBackgroundImage == null)
      {
        return;
      }
      navigatorMaskBackgroundImage.SetActive(true);
    }

    /// <summary>
    /// For each entry, this notifies the handler, waits out any pause, waits sTime seconds, applies
    /// BGM and sets the motion. It then waits until the animators reach the expected states, and
    /// after that for OnSkip.
    /// </summary>
    private IEnumerator StartTalkSequence(List<NavigatorTalkData> navigatorTalkDataList)
    {
      // レイアウトの取得
      this.gameObject.SetActive(true);
      foreach (NavigatorTalkData talkData in navigatorTalkDataList)
      {
        // 会話イベントをEvent Handlerに通知
        ExecuteEvents.Execute<INavigatorTalkEventHandler>(BaseController.Instance.gameObject, null,
                                          (controller, data) => controller.OnNavigatorTalk(talkData.talkEvent));
        // 一回会話が終了したら、一回Stateが変わるまで状態を監視する
        yield return new WaitWhile(() => isPause);
        // 会話文の開始Delay
        yield return new WaitForSeconds(talkData.sTime);
        // A named BGM and isClear can both apply to one entry. The parameterless PlayNavigatorTalk
        // call then runs after the named one.
        if (talkData.bgm != String.Empty)
        {
          Debug.LogWarning("bgm:" + talkData.bgm);
          BgmManager.PlayNavigatorTalk(talkData.bgm);
        }

        if (talkData.isClear)
        {
          BgmManager.PlayNavigatorTalk();
        }
        // 会話の描画
        AnimatorStateName animState = GetAnimatorStateName(talkData);
        // トリガーをセットする

        obs1Animator.SetInteger(AnimatorTalkParamName, (int)talkData.talkMotion);
        // Both animators get the same motion. GetAnimatorStateName decides which character shows
        // it and which idles. For example, Laugh spoken by Gishin waits for gishin_laugh and
        // anki_idle.
        obs1Animator.SetTrigger(AnimatorActionParamName);
        obs2Animator.SetInteger(AnimatorTalkParamName, (int)talkData.talkMotion);
        obs2Animator.SetTrigger(AnimatorActionParamName);
        // 差分と、会話のモーションが完了するまでループする
        yield return new WaitUntil(() =>
        {
          var gishinAnimatorInfo = obs1Animator.GetCurrentAnimatorStateInfo(0);
          var ankiAnimatorInfo   = obs2Animator.GetCurrentAnimatorStateInfo(0);
          return gishinAnimatorInfo.IsName(animState.gishin) && ankiAnimatorInfo.IsName(animState.anki);
        });

        // The line's text and voice appear only after OnSkip, so the skip press works as
        // "advance".
        yield return new WaitUntil(() => isSkip);
        Talk(talkData);
        this.isSkip = false;
      }
    }

    /// <summary>
    /// The first story entry supplies the opening BGM, so the list needs at least one entry.
    /// </summary>
    private IEnumerator StartTalkSequence(NavigatorTalkMstModel navigatorTalkMst, List<NavigatorTalkStoryMstModel> navigatorTalkStoryMstList)
    {
      //最初の処理
      yield return StartCoroutine(FirsStep(navigatorTalkMst, navigatorTalkStoryMstList[0].BgmQueueSheet, navigatorTalkStoryMstList[0].BgmQueueName));

      //会話メインループ処理
      yield return StartCoroutine(MainLoopStep(navigatorTalkStoryMstList));

      //終了時処理
      yield return StartCoroutine(EndStep(navigatorTalkMst));
    }

    /// <summary>
    /// Opens with the before list. It then repeats the loop list until loading finishes and the
    /// loop is stopped, and ends with the after list and EndStep for afterTalkMst.
    /// </summary>
    private IEnumerator StartTalkSequence(NavigatorTalkMstModel beforTalkMst, NavigatorTalkMstModel loopTalkMst, NavigatorTalkMstModel afterTalkMst, List<NavigatorTalkStoryMstModel> beforeStoryMstList, List<NavigatorTalkStoryMstModel> loopStoryMstList, List<NavigatorTalkStoryMstModel> afterStoryMstList)
    {

      //最初の処理
      yield return StartCoroutine(FirsStep(beforTalkMst, beforeStoryMstList[0].BgmQueueSheet, beforeStoryMstList[0].BgmQueueName));

      //まえの会話ループ処理
      yield return StartCoroutine(MainLoopStep(beforeStoryMstList));

      // The loop runs in its own coroutine, so this one can wait for loading at the same time. If
      // loading finishes during the first pass, the Next button is shown and the loop ends that
      // pass by itself, setting isStopLoop. If the list has already wrapped, OnAllSkip stops it at
      // once.
      if (isStopLoop == false)
      {
        //会話を選択するまでループ処理+初回のみロードのOKボタンを表示
        mainLoopSequenceCorourine =StartCoroutine(MainLoopStep(loopStoryMstList, true));

        //ロード完了まで待機
        yield return new WaitUntil(() => isLoadingFinish);

        //一巡目か
        if (isFirstLoop)
        {
          //Nextボタンを表示
          navigatorTalkNextButton.SetActive(true);
        }
        else
        {
          //スキップボタンを押されて強制終了した場合
          OnAllSkip();
        }

        //会話のループを止めるまで待機
        yield return new WaitUntil(() => isStopLoop);
      }

      //OKボタンを非表示にする
      navigatorTalkNextButton.SetActive(false);

      //あとの会話ループ処理
      yield return StartCoroutine(MainLoopStep(afterStoryMstList));

      //終了時処理
      yield return StartCoroutine(EndStep(afterTalkMst));
    }

    /// <summary>
    /// Does nothing if the character already has this motion or if navigatorType is neither Gishin
    /// nor Anki. For example, gisinnMotion 1 with talkMotion 1 sends nothing.
    /// </summary>
    private void doAnimation(int talkMotion, int navigatorType)
    {
      //アニメーション処理1
      if (navigatorType == (int)TalkCharacterType.Gishin && gisinnMotion != talkMotion)
      {
        obs1Animator.SetInteger(AnimatorTalkParamName, talkMotion);
        obs1Animator.SetTrigger(AnimatorActionParamName);

        gisinnMotion = talkMotion;
      }
      if (navigatorType == (int)TalkCharacterType.Anki && annkiMotion != talkMotion)
      {
        obs2Animator.SetInteger(AnimatorTalkParamName, talkMotion);
        obs2Animator.SetTrigger(AnimatorActionParamName);

        annkiMotion = talkMotion;
      }
    }

    /// <summary>
    /// Picks the new BGM if both names are non-empty, otherwise the return BGM. After 0.5 s it sets
    /// up the mask and background, and after 1 s it plays the master's FirstMotion. FirstMotion
    /// must parse as an int.
    /// </summary>
    private IEnumerator FirsStep(NavigatorTalkMstModel navigatorTalkMst, string bgmCuesheet, string bgmCueName)
    {
      ////BGM適用処理
      //新規があれば、新規を適用
      if (bgmCuesheet.Length > 0 && bgmCueName.Length > 0)
      {
        SoundManager.Instance.LoadCueSheet(bgmCuesheet, true);
        SoundManager.Instance.Play(bgmCuesheet, bgmCueName, true);

        this.bgmCueSheet = bgmCuesheet;
        this.bgmCueName = bgmCueName;
      }
      //なければ、元々あったものを適用
      else if (retBgmCueSheet.Length > 0 && retBgmCueName.Length > 0)
      {
        SoundManager.Instance.LoadCueSheet(retBgmCueSheet, true);
        SoundManager.Instance.Play(retBgmCueSheet, retBgmCueName, true);

        isRetBgmPlaying = true;
      }

      //再生待ち合わせ
      yield return new WaitForSeconds(0.5f);

      //背景表示と背景マスク表示
      if (navigatorTalkMst.IsBackground == 0 && navigatorTalkMst.NavigatorTalkMstId==loadingOpeningNavigatorTalkMstId)
      {
        // When IsBackground is 0 and the id matches the loading opening, the mask is hidden and no
        // background is spawned. A value of 1 spawns the background, and every other case shows
        // the mask.
        backGroundMask.SetActive(false);
      }
      else if(navigatorTalkMst.IsBackground == 1)
      {
        backGroundMask.SetActive(false);
        GenerateStartBackground();
      }
      else
      {
        //必要なら、背景マスクON処理
        backGroundMask.SetActive(true);
      }

      //アニメーションタイミング待ち合わせ
      yield return new WaitForSeconds(1.0f);

      //Animatorの呼び出し順により起こりうるガタつきを防ぐため、ギシンアンキ同時に呼ぶ
      gisinnMotion = 1;
      // Both recorded motions are reset to 1, the value the FirstMotion check treats as no first
      // motion, so doAnimation will trigger any other value.
      annkiMotion  = 1;

      //MstのFirstMotion指定がidle以外だったら、アニメーションを呼ぶ
      if (!isFirstMotion && int.Parse(navigatorTalkMst.FirstMotion) != 1)
      {
        //ギシンアンキ
        doAnimation(int.Parse(navigatorTalkMst.FirstMotion), (int)TalkCharacterType.Gishin);
        doAnimation(int.Parse(navigatorTalkMst.FirstMotion), (int)TalkCharacterType.Anki);

        isFirstMotion = true;


        // Built with the Gishin type, so the names expected are gishin_<motion> and anki_idle.
        // waitTime caps the wait if they are not reached.
        AnimatorStateName firstMotion = GetAnimatorStateName(int.Parse(navigatorTalkMst.FirstMotion) , (int)TalkCharacterType.Gishin);

        //ShowNaviStay中のアニメーション再生を飛ばすために、一定時間待ちorアニメーション完了待ち
        yield return new WaitUntilOrForSeconds(() =>
        {
          var gishinAnimatorInfo = obs1Animator.GetCurrentAnimatorStateInfo(0);
          var ankiAnimatorInfo = obs2Animator.GetCurrentAnimatorStateInfo(0);
          return gishinAnimatorInfo.IsName(firstMotion.gishin) && ankiAnimatorInfo.IsName(firstMotion.anki);
        }, firstMotion.waitTime);
      }
    }

    /// <summary>
    /// For each story entry, this filters for branches and FAQ state, plays sound, sets motions,
    /// waits for the animators, shows the line, then waits for skip or timeout and for an answer.
    /// With isLoop set, it wraps until loading finishes.
    /// </summary>
    private IEnumerator MainLoopStep(List<NavigatorTalkStoryMstModel> navigatorTalkStoryMstList, bool isLoop = false)
    {
      //会話行動を統一させるために、ループ外で宣言
      int talkMotion = 0;

      if (isLoop)
      {
        isFirstLoop = true;
      }

      bool isFaq = false;
      // FAQChoice entries are skipped unless a FAQ question is in progress (isFaq).
      for (int i = 0; i < navigatorTalkStoryMstList.Count; i++)
      {
        //ストーリーデータMst取得
        NavigatorTalkStoryMstModel talkData = navigatorTalkStoryMstList[i];

        //会話時処理
        isSkip = false;


        //分岐先の要素じゃなければcontinue
        if (nextStoryId != 0 && nextStoryId != talkData.NavigatorTalkStoryMstId)
        {
          continue;
        }

        //Faqでないなら
        if (!isFaq && talkData.TalkType == (int)TalkType.FAQChoice)
        {
          continue;
        }

        //分岐先の要素なら
        nextStoryId = 0;
        

        //通常テキスト表示での、セリフ中ボタンタッチ時処理
        if (talkData.TalkType == (int)TalkType.FAQQuestion)
        {
          isAnswer = false;
        }

        //BGM適用処理
        if (talkData.BgmQueueSheet.Length > 0 && talkData.BgmQueueName.Length > 0 && talkData.BgmQueueName != this.bgmCueName)
        {
          SoundManager.Instance.LoadCueSheet(talkData.BgmQueueSheet, true);
          SoundManager.Instance.Play(talkData.BgmQueueSheet, talkData.BgmQueueName);

          bgmCueSheet = talkData.BgmQueueSheet;
          bgmCueName = talkData.BgmQueueName;
        }

        //SE適用処理
        if (talkData.SeQueueSheet.Length > 0)
        {
          SoundManager.Instance.LoadCueSheet(talkData.SeQueueSheet, true);
          SoundManager.Instance.Play(talkData.SeQueueSheet, talkData.SeQueueName);
        }

        //Voice適用処理
        if (talkData.VoiceQueueSheet.Length > 0)
        {
          SoundManager.Instance.LoadCueSheet(talkData.VoiceQueueSheet, true);
          SoundManager.Instance.PlaySingleVoice(talkData.VoiceQueueSheet, talkData.VoiceQueueName);
        }

        //会話モーション分岐
        //通常テキストの終了時モーション
        if (talkData.TalkType == (int)TalkType.NaviStay)
        {
          conversationViewParts.End();

          talkMotion = int.Parse(talkData.TalkMotion);

          if (talkData.NavigatorType == (int)TalkCharacterType.Gishin)
          {
            doAnimation(int.Parse(talkData.TalkMotion), (int)TalkCharacterType.Gishin);
            doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Anki);
          }
          else if (talkData.NavigatorType == (int)TalkCharacterType.Anki)
          {
            doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Gishin);
            doAnimation(int.Parse(talkData.TalkMotion), (int)TalkCharacterType.Anki);
          }
          else
          {
            doAnimation(int.Parse(talkData.TalkMotion), (int)TalkCharacterType.Gishin);
            doAnimation(int.Parse(talkData.TalkMotion), (int)TalkCharacterType.Anki);
          }

          AnimatorStateName animState = GetAnimatorStateName(talkMotion, talkData.NavigatorType);

          //ShowNaviStay中のアニメーション再生を飛ばすために、一定時間待ちorアニメーション完了待ち
          yield return new WaitUntilOrForSeconds(() =>
          {
            return this.isSkip;
          }, animState.waitTime);
        }
        //通常テキストの終了時モーション
        else if (talkData.TalkType == (int)TalkType.NaviStayExcludeTalkObj)
        {
          talkMotion = int.Parse(talkData.TalkMotion);

          if (talkData.NavigatorType == (int)TalkCharacterType.Gishin)
          {
            doAnimation(int.Parse(talkData.TalkMotion), (int)TalkCharacterType.Gishin);
            doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Anki);
          }

          else if (talkData.NavigatorType == (int)TalkCharacterType.Anki)
          {
            doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Gishin);
            doAnimation(int.Parse(talkData.TalkMotion), (int)TalkCharacterType.Anki);
          }
        }
        //通常モーション
        else
        {
          // Plain lines give the speaker FACE_VOICE and the other character TALK_IDLE.
          talkMotion = (int)NavigatorMotion.FACE_VOICE;

          //ギシンアンキ
          if (talkData.NavigatorType == (int)TalkCharacterType.Gishin)
          {
            //ギシン
            doAnimation((int)NavigatorMotion.FACE_VOICE, (int)TalkCharacterType.Gishin);
            //アンキ
            doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Anki);
          }
          //アンキギシン
          else if (talkData.NavigatorType == (int)TalkCharacterType.Anki)
          {
            //ギシン
            doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Gishin);
            //アンキ
            doAnimation((int)NavigatorMotion.FACE_VOICE, (int)TalkCharacterType.Anki);
          }
        }

        //会話モーション完了待ち
        AnimatorStateName stateName = GetAnimatorStateName(talkMotion, talkData.NavigatorType);
        // Waits with no timeout for both animators to match. For example, a Gishin speaker with
        // FACE_VOICE falls to the default "talk" and waits for gishin_talk and anki_idle.
        yield return new WaitUntil(() =>
        {
          var gishinAnimatorInfo = obs1Animator.GetCurrentAnimatorStateInfo(0);
          var ankiAnimatorInfo = obs2Animator.GetCurrentAnimatorStateInfo(0);
          return gishinAnimatorInfo.IsName(stateName.gishin) && ankiAnimatorInfo.IsName(stateName.anki);
        });

        // After a question's motion, both characters go back to idle.
        if (talkData.TalkType == (int)TalkType.FAQQuestion)
        {
          //好感度演出用アニメーションだった場合、idle指定
          doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Gishin);
          doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Anki);
        }

        // Shows the text, then moves on after 4.8 s or at the next skip.
        if (talkData.TalkType == (int)TalkType.Normal || talkData.TalkType == (int)TalkType.NaviStayExcludeTalkObj)
        {
          conversationViewParts.SetUI(talkData);
          //ShowNaviStay中のアニメーション再生を飛ばすために、一定時間待ちorアニメーション完了待ち
          yield return new WaitUntilOrForSeconds(() =>
          {
            return this.isSkip;
          }, talkAnimationInterval);
        }
        else if(talkData.TalkType == (int)TalkType.FAQQuestion)
        {
          // With no timed wait, the question stays until answered. isFaq keeps the following
          // FAQChoice entries from being skipped.
          isAnswer = false;
          isFaq = true;
          viewNavigatorTalkStory = talkData;

          conversationViewParts.SetUI(talkData);
        }
        else if (talkData.TalkType == (int)TalkType.FAQChoice)
        {
          // A choice with both A and B texts waits for an answer. Otherwise it is shown as plain
          // text with the timed wait and closes the FAQ.
          if (talkData.QuestionTextA.Length > 0 && talkData.QuestionTextB.Length > 0)
          {
            isAnswer = false;
            isFaq = true;
            viewNavigatorTalkStory = talkData;
          }
          else
          {
            isFaq = false;
          }

          conversationViewParts.SetUI(talkData);
          
          if (!isFaq)
          {
            //ShowNaviStay中のアニメーション再生を飛ばすために、一定時間待ちorアニメーション完了待ち
            yield return new WaitUntilOrForSeconds(() =>
            {
              return this.isSkip;
            }, talkAnimationInterval);
          }
        }

        //スキップフラグの初期化
        isSkip = false;

        //会話を突破可能か待機
        yield return new WaitUntil(() =>
        {
          // Only FAQ entries clear isAnswer, so ordinary lines pass straight through here.
          return isAnswer;
        });

        // With no branch pending, FAQ mode ends, so later FAQChoice entries are skipped.
        if (nextStoryId == 0)
        {
          isFaq = false;
        }

        navigatorNextTalkButton.SetActive(true);

        // Setting i to -1 makes the loop's i++ restart at 0. For a 3-entry loop list, after i == 2
        // the next entry is 0 again, until isLoadingFinish is set.
        if (isLoop && !isLoadingFinish && i == navigatorTalkStoryMstList.Count - 1)
        {
          //無限ループに入るので、初回ループ完了を意味するフラグを折る
          isFirstLoop = false;

          //i==-1 になり、for文の i++ の処理で i==0 になるように調整
          i = -1;
        }

      }

      // Releases the three-phase sequence's wait on isStopLoop.
      if (isLoop)
      {
        isStopLoop = true;
      }

    }

    /// <summary>
    /// Unless EndMotion is TALK_IDLE, plays it on both characters, waits for it or its cap, and
    /// returns both to idle. CompleteSequence is started, not awaited, so the caller's sequence
    /// ends while it runs.
    /// </summary>
    private IEnumerator EndStep(NavigatorTalkMstModel navigatorTalkMst)
    {
      conversationViewParts.End();
      //終了アニメーション処理
      //Normal以外なら
      if (int.Parse(navigatorTalkMst.EndMotion) != (int)NavigatorMotion.TALK_IDLE)
      {
        //アニメーション処理2
        doAnimation(int.Parse(navigatorTalkMst.EndMotion), (int)TalkCharacterType.Gishin);
        doAnimation(int.Parse(navigatorTalkMst.EndMotion), (int)TalkCharacterType.Anki);

        AnimatorStateName endMotion = GetAnimatorStateName(int.Parse(navigatorTalkMst.EndMotion), (int)TalkCharacterType.Gishin);

        //ShowNaviStay中のアニメーション再生を飛ばすために、一定時間待ちorアニメーション完了待ち
        yield return new WaitUntilOrForSeconds(() =>
        {
          var gishinAnimatorInfo = obs1Animator.GetCurrentAnimatorStateInfo(0);
          var ankiAnimatorInfo = obs2Animator.GetCurrentAnimatorStateInfo(0);
          return gishinAnimatorInfo.IsName(endMotion.gishin) && ankiAnimatorInfo.IsName(endMotion.anki);
        }, endMotion.waitTime);

        doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Gishin);
        doAnimation((int)NavigatorMotion.TALK_IDLE, (int)TalkCharacterType.Anki);
      }

      this.conversationBackgroundImage.gameObject.SetActive(false);
      //一定時間SE再生待ち
      yield return new WaitForSeconds(1.0f);
      
      StartCoroutine(CompleteSequence());
    }
    /// <summary>
    /// Hides every text part and then shows the one at talkIndex, which must be a valid index in
    /// the list.
    /// </summary>
    private void Talk(NavigatorTalkData talkData)
    {
      foreach (GameObject obj in conversationTextPartsList)
      {
        obj.SetActive(false);
      }
      conversationTextPartsList[talkData.talkIndex].SetActive(true);

      SoundManager.Instance.PlaySingleVoice("cv_tutorial", talkData.cueName, false);
    }

    /// <summary>
    /// 終了後に実行される
    /// </summary>
    /// <returns>The sequence.</returns>
    private IEnumerator CompleteSequence()
    {
      //ギシンアンキモーション専用分岐
      if (isGisinnAnnkiTalk)
      {
        //1フレーム待ってから吹き出しを消す
        yield return null;
        this.conversationViewParts.End();
        navigatorTalkSkipButton.SetActive(false);
        navigatorTalkNextButton.SetActive(false);
      }

      // 消えるアニメーションを再生する
      this.GetComponent<Animator>().SetTrigger("disappear");
      // 0.5秒待機
      yield return new WaitForSeconds(0.5f);

      //もともと流れていた曲を再開

      //ギシンアンキモーション用kuesheetへの対応のためまずは分岐
      if (isRetBgmPlaying == false && retBgmCueSheet.Length > 0 && retBgmCueName.Length > 0)
      {
        if (retBgmCueSheet != bgmCueSheet || retBgmCueName != bgmCueName)
        {
          //ここの音はLoopの影響を切らないといけない
          SoundManager.Instance.LoadCueSheet(retBgmCueSheet, true);
          SoundManager.Instance.Play(retBgmCueSheet, retBgmCueName, true);
        }
      }
      //チュートリアルレイヤーの場合
      else if (bgmCueSheet != String.Empty && bgmCueName != String.Empty && bgmCueName != DefaultContainer.Resolve<ICommonBgmConfig>().BgmTutorial.cueName)
      {
        BgmManager.LoadTutorial();
        BgmManager.PlayTutorial();
      }

      // Clears the camera filter set by DisplayType.
      SetMaterialByType(MaterialType.none);

      //ギシンアンキモーション用
      if (isGisinnAnnkiTalk)
      {
        //1フレーム待ってから背景を削除する
        yield return null;
        
        Destroy(navigatorTalkBackground);
      }

      //一定時間SE再生待ち
      yield return new WaitForSeconds(0.5f);

      // 会話完了をEvent Handlerに通知
      ExecuteEvents.Execute<INavigatorTalkEventHandler>(BaseController.Instance.gameObject, null,
                                        (controller, data) => controller.OnNavigatorTalkFinished());

      //ギシンアンキモーション用
      isGisinnAnnkiTalk = false;

      // Finally waits another second and then destroys this object, so no other call may use it
      // afterwards.
      yield return new WaitForSeconds(1.0f);

      // 自身の削除
      Destroy(gameObject);
    }
    /// <summary>
    /// Motions other than Laugh, Sad and Surprise use "talk". The animation goes to the Gishin side
    /// only for a Gishin speaker; otherwise it goes to anki. For example, Surprise from Anki gives
    /// gishin_idle and anki_surprise. waitTime stays at the default.
    /// </summary>
    private AnimatorStateName GetAnimatorStateName(NavigatorTalkData talkData)
    {
      AnimatorStateName stName   = new AnimatorStateName();
      var               animName = "talk";
      switch (talkData.talkMotion)
      {
        case TalkMotion.Laugh:
          animName = "laugh";
          break;
        case TalkMotion.Sad:
          animName = "sad";
          break;
        case TalkMotion.Surprise:
          animName = "surprise";
          break;
      }

      if (talkData.navigatorType == NavigatorType.Gishin)
      {
        stName.gishin += animName;
        stName.anki += "idle";
      }
      else
      {
        stName.gishin += "idle";
        stName.anki += animName;
      }

      return stName;
    }

    //ギシンアンキアニメーション再生用処理
    private AnimatorStateName GetAnimatorStateName(int talkMotion, int navigatorType)
    {
      AnimatorStateName stName = new AnimatorStateName();
      var animName = "talk";
      stName.waitTime = 1.5f;

      switch (talkMotion)
      {
        case (int)NavigatorMotion.LAUGH:
          animName = "laugh";
          stName.waitTime = 1.5f;
          break;
        case (int)NavigatorMotion.SAD:
          animName = "sad";
          stName.waitTime = talkAnimationInterval;
          break;
        case (int)NavigatorMotion.SURPRISE:
          animName = "surprise";
          stName.waitTime = talkAnimationInterval;
          break;
        case (int)NavigatorMotion.TALK_IDLE:
          animName = "idle";
          break;
      }

      if (navigatorType == (int)TalkCharacterType.Gishin)
      {
        stName.gishin += animName;
        stName.anki += "idle";
      }
      else
      {
        stName.gishin += "idle";
        stName.anki += animName;
      }

      return stName;
    }


    /// <summary>
    /// FirsStep reads these values for its fallback BGM and CompleteSequence for its restore, so
    /// they must be set before the sequence starts.
    /// </summary>
    public void SetReturnBgm(string qSheet, string qName)
    {
      retBgmCueSheet = qSheet;
      retBgmCueName = qName;
    }

    /// <summary>
    /// Does nothing if no CameraFilter exists in the children. none clears the material, mono
    /// applies monoMat, and any other value leaves it unchanged.
    /// </summary>
    private void SetMaterialByType(MaterialType matType)
    {
      var blackFilter = GetComponentInChildren<CameraFilter>();
      if (blackFilter == null)
        return;
      switch (matType)
      {
        case MaterialType.none:
          blackFilter.Mat = null;
          break;
        case MaterialType.mono:
          blackFilter.Mat = monoMat;
          break;
      }
    }

    /// <summary>
    /// Holds the expected state name for each animator, formed by appending the animation name to
    /// the prefix, and the seconds to wait before giving up on reaching those states.
    /// </summary>
    public class AnimatorStateName
    {
      public string gishin = "gishin_";
      public string anki = "anki_";

      //アニメーションごとにwait待ち合わせ時間変更
      public float waitTime = 1.5f;
    }
  }
}
