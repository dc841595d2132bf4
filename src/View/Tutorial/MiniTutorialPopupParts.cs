/*
 * Runs a mini tutorial popup in one of two layouts, chosen by MiniTutorialType. The first layout
 * loads an explanation sprite from an asset bundle, then plays the queued story lines one at a
 * time as typed speech balloons and advances on taps. The second layout converts the queue into
 * TutorialConversationData and hands it to TutorialConversationLogic, which calls back when the
 * talk stops or finishes. For the energy-saving type, a stop shows an A/B button bar, and either
 * button resumes the remaining lines. Completion and button presses are reported as handler events
 * sent to BaseController's GameObject.
 */
namespace Alice.View.Tutorial
{
    using Alice.Config;
    using Alice.Model.Tutorial;
    using Alice.Model.TutorialStory;
    using Alice.Manager.AssetBundle;
    using Alice.EventHandler.Tutorial;
    using Alice.View.Common;
    using Aries.Common;
    using Aries.Coroutines;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using DG.Tweening;
    using UnityEngine.EventSystems;
    using Alice.Controller.Common;
    using UnityEngine.SceneManagement;

    public class MiniTutorialPopupParts : PopupView
    {
        /// <summary>
        /// Carries the tutorial type and the queue of story lines; the popup keeps this same queue
        /// object and empties it as lines are played.
        /// </summary>
        public class InitData
        {
            public MiniTutorialType type;
            public Queue<TutorialStoryMstModel> conversationQueue;

            public InitData(MiniTutorialType type, Queue<TutorialStoryMstModel> conversationQueue)
            {
                this.type = type;
                this.conversationQueue = conversationQueue;
            }
        }

        #region SerializeField
        [SerializeField]
        private GameObject pattern1Parts;

        [SerializeField]
        private Image explanationImage;

        [SerializeField]
        private GameObject gisinnMaskImage1;

        [SerializeField]
        private GameObject annkiIMaskmage1;

        [SerializeField]
        private Transform speechBallonParent;

        [SerializeField]
        private GameObject speechBallonPrefabLeft;

        [SerializeField]
        private GameObject speechBallonPrefabRight;

        [SerializeField]
        private GameObject buttonGroupParts;

        [SerializeField]
        private Transform tutorialConversationParent;

        [SerializeField]
        private GameObject loadingCircle;
        #endregion

        private MiniTutorialType type;

        /// <summary>
        /// Starts empty and is replaced in Show by the queue from InitData.
        /// </summary>
        private Queue<TutorialStoryMstModel> conversationQueue = new Queue<TutorialStoryMstModel>();

        /// <summary>
        /// Chooses the layout; a type not listed in SetUI keeps the current value, which starts as
        /// true.
        /// </summary>
        private bool isPattern1 = true;

        /// <summary>
        /// Gates OnTapPopup: taps do nothing until the explanation sprite load has completed and
        /// auto play has started.
        /// </summary>
        private bool isLoadExplanationImageFinished = false;

        private TutorialConversationLogic tutorialConversationLogic;

        /// <summary>
        /// Lines left over when TutorialConversationLogic stopped; they are handed back to it when
        /// an A or B button resumes the talk.
        /// </summary>
        private Queue<TutorialConversationData> remainConversationQueue;

        /// <summary>
        /// Non-null while a balloon is typing; OnTapPopup uses it to decide whether a tap completes
        /// the current line or starts the next one.
        /// </summary>
        private Coroutine playConversationCor = null;

        private GameObject speechBallon;

        /// <summary>
        /// The line being played; a tap shows its full StoryText at once.
        /// </summary>
        private TutorialStoryMstModel miniTutorialStoryMstModel;

        private InitData initData;

        /// <summary>
        /// ミニチュートリアルのポップアップでデータ受け取り
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="container"></param>
        /// <param name="data"></param>
        /// <param name="action"></param>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data returns at once, so the popup is never shown.
            if (data == null)
            {
                return;
            }

            // data must be an InitData; any other type leaves initData null and the next line
            // throws.
            initData = data as InitData;
            type = initData.type;
            conversationQueue = initData.conversationQueue;

            // SetUI runs before DoShow, so the sprite load or the conversation logic is already
            // under way when the popup appears.
            SetUI();

            // ローディングのぐるぐる戻す
            EventMaskCanvas.Instance.HideLoadingCircle();

            DoShow(container, action);
        }

        /// <summary>
        /// 表示
        /// </summary>
        private void SetUI()
        {
            // Fourteen types choose the explanation-image layout and three choose the
            // conversation-logic layout; any other type keeps isPattern1 as it was.
            switch (type)
            {
                case MiniTutorialType.GuildReleaseTutorial:
                case MiniTutorialType.DeckEditTutorial:
                case MiniTutorialType.CharacterSelectTutorial:
                case MiniTutorialType.NightmareDetailTutorial:
                case MiniTutorialType.GachaTutorialTutorial:
                case MiniTutorialType.CardMergeTutorial:
                case MiniTutorialType.QuestEventReleaseTutorial:
                case MiniTutorialType.QuestUnitReleaseTutorial:
                case MiniTutorialType.BeforeJoinGuildTutorial:
                case MiniTutorialType.SubEquipmentTutorial:
                case MiniTutorialType.GvgTutorial:
                case MiniTutorialType.DeckEditTutorialSec:
                case MiniTutorialType.GvgConversationTutorial:
                case MiniTutorialType.BgmChangeTutorial:
                    isPattern1 = true;
                    break;

                case MiniTutorialType.AfterJoinGuildTutorial:
                case MiniTutorialType.MypageTutorial:
                case MiniTutorialType.EnergeSavingTutorial:
                    isPattern1 = false;
                    break;
            }

            if (isPattern1)
            {
                pattern1Parts.SetActive(true);

                loadingCircle.SetActive(true);
                // The enum value names both the bundle and the asset; for example, a value of 7
                // gives bundle "minitutorial/7" and asset "MiniTutorial007", because D3 pads to
                // three digits.
                int typeNumber = (int)type;
                AriesCoroutine.Process(
                    AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                        "minitutorial/" + typeNumber,
                        "MiniTutorial" + typeNumber.ToString("D3"),
                        (sprite) =>
                        {
                            // The popup may have been destroyed while the load ran; in that case
                            // the sprite is dropped.
                            if(explanationImage == null)
                            {
                                return;
                            }
                            else
                            {
                                explanationImage.sprite = sprite;
                            }
                        },
                        0.5f,
                        0.5f,
                        SpriteMeshType.Tight,
                        false
                    ),
                    () =>
                    {
                        // Runs once the load completes: auto play starts, taps are accepted from
                        // then on, and the loading indicator is hidden.
                        AriesCoroutine.Process(AutoConversation(), null);
                        isLoadExplanationImageFinished = true;
                        loadingCircle.SetActive(false);
                    }
                );
            }
            else
            {
                List<TutorialConversationData> tutorialConversationDataList = new List<TutorialConversationData>();

                // Drains the queue completely. Taps are ignored in this layout because
                // isLoadExplanationImageFinished stays false.
                while (conversationQueue.Count > 0)
                {
                    TutorialStoryMstModel data = conversationQueue.Dequeue();
                    // Each line becomes conversation data with no event, keeping its character
                    // type, text and stop value.
                    tutorialConversationDataList.Add(new TutorialConversationData(data.CharacterType, data.StoryText, TutorialConversationEventType.none, data.IsStop));
                }

                tutorialConversationLogic = new TutorialConversationLogic();
                tutorialConversationLogic.SetConversation(
                    tutorialConversationDataList,
                    tutorialConversationParent,
                    OnTutorialConversationFinished,
                    OnTutorialConversationStoped);
            }
        }

        /// <summary>
        /// ポップアップを押したら
        /// </summary>
        public void OnTapPopup()
        {
            if (isLoadExplanationImageFinished)
            {
                // A running typing coroutine means the tap completes the current line: typing
                // stops and the balloon shows the whole text. onFinish is then never called, so
                // the waiting AutoConversation does not move on, and the next tap starts a fresh
                // run.
                if (playConversationCor != null)
                {
                    StopCoroutine(playConversationCor);
                    playConversationCor = null;

                    if (speechBallon != null)
                    {
                        speechBallon.GetComponent<SpeechBallonView>().SetUI(miniTutorialStoryMstModel.StoryText);
                    }
                }
                else
                {
                    // Starts a new pass over whatever lines remain; with an empty queue it goes
                    // straight to the finished notification.
                    AriesCoroutine.Process(AutoConversation(), null);
                }
            }
        }

        /// <summary>
        /// プレーヤ自動のストーリー再生
        /// </summary>
        /// <returns></returns>
        private IEnumerator AutoConversation()
        {
            bool isConversationFinished;

            // Each pass dims the previous balloon, creates a new one placed first, and waits until
            // typing reports that more lines remain.
            while (conversationQueue.Count > 0)
            {
                // New balloons are inserted at sibling index 0, so child 0 is the previous line's
                // balloon.
                if (speechBallonParent.childCount > 0)
                {
                    Transform firstChild = speechBallonParent.GetChild(0);
                    firstChild.GetComponent<SpeechBallonView>().ToMakeViewDark();
                }

                miniTutorialStoryMstModel = conversationQueue.Dequeue();

                GameObject speechBallon = null;
                // Character type 2 uses the right balloon; type 1 and every other value use the
                // left one.
                if (miniTutorialStoryMstModel.CharacterType == 1)
                {
                    speechBallon = Instantiate(speechBallonPrefabLeft);
                }

                if (miniTutorialStoryMstModel.CharacterType == 2)
                {
                    speechBallon = Instantiate(speechBallonPrefabRight);
                }

                if (speechBallon == null)
                {
                    speechBallon = Instantiate(speechBallonPrefabLeft);
                }

                this.speechBallon = speechBallon;


                // Type 1 hides gisinnMaskImage1 and type 2 hides annkiIMaskmage1; any other type
                // leaves both shown.
                gisinnMaskImage1.SetActive(miniTutorialStoryMstModel.CharacterType == 1 ? false : true);
                annkiIMaskmage1.SetActive(miniTutorialStoryMstModel.CharacterType == 2 ? false : true);

                // false keeps the prefab's local layout under the new parent instead of preserving
                // its world position.
                speechBallon.transform.SetParent(speechBallonParent, false);
                speechBallon.transform.SetSiblingIndex(0);

                isConversationFinished = false;

                playConversationCor = StartCoroutine(speechBallon.GetComponent<SpeechBallonView>().PlayTheConversation(
                    miniTutorialStoryMstModel.StoryText,
                    () =>
                    {
                        // While lines remain, the flag releases the WaitUntil below. After the
                        // last line, only the coroutine reference is cleared and the flag stays
                        // false, so this run never reaches the notification; the finished event
                        // comes from the run that the next tap starts on the empty queue.
                        if (conversationQueue.Count > 0)
                        {
                            isConversationFinished = true;
                        }
                        else
                        {
                            // finishのタイミングは、このコルーチン終わるの方が速いため、これで終わります。
                            playConversationCor = null;
                        }
                    }));

                yield return new WaitUntil(() => isConversationFinished);
            }

            if (conversationQueue.Count <= 0)
            {
                // BGM change tutorials send their own finished event; every other type in this
                // layout sends the common one.
                if (type == MiniTutorialType.BgmChangeTutorial)
                {
                    ExecuteWhenBgmChangeMiniTutorialConvesationFinished();
                }
                else
                {
                    ExecuteWhenMiniTutorialConversationFinished();
                }
            }
        }

        /// <summary>
        /// 会話終わった時の通知
        /// </summary>
        private void ExecuteWhenMiniTutorialConversationFinished()
        {
            // ExecuteEvents calls the handler on the components of BaseController's GameObject
            // that implement the interface; no event data is passed.
            ExecuteEvents.Execute<IMiniTutorialConversationPopupEventHandler>(
                target: BaseController.Instance.gameObject,
                eventData: null,
                functor: (reciever, data) => reciever.WhenMiniTutorialConversationFinished()
            );
        }

        /// <summary>
        /// BGMチェンジミニチュートリアル会話終わった時の通知
        /// </summary>
        private void ExecuteWhenBgmChangeMiniTutorialConvesationFinished()
        {
            ExecuteEvents.Execute<IMiniTutorialBgmChangeEventHandler>(
                target: BaseController.Instance.gameObject,
                eventData: null,
                functor: (reciever, data) => reciever.WhenBgmChangeMiniTutorialConvesationFinished()
            );
        }

        /// <summary>
        /// チュートリアルが中断した時の通知
        /// </summary>
        /// <param name="remainConversationQueue"></param>
        private void OnTutorialConversationStoped(Queue<TutorialConversationData> remainConversationQueue)
        {
            // Only the energy-saving type shows buttons here, but for every type the remaining
            // lines are stored for a later restart.
            if (type == MiniTutorialType.EnergeSavingTutorial)
            {
                buttonGroupParts.SetActive(true);
                MiniTutorialButtonGroupParts miniTutorialButtonGroupParts = buttonGroupParts.GetComponent<MiniTutorialButtonGroupParts>();

                // The labels depend on the platform; on a platform matching none of these checks,
                // they keep their previous text.
                if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    // 節能モード
                    miniTutorialButtonGroupParts.SetUpButtonGroupParts("怎麼做？", "節能", "放棄", 0, 1);
                }

                if (Application.platform == RuntimePlatform.Android)
                {
                    // 節能モード
                    miniTutorialButtonGroupParts.SetUpButtonGroupParts("怎麼做？", "節能", "放棄", 0, 1);
                }

                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // 高品質モード
                    miniTutorialButtonGroupParts.SetUpButtonGroupParts("怎麼做？", "高品質", "放棄", 0, 1);
                }

                // Called with no arguments, so HidePagePopupButton is disabled on both buttons.
                miniTutorialButtonGroupParts.TurnoffHidePopupComponent();
            }

            this.remainConversationQueue = remainConversationQueue;
        }

        /// <summary>
        /// チュートリアルが終わった時の通知
        /// </summary>
        private void OnTutorialConversationFinished()
        {
            // After-join-guild shows the button bar instead of reporting completion; for that
            // type, the A and B handlers only send their own button events.
            if (type == MiniTutorialType.AfterJoinGuildTutorial)
            {
                buttonGroupParts.SetActive(true);
            }
            else
            {
                ExecuteWhenMiniTutorialConversationFinished();
            }
        }

        /// <summary>
        /// Aボタンを押した時に反応
        /// </summary>
        public void OnButtonAClicked()
        {
            // The button event is sent first; only the energy-saving type then hides the bar and
            // resumes the stored lines with the same finish callback.
            ExecuteEvents.Execute<IMiniTutorialAButtonEventHandler>(
                target: BaseController.Instance.gameObject,
                eventData: null,
                functor: (reciever, data) => reciever.OnMiniTutorialAButtonClicked()
            );

            if (type == MiniTutorialType.EnergeSavingTutorial)
            {
                buttonGroupParts.SetActive(false);
                tutorialConversationLogic.ReStartTutorialConversation(remainConversationQueue, OnTutorialConversationFinished);
            }
        }

        /// <summary>
        /// Bボタンを押した時に反応
        /// </summary>
        public void OnButtonBClicked()
        {
            // Same as the A button, but sends the B button event.
            ExecuteEvents.Execute<IMiniTutorialBButtonEventHandler>(
                target: BaseController.Instance.gameObject,
                eventData: null,
                functor: (reciever, data) => reciever.OnMiniTutorialBButtonClicked()
            );

            if (type == MiniTutorialType.EnergeSavingTutorial)
            {
                buttonGroupParts.SetActive(false);
                tutorialConversationLogic.ReStartTutorialConversation(remainConversationQueue, OnTutorialConversationFinished);
            }
        }
    }
}
