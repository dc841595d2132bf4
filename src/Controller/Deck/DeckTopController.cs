/*
 * Builds the deck list screen. Start masks input and plays common music, then fetches decks and
 * characters at the same time and waits for both. It attaches characters to decks and fills the
 * fixed fifteen deck slots and the count display. Because auto transition is off, it then starts
 * the entry transition itself. Edit opens the deck detail scene for the chosen deck, while
 * set-main and delete ask for confirmation, call the deck API, show the server's message and then
 * load a scene.
 */
using Alice.Config;
using Alice.EventHandler.Character;
using Alice.EventHandler.Deck;
using Alice.Manager.Bgm;
using Alice.Model.Character;
using Alice.Model.Deck;
using Alice.Model.Mst;
using Alice.Net.Http.Deck;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Deck;
using Aries.Common;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.Controller.Deck {

    public class DeckTopController : Common.BaseController,
        ICharacterPartsClickEventHandler,
        ICharacterPartsPressEventHandler,
        IDeckDeleteEventHandler,
        IDeckEditEventHandler,
        IDeckGvgSetEventHandler
    {
        [SerializeField]
        private List<DeckParts> deckPartsList; // DeckPartsArea から取得する用
        [SerializeField]
        private DeckCountParts deckCountParts;
        [SerializeField]
        private Button createNewDeckButton;

        private List<DeckModel> deckModelList;
        private List<CharacterModel> characterModelList;

        /// <summary>
        /// Start calls StartTransitionInAnimation itself once the decks are drawn.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        private IEnumerator Start()
        {
            // モーダル処理開始
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);

            BgmManager.PlayCommon();
            // 処理オーバーヘッド低減のため、HTTP送受信を並列実施させる
            bool isGetDeckModel = false;
            StartCoroutine(AriesSingleton<DeckModelRepository>.Instance.GetDeckModelList(res =>
            {
                isGetDeckModel = true;
                deckModelList = res;
            }));

            bool isGetCharacterModel = false;
            StartCoroutine(AriesSingleton<CharacterModelRepository>.Instance.GetCharacterModelList(res =>
            {
                isGetCharacterModel = true;
                characterModelList = res;
            }));
            // HTTP通信の完了まで待機
            yield return new WaitUntil(() =>
            {
                return isGetDeckModel && isGetCharacterModel;
            });

            // デッキにキャラクターを渡す
            deckModelList = AriesSingleton<DeckModelRepository>.Instance.SetCharacterToDeckList(deckModelList, characterModelList);

            SetDeckView(deckModelList);
            // 15 is the deck cap: the count display takes it as the maximum, SetDeckView fills
            // exactly 15 slots, and the create button is hidden once 15 decks exist (14 decks
            // shows it, 15 hides it).
            deckCountParts.Initialize(deckModelList.Count, 15);

            createNewDeckButton.gameObject.SetActive(deckModelList.Count < 15); 

            // Defers the entry transition to the end of the frame in which the slots were
            // initialized.
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        private void SetDeckView(List<DeckModel> deckModelList)
        {
            // deckPartsList must hold at least 15 entries; slots past the last loaded deck are
            // initialized with null.
            for (int i = 0; i < 15; i++) {
                var deckParts = deckPartsList[i];
                if (i < deckModelList.Count)
                {
                    var deckModel = deckModelList[i];

                    // These checks only log; the property reads below are skipped on a null
                    // characterModel.
                    if (deckModel.characterModel == null)
                    {
                        Debug.LogWarning("DeckId:" + deckModel.DeckDataId + " characterModel is Null");
                    }
                    // With a null characterModel the null-conditional makes each of these
                    // comparisons false, so only the first warning fires for a missing model.
                    if (deckModel.characterModel?.CharacterDataId == 0)
                    {

                        Debug.LogWarning("DeckId:" + deckModel.DeckDataId + " characterModel.characterDataRecord is Null");
                    }
                    if (deckModel.characterModel?.Level <= 0)
                    {

                        Debug.LogWarning("DeckId:" + deckModel.DeckDataId + " deckModel.characterModel.Level is illigal");
                    }
                    if (deckModel.characterModel?.MaxLevel <= 0)
                    {

                        Debug.LogWarning("DeckId:" + deckModel.DeckDataId + " deckModel.characterModel.MaxLevel is illigal");
                    }

                    deckParts.Initialize(deckModel);
                }
                else
                {

                    deckParts.Initialize(null);
                }
            }
        }

        public void OnEdit(int deckDataId)
        {
            // A deck id of 0 returns without opening anything.
            if (deckDataId == 0)
            {
                return;
            }
            // FirstOrDefault returns null for an id not in the loaded list, and the next line then
            // reads that result's characterModel.
            var targetDeckModel = deckModelList.FirstOrDefault(model => model.DeckDataId == deckDataId);
            // Opens the detail screen on the MainWeapon type for this deck's character.
            var initialData = new Common.DeckDetailController.InitialData(deckDataId, targetDeckModel.characterModel.CharacterDataId, 0, 0, -1, DeckDetailModel.Type.MainWeapon);
            OnTransitionSceneStart<Common.DeckDetailController>(AppDefine.SceneType.DeckDetail.ToString(), initialData);
        }

        public void OnSet(int deckDataId)
        {
            OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData(
                "要設定為主要裝備組嗎？\n※將套用在競技場和資訊頁面。",
                () =>
                {
                    // Runs only after the user confirms. On success, the OK popup's callback
                    // reloads the current scene by name so the list is fetched again. Any API
                    // failure goes to the shared error popup.
                    DeckApi.UpdateIsGvgDeck(deckDataId, res =>
                    {
                        OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(
                            res.message,
                            () =>
                            {
                                OnTransitionSceneStart (this.gameObject.scene.name);
                            })
                        );
                    },
                     OnShowErrorPopup);
                })
            );
        }

        public void OnDelete(int deckDataId)
        {
            // Looked up before the confirmation so that the deck's name can appear in the
            // question.
            var targetDeckModel = deckModelList.FirstOrDefault(model => model.DeckDataId == deckDataId);
            OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData(
                "要刪除" + targetDeckModel.DeckName + "嗎？",
                () =>
                {
                    DeckApi.DeleteDeck(deckDataId, res =>
                    {
                        OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(
                            res.message,
                            () =>
                            {
                                // Loads DeckTop by scene type, whereas OnSet reloads the current
                                // scene by its name.
                                OnTransitionSceneStart(AppDefine.SceneType.DeckTop.ToString());
                            })
                        );
                    },
                    OnShowErrorPopup);
                })
            );
        }
    }
}
