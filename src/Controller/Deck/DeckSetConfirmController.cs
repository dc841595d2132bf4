/*
 * Shows a saved deck for confirmation and offers to mark it as the GvG deck or to reset it. Start
 * sends an id of 0 to Mypage. Otherwise it loads the deck, its detail records, the card list, the
 * user and the character list together. It then splits the records into main and sub decks,
 * resolves each one to a card model, and sorts them into six lists by card type for the card view.
 * OnSet and OnDelete both ask first and call the deck API only on OK. OnTransitionSceneStart adds
 * deck detail arguments when the target is DeckDetail, which needs deckModel loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Deck;
using Alice.Model.Card;
using Alice.Model.Deck;
using Aries.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.Controller.Deck
{
    public class DeckSetConfirmController : BaseController, IDeckDeleteEventHandler, IDeckGvgSetEventHandler
    {
        [SerializeField]
        View.Deck.DeckStatus deckStatus;
        [SerializeField]
        Text titleText;
        [SerializeField]
        View.Deck.DeckSetCardParts deckSetCardParts;
        [SerializeField]
        Button deckGvGSetButton;
        [SerializeField]
        Image deckGvgUsedIconImage;
        [SerializeField]
        View.Deck.DeckSetConfirmParts deckSetConfirmParts;
        
        /// <summary>
        /// Set only by Initialize; 0 means no deck and sends Start to Mypage.
        /// </summary>
        int deckDataId;

        DeckModel deckModel;
        List<Model.Character.CharacterModel> characterModelList;

        /// <summary>
        /// Returns false, and Start calls StartTransitionInAnimation once all loads are in.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Input that is not InitialData is ignored, leaving deckDataId at 0.
        /// </summary>
        public override void Initialize(Controller.Common.BaseController.BaseInitialData data)
        {
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }
            this.deckDataId = initialData.deckDataId;
        }

        private IEnumerator Start()
        {
            // deckModel is still null here. Mypage takes the base branch of the
            // OnTransitionSceneStart override below, which does not read it.
            if (deckDataId == 0)
            {
                OnTransitionSceneStart(AppDefine.SceneType.Mypage.ToString());
                yield break;
            }

            bool isFinishGetDeck = false;
            // Each load sets its own flag in its callback. Only the card and user loads pass
            // OnShowErrorPopup.
            StartCoroutine(AriesSingleton<DeckModelRepository>.Instance.GetDeckModel(
                deckDataId,
                (res) =>
                {
                    isFinishGetDeck = true;
                    deckModel = res;
                }));
            
            bool isFinishGetDeckDetail = false;
            List<DeckDetailModel> deckDetailModelList = null;
            StartCoroutine(AriesSingleton<DeckDetailModelRepository>.Instance.GetDeckDetailModelList(
                deckDataId,
                (res) =>
                {
                    isFinishGetDeckDetail = true;
                    deckDetailModelList = res;
                }));
            
            bool isFinishGetCard = false;
            List<Model.Card.CardModel> cardModelList = null;
            StartCoroutine(AriesSingleton<Model.Card.CardModelRepository>.Instance.GetCardModelList(
                (res) =>
                {
                    isFinishGetCard = true;
                    cardModelList = res;
                },
                OnShowErrorPopup));
            
            bool isFinishGetUser = false;
            Model.User.UserModel userModel = null;
            StartCoroutine(AriesSingleton<Model.User.UserModelRepository>.Instance.GetUserData(
                (res) =>
                {
                    isFinishGetUser = true;
                    userModel = res;
                },
                OnShowErrorPopup));
            
            bool isGetCharacterModel = false;
            StartCoroutine(AriesSingleton<Model.Character.CharacterModelRepository>.Instance.GetCharacterModelList(
                (res) =>
                {
                    isGetCharacterModel = true;
                    characterModelList = res;
                }));

            // Waits for all five loads. Three of them have no error callback; a failed deck or
            // deck detail load would block this screen forever, a failed character list hands on
            // the stored list.
            yield return new WaitUntil(() => isFinishGetDeck && isFinishGetDeckDetail && isFinishGetCard && isFinishGetUser && isGetCharacterModel);
            
            // The transition-in starts before the views are filled, but nothing below yields, so
            // they are filled within the same frame.
            StartTransitionInAnimation();

            // Links the loaded characters to the deck; OnTransitionSceneStart later reads
            // deckModel.characterModel from this result.
            deckModel = AriesSingleton<DeckModelRepository>.Instance.SetCharacterToDeck(deckModel, characterModelList);

            // Detail records keep their order, and each is mapped to the card with the same
            // CardDataId. A record with no matching card gives a null entry rather than being
            // dropped.
            var mainDeckCardModelList = deckDetailModelList
                .Where(model=>!model.IsSubDeck)
                .Select(model=>
                    cardModelList.FirstOrDefault(card=>card.CardDataId==model.CardDataId))
                .ToList();
            
            var subDeckCardModelList = deckDetailModelList
                .Where(model=>model.IsSubDeck)
                .Select(model=>
                    cardModelList.FirstOrDefault(card=>card.CardDataId==model.CardDataId))
                .ToList();

            // Main and sub cards are each passed through FilterModelByCardType for Weapon,
            // Protector and Art. This gives the six lists, in the order
            // deckSetCardParts.Initialize takes them.
            var mainWeaponCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(mainDeckCardModelList, CardType.Weapon);
            var mainProtectorCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(mainDeckCardModelList, CardType.Protector);
            var mainArtCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(mainDeckCardModelList, CardType.Art);
            var subWeaponCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(subDeckCardModelList, CardType.Weapon);
            var subProtectorCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(subDeckCardModelList, CardType.Protector);
            var subArtCardModelList = AriesSingleton<CardModelRepository>.Instance.FilterModelByCardType(subDeckCardModelList, CardType.Art);
            
            deckStatus.SetDeckSetConfirmViewType(deckModel);

            titleText.text = deckModel.deckDataRecord.deckName;
            
            // A deck already marked for GvG hides the set button and shows the used icon; OnSet
            // switches the same pair after a successful update.
            if (deckModel.deckDataRecord.isGvg)
            {
                deckGvGSetButton.gameObject.SetActive(false);
                deckGvgUsedIconImage.gameObject.SetActive(true);
            }
            else
            {
                deckGvGSetButton.gameObject.SetActive(true);
                deckGvgUsedIconImage.gameObject.SetActive(false);
            }

            deckSetCardParts.Initialize(mainWeaponCardModelList,
                mainProtectorCardModelList,
                mainArtCardModelList,
                subWeaponCardModelList,
                subProtectorCardModelList,
                subArtCardModelList,
                userModel);
            
            deckSetConfirmParts.Initialize(deckModel);
        }
        
        /// <summary>
        /// The request uses the deckDataId argument, not the field, while the question text uses
        /// the loaded deck's name.
        /// </summary>
        public void OnSet(int deckDataId)
        {
            OnShowPopup(CommonQuestionPopupName, new View.Common.Popup.GeneralPopupView.InitData("要在決戰使用" + deckModel.deckDataRecord.deckName + "嗎？",
                () =>
                {
                    // On success, the server message is shown. The callback given with that popup
                    // swaps the button for the used icon, and deckModel's isGvg flag is left as
                    // loaded.
                    Net.Http.Deck.DeckApi.UpdateIsGvgDeck(deckDataId,
                                                        (res) =>
                                                        {
                                                            OnShowPopup(CommonOKPopupName, new View.Common.Popup.GeneralPopupView.InitData(res.message, null, null), 
                                                        () =>
                                                        {
                                                            deckGvGSetButton.gameObject.SetActive(false);
                                                            deckGvgUsedIconImage.gameObject.SetActive(true);
                                                        });
                                                        },
                                                        OnShowErrorPopup);
                },
                null));
        }

        /// <summary>
        /// Asks before resetting the deck. On success it shows the returned message, and that
        /// popup's callback moves to DeckTop; errors go to OnShowErrorPopup.
        /// </summary>
        public void OnDelete(int deckDataId)
        {
            OnShowPopup(CommonQuestionPopupName, new View.Common.Popup.GeneralPopupView.InitData("要將" + deckModel.DeckName + "重置清空嗎？",
                () =>
                {
                    Net.Http.Deck.DeckApi.DeleteDeck(deckDataId,
                                            (res) =>
                                            {
                                                OnShowPopup(CommonOKPopupName, new View.Common.Popup.GeneralPopupView.InitData(res.message, null, null), () =>
                                                {
                                                    OnTransitionSceneStart(AppDefine.SceneType.DeckTop.ToString());
                                                });
                                            },
                                            OnShowErrorPopup);

                },
                null));
        }
        
        /// <summary>
        /// DeckDetail gets the deck id and the deck's character id in
        /// DeckDetailController.InitialData, with the same 0, 0, -1, MainWeapon arguments that
        /// DeckJobSelectController passes. Any other scene goes to the base implementation with
        /// isAdditive as given.
        /// </summary>
        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            if (sceneName == AppDefine.SceneType.DeckDetail.ToString())
            {
                var initialData = new DeckDetailController.InitialData(deckDataId,
                                                                        deckModel.characterModel.CharacterDataId,
                                                                        0,
                                                                        0,
                                                                        -1, 
                                                                        DeckDetailModel.Type.MainWeapon);
                base.OnTransitionSceneStart<DeckDetailController>(sceneName, initialData, null, TransitionTime);
            }
            else
            {
                base.OnTransitionSceneStart(sceneName, isAdditive);
            }
        }

        /// <summary>
        /// Carries the deck to confirm; the constructor has no default, so callers must pass an id.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public int deckDataId;

            public InitialData(int deckDataId)
            {
                this.deckDataId = deckDataId;
            }
        }
    }
}
