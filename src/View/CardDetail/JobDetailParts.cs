/*
 * Drives the job detail panel, which switches between a status mode and a story mode. Status mode
 * shows the name, stats, skill list and avatar. Story mode shows the large spine view, job art,
 * story text and a zoom button. Init fills the child views from a character model and master
 * lists, then always opens in status mode. The avatar comes from the detail controller, and the
 * shader view must be set through the CharacterSpineShaderView setter before Init, because the
 * mode switch uses both. An event handler on the base controller decides whether the story text
 * opens.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Controller.Character;
using Alice.EventHandler.Character;
using Alice.Model.Character;
using Alice.Model.Mst;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Job;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.CardDetail
{
    public class JobDetailParts : MonoBehaviour
    {
        [SerializeField][Header("ジョブ名、レア度")] private JobNameValue jobNameValue;

        [Header("ジョブ画像")] [SerializeField] private JobCharacterParts jobCharacterParts;

        [SerializeField] private CharacterDetailController controller;
        
        /// <summary>
        /// Copied from the detail controller in Init and null until then, so switching modes before
        /// Init fails.
        /// </summary>
        private SpineAvatar characterAvatar;

        [SerializeField][Header("ステータス")] private BaseJobStatusView jobStatusParts;

        [SerializeField][Header("物語")] private JobStoryParts jobStoryParts;

        [SerializeField][Header("ストーリー、ステータス表示切替")] private GameObject jobChangeButtonParts;

        [SerializeField] private GameObject storyChangeButton;


        [SerializeField] private GameObject statusChangeButton;
        
        [SerializeField] private GameObject zoomButton;

        [SerializeField][Header("スキルリスト")] private JobSkillListParts jobSkillListParts;
        
        /// <summary>
        /// True means the next zoom press zooms in; it flips after every press, and its starting
        /// value comes from the inspector.
        /// </summary>
        [SerializeField] private bool isZoomView = true;

        /// <summary>
        /// Zoomed-out placement: raised 95 units and scaled to 0.85 on x and y.
        /// </summary>
        private static readonly Vector3 spineDefaultPosition = new Vector3(0.0f, 95.0f, 0.0f);

        private static readonly Vector3 spineDefaultScale = new Vector3(0.85f, 0.85f, 1.0f);

        /// <summary>
        /// Zoomed-in placement: lowered to -50 and scaled 1.2 on all axes.
        /// </summary>
        private static readonly Vector3 spineZoomPosition = new Vector3(0.0f, -50.0f, 0.0f);
        
        private static readonly Vector3 spineZoomScale = new Vector3(1.2f, 1.2f, 1.2f);
        
        private CharacterSpineShaderView characterSpineShaderView;

        [SerializeField] private GameObject jobCharacter;

        [SerializeField] private GameObject jobCharacterOver;

        /// <summary>
        /// Write-only; it must be set before Init, because Init switches modes and the switch shows
        /// or hides this view.
        /// </summary>
        public CharacterSpineShaderView CharacterSpineShaderView
        {
            set
            {
                characterSpineShaderView = value;
            }
        }

        public void Init(CharacterModel characterModel, IEnumerable<CharacterAbilityMstModel> abilityMstItr, IEnumerable<CharacterStoryMstModel> characterStoryMstItr)
        {
            // Taken first so that the status-mode switch at the end of Init has an avatar to show.
            characterAvatar = controller.characterAvatar;
            jobNameValue.SetJobNameValueView(characterModel.Name);
            jobStatusParts.Init(characterModel);
            jobStatusParts.SetLimitBreakIcon(characterModel);
            jobStatusParts.SetAuthorizeWeaponIcon(characterModel.IsFrontRole);
            jobSkillListParts.Init(characterModel, abilityMstItr);
            // Story parts are initialized only when at least one story entry exists; with none,
            // they keep whatever text they already had.
            if (characterStoryMstItr.Count() > 0)
            {
                // A positive CharacterDataId makes stories unlock by the character's level;
                // otherwise level 1 is used.
                jobStoryParts.Init(characterModel, characterStoryMstItr, characterModel.CharacterDataId > 0);
            }
            // Always opens in status mode.
            OnSetJobStatusChangeView(false);
        }

        
        /// <summary>
        /// Each element belongs to exactly one mode; true shows the story-mode elements and hides
        /// the status-mode ones, and false does the reverse.
        /// </summary>
        public void OnSetJobStatusChangeView(bool isCharacterStory)
        {
            jobNameValue.gameObject.SetActive(!isCharacterStory);
            storyChangeButton.SetActive(!isCharacterStory);
            statusChangeButton.SetActive(isCharacterStory);
            jobStatusParts.gameObject.SetActive(!isCharacterStory);
            jobCharacterOver.SetActive(isCharacterStory);
            jobCharacter.SetActive(isCharacterStory);
            jobSkillListParts.gameObject.SetActive(!isCharacterStory);
            characterAvatar.gameObject.SetActive(!isCharacterStory);
            if (!isCharacterStory)
            {
                // Reapplied on every return to status mode so the re-enabled avatar plays its
                // out-of-battle idle.
                characterAvatar.Animator.SetBool("OutBattleIdle", true);
            }
            characterSpineShaderView.gameObject.SetActive(isCharacterStory);
            jobCharacterParts.gameObject.SetActive(isCharacterStory);
            zoomButton.gameObject.SetActive(isCharacterStory);
            
            // The story text is not activated here; the handler on the base controller receives
            // the story object and decides whether it opens.
            if (isCharacterStory)
            {
                //ストーリー開放チェック
                ExecuteEvents.Execute<ICharacterDetailEventHandler>
                    (
                    target: Controller.Common.BaseController.Instance.gameObject,
                    eventData: null,
                    functor: (controller, edata) => controller.OnCheckStoryOpen(jobStoryParts.gameObject)
                    );
            }
            else
            {
                // Leaving story mode hides the story text unconditionally.
                jobStoryParts.gameObject.SetActive(isCharacterStory);
            }
        }

        /// <summary>
        /// Shows or hides the whole story/status switch button group, whatever the current mode.
        /// </summary>
        public void ActivateStoryParts(bool isActive)
        {
            jobChangeButtonParts.SetActive(isActive);
        }

        /// <summary>
        /// Zooming in hides the story text, the overlay and both change buttons, then enlarges the
        /// spine. Zooming out shows them again, rechecks whether the story opens and restores the
        /// default placement.
        /// </summary>
        public void OnSetJobCharacterZoomChangeView()
        {
            if (isZoomView)
            {
                jobStoryParts.gameObject.SetActive(false);
            }
            else
            {
                //ストーリー開放チェック
                ExecuteEvents.Execute<ICharacterDetailEventHandler>
                    (
                    target: Controller.Common.BaseController.Instance.gameObject,
                    eventData: null,
                    functor: (controller, edata) => controller.OnCheckStoryOpen(jobStoryParts.gameObject)
                    );
            }
            jobCharacterOver.SetActive(!isZoomView);
            storyChangeButton.SetActive(!isZoomView);
            statusChangeButton.SetActive(!isZoomView);
            
            //ズーム:拡大表示
            //デフォルト：デフォルト位置
            if (isZoomView)
            {
                characterSpineShaderView.transform.localPosition = spineZoomPosition;
                characterSpineShaderView.transform.localScale = spineZoomScale;
            }
            else
            {
                characterSpineShaderView.transform.localPosition = spineDefaultPosition;
                characterSpineShaderView.transform.localScale = spineDefaultScale;
            }
            // Flipped last so the branches above act on the state from before this press.
            isZoomView = !isZoomView;
        }
    }
}
