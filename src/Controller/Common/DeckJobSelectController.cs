/*
 * Lets the player pick a character for a deck, then opens the deck detail scene. Initialize stores
 * the deck and character ids. Start loads the user and the character list, and also the deck when
 * only a deck id is given. It then finds the base character, fills the list and the header, and
 * plays the transition-in. OnClickCharacter compares the clicked character's front role with the
 * base one. On a mismatch it asks before replacing the shared card slot dictionary on
 * DeckDetailController; otherwise it moves on with that dictionary untouched. Leaving the scene is
 * handed to DeckEditingControllerExtension.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using Alice.Controller.Deck;
using Alice.ControllerExtension.Tutorial;
using Alice.EventHandler.Character;
using Alice.EventHandler.Tutorial;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Deck;
using Alice.Model.Mst;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Deck;
using Alice.View.Tutorial;
using Aries.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using System.Linq;

namespace Alice.Controller.Common
{
    public class DeckJobSelectController : BaseController, ICharacterPartsClickEventHandler, ICharacterPartsPressEventHandler, IMiniTutorialConversationPopupEventHandler
    {
        [SerializeField]
        DeckJobSelectHeaderParts deckJobSelectHeaderParts;
        [SerializeField]
        View.Deck.JobPartsList jobPartsList;
        [SerializeField]
        Text titleText;

        /// <summary>
        /// Both ids stay 0 if Initialize gets data of another type, and Start picks its lookup path
        /// from which of them is 0.
        /// </summary>
        int deckDataId;
        int characterDataId;

        List<CharacterModel> characterModelList;
        DeckModel deckModel;
        UserModel userModel;
        /// <summary>
        /// Character the deck currently uses. It stays null when no list entry matches, which turns
        /// off the role check in OnClickCharacter.
        /// </summary>
        CharacterModel baseCharacterModel;
        
        /// <summary>
        /// Fetched from the same GameObject in Start; PreTransitionSequence calls into it.
        /// </summary>
        DeckEditingControllerExtension deckEditingControllerExtension;
        
        /// <summary>
        /// Returns false, and Start calls StartTransitionInAnimation itself once the data and views
        /// are ready.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only InitialData is read; any other data type is ignored and leaves both ids at 0.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            var initialData = data as InitialData;

            if (initialData == null)
            {
                return;
            }
            this.deckDataId = initialData.deckDataId;
            this.characterDataId = initialData.characterDataId;

            Debug.Log(characterDataId);
        }
        private IEnumerator Start()
        {
            // The transition mask goes up before any loading starts. The mini tutorial popup opens
            // only when SetupMiniTutorial returns data for this tutorial type.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            
            var initData = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.CharacterSelectTutorial);
            if (initData != null)
            {
                OnShowPopup("MiniTutorialPopupParts", initData);
            }
            
            deckEditingControllerExtension = GetComponent<Controller.Deck.DeckEditingControllerExtension>();

            bool isFinishGetUser = false;
            // The user and character list loads run side by side. Each callback sets its own flag,
            // and the WaitUntil calls below poll those flags.
            StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(
                (res) =>
                {
                    isFinishGetUser = true;
                    userModel = res;
                },
                OnShowErrorPopup));
            bool isGetCharacterModel = false;
            StartCoroutine(AriesSingleton<CharacterModelRepository>.Instance.GetCharacterModelList(
                (res) =>
                {
                    isGetCharacterModel = true;
                    characterModelList = res;
                },
                OnShowErrorPopup));

            // A deck id without a character id means the base character comes from the saved deck.
            // For example, deckDataId 12 with characterDataId 0 loads deck 12 and matches on its
            // CharacterDataId.
            if (characterDataId == 0 && deckDataId != 0)
            {
                bool isFinishGetDeck = false;
                StartCoroutine(AriesSingleton<DeckModelRepository>.Instance.GetDeckModel(
                    deckDataId,
                    (res) =>
                    {
                        isFinishGetDeck = true;
                        deckModel = res;
                    }));
                // The user and deck flags are set only on success; a refused character list
                // ends its wait with the stored list and the error popup.
                yield return new WaitUntil(() => isFinishGetUser && isFinishGetDeck && isGetCharacterModel);
                baseCharacterModel = characterModelList.FirstOrDefault(model => model.CharacterDataId == deckModel.CharacterDataId);
            }
            else
            {
                // With a character id given, or with both ids 0, no deck is loaded and the base
                // character is matched on characterDataId. With both ids 0, only a model whose id
                // is 0 would match.
                yield return new WaitUntil(() => isFinishGetUser && isGetCharacterModel);
                baseCharacterModel = characterModelList.FirstOrDefault(model => model.CharacterDataId == characterDataId);
            }
            // Both views are built from the full character list; the header takes only its count.
            jobPartsList.Initialize(characterModelList);
            deckJobSelectHeaderParts.Initialize(characterModelList.Count);
            // The transition-in starts only after the frame that filled the views has ended.
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        /// <summary>
        /// Handles a click on a character part. The clicked model is matched back to the stored
        /// list by CharacterDataId, so IsFrontRole comes from the loaded data.
        /// </summary>
        public void OnClickCharacter(CharacterModel characterModel)
        {
            var selectedCharacterModel = characterModelList.FirstOrDefault(model => model.CharacterDataId == characterModel.CharacterDataId);

            // A front-role change against the base character needs confirmation, because OK
            // replaces the card slots. With no base character, or with the same role, the code
            // goes straight to deck detail with the slots kept.
            if (baseCharacterModel != null && baseCharacterModel.IsFrontRole != selectedCharacterModel.IsFrontRole)
            {
                Debug.Log(DeckDetailController.deckCardDataIdDictionary);
                Debug.Log(DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon]);
                Debug.Log(userModel.MaxDeckCardNum);
                var data = new DeckResetConfirmPopUpParts.InitData();
                data.isFront = selectedCharacterModel.IsFrontRole;
                data.okAction = () =>
                    {   
                        // Every slot list is filled with zeros up to its size. For example,
                        // MaxDeckCardNum 10 and MaxSubDeckCardNum 3 give ten zeros for MainWeapon,
                        // four for MainProtector, five for MainArt and three for each sub list. A
                        // 0 in MainWeapon[0] is what DeckEditingControllerExtension treats as no
                        // appeal weapon when the player later leaves the editing scenes.
                        var defaultDictionary = new Dictionary<DeckDetailModel.Type, List<int>>() 
                        {
                            {DeckDetailModel.Type.MainWeapon, new List<int>(new int[userModel.MaxDeckCardNum])},
                            {DeckDetailModel.Type.MainProtector, new List<int>(new int[4])},
                            {DeckDetailModel.Type.MainArt, new List<int>(new int[5])},
                            {DeckDetailModel.Type.SubWeapon, new List<int>(new int[userModel.MaxSubDeckCardNum])},
                            {DeckDetailModel.Type.SubProtector, new List<int>(new int[userModel.MaxSubDeckCardNum])},
                            {DeckDetailModel.Type.SubArt, new List<int>(new int[userModel.MaxSubDeckCardNum])}
                        };
                        DeckDetailController.deckCardDataIdDictionary = defaultDictionary;
                        // Opens deck detail for the clicked character with the same arguments as
                        // the no-reset path below; only the slot dictionary differs.
                        OnTransitionSceneStart<DeckDetailController>(AppDefine.SceneType.DeckDetail.ToString(),
                                new DeckDetailController.InitialData(deckDataId, 
                                                                        characterModel.CharacterDataId, 
                                                                        0, 
                                                                        0, 
                                                                        -1, 
                                                                        DeckDetailModel.Type.MainWeapon
                                                                ),
                                null,
                                TransitionTime
                        );
                    };
                // Cancel does nothing here, so the player stays on this screen and the slots are
                // untouched.
                data.cancelButton = () => {return;};

                OnShowPopup<DeckResetConfirmPopUpParts.InitData>("DeckResetConfirmPopUpParts", data);
                return;
            }
            OnTransitionSceneStart<DeckDetailController>(AppDefine.SceneType.DeckDetail.ToString(),
                                new DeckDetailController.InitialData(deckDataId, 
                                                                     characterModel.CharacterDataId,
                                                                     0,
                                                                     0,
                                                                     -1,
                                                                     DeckDetailModel.Type.MainWeapon
                                                            ),
                                null,
                                TransitionTime
                        );
        }
        
        /// <summary>
        /// Hands each outgoing transition to the extension, which decides whether to run
        /// transitionSequence, ask first, save, or keep the player here.
        /// </summary>
        public override void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
        {
            deckEditingControllerExtension.PreTransitionSequence(sceneName, transitionSequence);
        }
        
        /// <summary>
        /// When the mini tutorial conversation ends, hides the popup held in popupList.Popup.
        /// </summary>
        public void WhenMiniTutorialConversationFinished()
        {
            OnHidePopup(popupList.Popup);
        }

        /// <summary>
        /// Going back to QuestUnitStandBy uses the base back behaviour. Any other back scene is
        /// opened as an additive forward transition through OnTransitionSceneStart.
        /// </summary>
        public override void OnTransitionSceneBackStart(bool isAdditive)
        {
            var sceneName = GetBackScene();
            if (sceneName == AppDefine.SceneType.QuestUnitStandBy.ToString())
            {

                base.OnTransitionSceneBackStart(isAdditive);
                return;
            }
            OnTransitionSceneStart(GetBackScene(), true);
        }
        
        /// <summary>
        /// Both ids default to 0. Passing only deckDataId makes Start take the base character from
        /// the saved deck.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public int deckDataId;
            public int characterDataId;

            public InitialData(
                int deckDataId = 0,
                int characterDataId = 0
            )
            {
                this.deckDataId = deckDataId;
                this.characterDataId = characterDataId;
            }
        }
    }
}
