/*
 * Runs the tutorial scene where the player picks one of four starter characters. Start hides the
 * loading circle, plays tutorial music and, after TransitionTime, starts a navigator talk built
 * from talkDataList. When the talk finishes, the four character models are filtered from the
 * repository and handed to the selection group and buttons, and Alice is preselected without a
 * voice. Each selection stores selectedCharacterMstId, which the confirm popup, the SetCharacter
 * request and the result effect all read. Completing the selection hides the popup together with
 * the request, then plays the job and bonus effect and moves to the tutorial movie scene.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Aries;
using Alice.Config;
using Alice.EventHandler.Common;
using Alice.EventHandler.Tutorial;
using Alice.Manager.Bgm;
using Alice.Manager.Voice;
using Alice.Model.Character;
using Alice.Model.User;
using Alice.Model.Mst;
using Alice.View.Common;
using Alice.View.QuestOutBattle;
using Alice.View.Tutorial;
using Alice.Net.Http.Tutorial;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.Controller.Common
{
    public class TutorialCharacterSelectionController : BaseController, INavigatorTalkEventHandler, ITutorialCharacterSelectionEventHandler
    {
        /// <summary>
        /// OnNavigatorTalkFinished binds buttons 0 to 3 to these four ids in this order.
        /// </summary>
        public const int AliceMstId = 1;
        public const int SnowWhiteMstId = 2;
        public const int RedHoodMstId = 3;
        public const int PinocchioMstId = 5;
        [SerializeField]
        private TutorialCharacterSelectGroupParts tutorialCharacterSelectGroupParts;
        [SerializeField]
        private TutorialCharacterSelectionButton[] tutorialCharacterSelectionButton;
        [SerializeField]
        private QuestResultEffectView questResultEffectView;
        [SerializeField]
        private QuestResultJobClearBounsEffectView questResultJobClearBounsEffectView;
        [SerializeField]
        private GameObject effItemBack;
        [SerializeField]
        private GameObject CanvasLayer;
        [SerializeField]
        private GameObject BackGround;
        [SerializeField]
        private GameObject pageFrontFadeParts;
         
        /// <summary>
        /// Set only in OnNavigatorTalkFinished; IsTargetCharacterModel calls Contains on it, which
        /// throws if it runs before the talk has finished.
        /// </summary>
        private int[] characterMstIdList;
        /// <summary>
        /// Holds 0 until the first OnSelectTutorialCharacter call, which OnNavigatorTalkFinished
        /// makes with Alice.
        /// </summary>
        private int selectedCharacterMstId;
        private NavigatorTalkControllerExtension naviExtension;

        /// <summary>
        /// Talk steps handed to the navigator extension in this order; the entry with only
        /// talkMotion set carries a motion and no talk index or voice cue.
        /// </summary>
        private List<NavigatorTalkData> talkDataList = new List<NavigatorTalkData>
        {
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Anki,
                 talkIndex = 10,
                 cueName = "cv_tutorial@028"
             },
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Gishin,
                 talkIndex = 11,
                 cueName = "cv_tutorial@029"
             },
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Anki,
                 talkIndex = 12,
                 cueName = "cv_tutorial@030"
             },
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Gishin,
                 talkMotion = TalkMotion.Laugh
             },
             new NavigatorTalkData()
             {
                 navigatorType = NavigatorType.Gishin,
                 talkIndex = 13,
                 cueName = "cv_tutorial@031"
             }
        };

        protected override bool IsViewFooter
        {
            get
            {
                return false;
            }
        }

        protected override bool IsViewHeader
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false; the transition-in animation is started from OnNavigatorTalkFinished
        /// instead, once the talk is over.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        protected override bool IsNeverSleep
        {
            get
            {
                return true;
            }
        }

        void Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideLoadingCircle();
            BgmManager.PlayTutorial();
            StartCoroutine(startScene());
        }

        /// <summary>
        /// Single talk events need no handling here; only the end of the whole talk drives the
        /// scene.
        /// </summary>
        public void OnNavigatorTalk(TalkEvent talkEvent)
        {
            
        }

        public void OnNavigatorTalkFinished()
        {
            characterMstIdList = new int[]
            {
                AliceMstId,
                SnowWhiteMstId,
                RedHoodMstId,
                PinocchioMstId
            };
            // Keeps only models whose CharacterMstId is one of the four ids; Where preserves
            // repository order, not the order of characterMstIdList.
            var totalCharaacterModelList = AriesSingleton<CharacterModelRepository>.Instance.GetAllByCharacterMst();
            var characterModelList = totalCharaacterModelList.Where(model => { return characterMstIdList.Contains(model.CharacterMstId);}).ToList();
            tutorialCharacterSelectGroupParts.Initialize(characterModelList);
            tutorialCharacterSelectionButton[0].SetMstId(AliceMstId);
            tutorialCharacterSelectionButton[1].SetMstId(SnowWhiteMstId);
            tutorialCharacterSelectionButton[2].SetMstId(RedHoodMstId);
            tutorialCharacterSelectionButton[3].SetMstId(PinocchioMstId);
            pageFrontFadeParts.SetActive(true);
            StartTransitionInAnimation();
            // Preselects Alice with playVoice false, so no voice plays before the player taps
            // anything.
            OnSelectTutorialCharacter(AliceMstId, false);
        }

        public void OnSelectTutorialCharacter(int characterMstId, bool playVoice)
        {
            selectedCharacterMstId = characterMstId;
            // The model is needed only for CharacterUniqueId; without playVoice the lookup result
            // goes unused.
            var characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(characterMstId);
            if (playVoice)
            {
                StartCoroutine(PlayCharacterVoice(characterModel.CharacterUniqueId));
            }
        }

        private IEnumerator PlayCharacterVoice(int characterUniqueId)
        {
            // Delays the random voice line by half a second after the selection.
            yield return new WaitForSeconds(0.5f);
            CharacterVoiceManager.PlayMypageRandom(characterUniqueId);
        }

        public void OnCompleteSelection()
        {
            Debug.Log("OnCompleteSelection");
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            // Hides the current popup, passing both the callback that starts the effect sequence
            // and the coroutine that sends the SetCharacter request.
            OnHidePopup(
                popupList.Popup,
                () => StartCoroutine(ShowPopupAndTransition()),
                TutorialCharacterSelectionApi());
        }

        // ポップアップが非表示になる演出後に表示
        private IEnumerator ShowPopupAndTransition()
        {
            // 選択キャラクのジョブ表示・ジョブ奥義ボーナス表示
            questResultJobClearBounsEffectView.gameObject.SetActive(true);
            // The name shown in the effect comes from the model of the selected id.
            var characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(selectedCharacterMstId);
            questResultJobClearBounsEffectView.InitializeForCharacter(characterModel.Name, selectedCharacterMstId);
            GameObject characerSpine = questResultJobClearBounsEffectView.CharacterSpineL;

            // ポップ画演出
            questResultEffectView.OnSetQuestNewOpenEffect();

            // 数秒間待機（ポップ回を見せるため）
            characerSpine.SetActive(false);
            // The spine stays hidden for the first second and visible for the next four, so the
            // effect runs five seconds before cleanup.
            yield return new WaitForSeconds(1f);
            characerSpine.SetActive(true);
            yield return new WaitForSeconds(4f);

            // ポップ画演出のエフェクトを消す
            effItemBack.GetComponent<ParticleSystem>().Stop();
            // Background turns opaque black and the canvas layer is hidden so nothing of this
            // scene shows during the move.
            BackGround.GetComponent<Image>().color = new Color(0, 0, 0, 1);
            CanvasLayer.SetActive(false);
            characerSpine.SetActive(false);

            // OPムービー画面に遷移
            var initData = new Tutorial.TutorialMovieController.InitialData(Tutorial.MoviePattern.pattern2, 0);
            // The movie controller receives pattern2 and 0 as its initial data.
            OnTransitionSceneStart<Tutorial.TutorialMovieController>(AppDefine.SceneType.TutorialMovie.ToString(), initData, null, TransitionTime);
        }

        // タップTOアバター画面をだす時点でキャラ選択のメールが始まってるのでその前に。
        // 後ろに持っていくと遅くなる
        private IEnumerator TutorialCharacterSelectionApi()
        {
            // Only the success callback sets this flag; on error OnShowErrorPopup runs instead and
            // this coroutine keeps waiting.
            bool isFinishApi = false;
            TutorialApi.SetCharacter(selectedCharacterMstId,
                (TutorialApi.SetCharacterRes res) =>
                {
                    isFinishApi = true;
                },
                OnShowErrorPopup);
            yield return new WaitUntil(() => { return isFinishApi; });
        }

        /// <summary>
        /// Only the confirm popup gets data, built from the current selection; every other name
        /// goes to the base with a null callback, so the callback argument is not used on either
        /// path.
        /// </summary>
        public override void OnShowPopup(string pagePopupName, System.Action callback)
        {
            switch (pagePopupName)
            {
                case "CharacterSelectConfirmPopup":
                    OnShowPopup(pagePopupName, new CharacterSelectConfirmPopupParts.InitData() { characterMstId = selectedCharacterMstId });
                    break;
                default:
                    base.OnShowPopup(pagePopupName, null);
                    break;
            }
        }

        private IEnumerator startScene()
        {
            // Waits out the transition time before the navigator talk begins.
            yield return new WaitForSeconds(TransitionTime);
            naviExtension = GetComponent<NavigatorTalkControllerExtension>();
            naviExtension.Initialize(talkDataList, false);
        }

        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            // Uses a fixed 1.25 value for the transition sequence instead of TransitionTime.
            IEnumerator mainProcess = TransitionSequence(
                sceneName,
                isAdditive,
                1.25f);
            PreTransitionSequence(sceneName, mainProcess);
        }

        private bool IsTargetCharacterModel(CharacterModel model)
        {
            return characterMstIdList.Contains(model.CharacterMstId);
        }
    }
}
