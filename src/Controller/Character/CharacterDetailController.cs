/*
 * Builds the job (character) detail screen and handles leaving it when another scene returns
 * control. Initialize stores the ids, then Start chooses the character model, creates the Spine
 * avatar, fills jobDetailParts with ability and story master data, and starts the transition-in
 * itself. OnCheckStoryOpen either shows the story parts at once or first updates the story step on
 * the server and plays an unlock effect. Returning to this screen hides its parts, plays the
 * transition-out, unloads this scene and reactivates the stored scene object as the current
 * controller.
 */
using Alice.AssetBundle.Item;
using Alice.Config;
using Alice.Controller.Common;
using Alice.Controller.Deck;
using Alice.EventHandler.Character;
using Alice.Model.Character;
using Alice.Model.Item;
using Alice.Model.Mst;
using Alice.Net.Http.Character;
using Alice.View.CardDetail;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Deck;
using Alice.View.Item;
using Aries.Common;
using Aries.Http;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Common;

namespace Alice.Controller.Character
{
    public class CharacterDetailController : BaseController, ICharacterDetailEventHandler, ITransitionInitialize
    {
        /// <summary>
        /// 職業詳細画面の初期化データ.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// Used only when characterDataId is not positive, to build a model from master data
            /// alone.
            /// </summary>
            public int characterMstId;
            /// <summary>
            /// A positive value takes priority in Start and is the only case where the story unlock
            /// effect can play.
            /// </summary>
            public int characterDataId;
            public bool showStory;
        }

        [SerializeField]
        [Header("ジョブ詳細")]
        private JobDetailParts jobDetailParts;
        [SerializeField]
        private Text titleText;

        [SerializeField]
        private GameObject pageFrontFadeParts;

        [SerializeField]
        private GameObject openStoryEffectPref;
        [SerializeField]
        private GameObject openStoryMask;

        public SpineAvatar characterAvatar;
        [SerializeField]
        private Transform characterInitPos;
        [SerializeField]
        private GameObject uiAvatarSpine;
        [SerializeField]
        private CharacterSpineShaderView characterSpineShaderView;

        [SerializeField]
        private GameObject storyParts;

        int characterDataId;
        /// <summary>
        /// When Initialize gets no InitialData, this default of 2 stays, so Start builds the model
        /// from master id 2.
        /// </summary>
        int characterMstId = 2;
        CharacterModel characterModel;
        IEnumerable<CharacterAbilityMstModel> currentAbilityMstItr;
        IEnumerable<CharacterStoryMstModel> currentCharacterStoryMstItr;

        DeckEditingControllerExtension deckEditingControllerExtension;

        protected override BackType ViewBackType { get { return BackType.NoChange; } }
        /// <summary>
        /// False because Start runs StartTransitionInAnimation itself once the avatar and parts are
        /// set up.
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }

        public override void Initialize(BaseInitialData data)
        {
            // Any other data type leaves both ids at their current values.
            var i = data as InitialData;
            if (i == null)
                return;
            characterMstId = i.characterMstId;
            characterDataId = i.characterDataId;
        }

        IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            deckEditingControllerExtension = GetComponent<DeckEditingControllerExtension>();
            jobDetailParts.CharacterSpineShaderView = characterSpineShaderView;

            // Priority is owned data first, then master data. For example, characterDataId 0 with
            // characterMstId 5 builds from master 5.
            if (characterDataId > 0)
                characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterDataId(characterDataId);
            else if (characterMstId > 0)
                characterModel = AriesSingleton<CharacterModelRepository>.Instance.MakeByCharacterMstId(characterMstId);
            else
            {
                // Neither id is positive, so the screen goes to Mypage and no avatar or parts are
                // created.
                OnTransitionSceneStart(AppDefine.SceneType.Mypage.ToString(), true);
                yield break;
            }

            GameObject avatar = Instantiate(uiAvatarSpine, Vector3.zero, Quaternion.identity);
            avatar.name = "CharacterAvatar";
            // SetParent keeps the world transform, so scale and local position are reset on the
            // next lines.
            avatar.transform.SetParent(characterInitPos);
            avatar.transform.localScale = Vector3.one;
            avatar.transform.localPosition = Vector3.zero;
            avatar.transform.GetComponent<Animator>().SetInteger("RoleType", 1);
            avatar.GetComponent<MeshRenderer>().sortingLayerName = "UpperFrontSprite";
            characterAvatar = avatar.GetComponent<SpineAvatar>();
            characterAvatar.Initialize(characterModel, null, (Animator anim) =>
            {
                anim.SetBool("OutBattleIdle", true);
            }, true);

            // Sorting layer and order are applied only in the callback, after the Spine for this
            // master id is set.
            characterSpineShaderView.SetSpine(characterModel.CharacterMstId, false, true, () =>
            {
                characterSpineShaderView.SetSortingLayerAndOrder("MainUI", 2);
                characterSpineShaderView.DeleteWhenDisable = false;
            });

            currentAbilityMstItr = AriesSingleton<CharacterAbilityMstModelRepository>.Instance.GetByMstId(characterModel.CharacterMstId);
            currentCharacterStoryMstItr = AriesSingleton<CharacterStoryMstModelRepository>.Instance.GetByMstId(characterModel.CharacterMstId);

            jobDetailParts.Init(characterModel, currentAbilityMstItr, currentCharacterStoryMstItr);
            // Story parts are enabled only when the master has at least one story entry for this
            // character.
            jobDetailParts.ActivateStoryParts(currentCharacterStoryMstItr.Count() > 0);

            titleText.text = "職業詳情";

            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        /// <summary>
        /// For example, an owned character at level 10 with OpenedStoryStep 8 sends level 10 to the
        /// server and then plays the effect. A master-only model (characterDataId 0) always just
        /// activates the parts.
        /// </summary>
        public void OnCheckStoryOpen(GameObject jobStoryParts)
        {
            // キャラクターデータがあり、レベルがオープンされているストーリーステップを上回っている場合は演出を再生する
            if (characterDataId > 0 && characterModel.Level > characterModel.OpenedStoryStep)
            {
                // The effect starts only in the success callback; null is passed for the failure
                // handler.
                CharacterApi.UpdateCharacterStoryStep(characterModel.CharacterMstId, characterModel.Level,
                    res =>
                    {
                        StartCoroutine(OpenStoryAsync(jobStoryParts));
                    }, null);
            }
            else
            {
                jobStoryParts.SetActive(true);
            }
        }

        private IEnumerator OpenStoryAsync(GameObject jobStoryParts)
        {
            // キャラクターモデルは一度取得し直す
            characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterDataId(characterDataId);

            var openStoryEffectObj = Instantiate(openStoryEffectPref);
            // Passing false keeps the prefab's local layout under the fade parts instead of its
            // world position.
            openStoryEffectObj.transform.SetParent(pageFrontFadeParts.transform, false);
            openStoryEffectObj.transform.localPosition = new Vector3(0, 0, 0);

            // 演出が起動したら残りのボタンをブロックしておく
            openStoryMask.SetActive(true);

            // ビューが破棄されたらストーリーパーツをオープンする
            yield return new WaitWhile(() => openStoryEffectObj != null);

            // 演出が終了したので、ブロックを解除する
            openStoryMask.SetActive(false);
            // The parts appear only after the mask is lifted, which is when the effect object has
            // been destroyed.
            jobStoryParts.SetActive(true);
        }

        // 他から戻ってきた処理
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            // Parts are hidden before the transition-out starts, so they do not show while the
            // scene fades out.
            CharacterDetailPopupFadeout();
            StartCoroutine(DetailSequence<BaseController>());
        }

        /// <summary>
        /// アニメーションの後にとんでいく
        /// </summary>
        private IEnumerator DetailSequence<ControllerType>() where ControllerType : BaseController, ITransitionInitialize
        {
            // The mask stays up while this scene fades out and is unloaded.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            StartTransitionOutAnimation();

            // The unload waits for TransitionTime so the out-animation can finish first.
            yield return new WaitForSeconds(TransitionTime);

            // The scene is removed by its build index, and assets it alone referenced are then
            // released.
            UnityEngine.SceneManagement.SceneManager.UnloadScene(this.gameObject.scene.buildIndex);
            Resources.UnloadUnusedAssets();

            // Control returns to the scene object stored in BaseController, which becomes the
            // active instance again.
            BaseController.aliveSceneObj.SetActive(true);
            BaseController.instance = BaseController.aliveSceneObj.GetComponent<BaseController>();
        }

        public override void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
        {
            // Transition preparation is handed entirely to the deck-editing extension found in
            // Start.
            deckEditingControllerExtension.PreTransitionSequence(sceneName, transitionSequence);
        }

        /// <summary>
        /// Each part is null-checked so this works even when a field is unassigned. For
        /// frontSpriteParts, its parent object is hidden rather than the object itself.
        /// </summary>
        private void CharacterDetailPopupFadeout()
        {
            if (characterSpineShaderView != null)
            {
                characterSpineShaderView.gameObject.SetActive(false);
            }

            if (storyParts != null)
            {
                storyParts.SetActive(false);
            }

            if (frontSpriteParts != null)
            {
                frontSpriteParts.transform.parent.gameObject.SetActive(false);
            }
        }
    }
}
