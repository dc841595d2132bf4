/*
 * Runs when a player leaves the deck editing scenes and decides whether the pending edit is saved,
 * dropped after a question, or the exit is held back. PreTransitionSequence gets the target scene
 * and the transition coroutine, and starts that coroutine only when the exit may go ahead. It
 * reads editing state from static members of DeckDetailController: the slot dictionary, the cost
 * check, the deck name, the ids and the isStartEditing flag. Past the first check, each transition
 * it starts comes after ResetEditingDeck. The deck name goes through the keyword filter before any
 * save.
 */
using System.Collections;
using System.Text.RegularExpressions;
using System.Linq;
using QuaviNex;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Common;
using Aries.Common;
using Alice.Config;
using Alice.Model.Mst;
using Alice.Model.Tutorial;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Card;
using Alice.View.Deck;
using Alice.View.Tutorial;
using Alice.Controller.Common;
using Alice.EventHandler.Deck;
using Alice.Controller.Shop;
using Alice.Net.Http.Deck;
using Alice.Controller.Deck;
using Alice.Model.Deck;


namespace Alice.Controller.Deck
{
    public class DeckEditingControllerExtension : MonoBehaviour
    {
        /// <summary>
        /// Question texts for the two exits that can drop the edit: cost over, and MainWeapon slot
        /// 0 unset.
        /// </summary>
        public const string NoAppealWeaponNotice = "未設定外觀裝備，\n將放棄編輯，確定嗎？";
        public const string CostOverNotice = "超過代價，\n將放棄編輯，確定嗎？";

        /// <summary>
        /// True for the five scenes that make up deck editing; moving between them skips every save
        /// check.
        /// </summary>
        public bool IsDeckEditingScene(string sceneName)
        {
            if (sceneName == AppDefine.SceneType.DeckDetail.ToString() ||
                sceneName == AppDefine.SceneType.CardSelection.ToString() ||
                sceneName == AppDefine.SceneType.DeckJobSelection.ToString() ||
                sceneName == AppDefine.SceneType.CardDetail.ToString() ||
                sceneName == AppDefine.SceneType.CharacterDetail.ToString()
            )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks run in a fixed order: editing scene or no slot data, then cost over, then empty
        /// name, then the keyword filter, then the editing flag and appeal weapon, and finally the
        /// save. A path that ends in a popup without starting transitionSequence keeps the player
        /// on the current scene.
        /// </summary>
        public void PreTransitionSequence(
            string sceneName,
            IEnumerator transitionSequence
        )
        {
            // This is whichever BaseController is current; the popups below are opened on it.
            var deckDetailController = BaseController.Instance;

            // Moving within the editing scenes, or having no MainWeapon slot list, skips every
            // check and runs the transition as is, without a reset.
            if (IsDeckEditingScene(sceneName) ||
                    DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon] == null)
            {
                StartCoroutine(transitionSequence);
                return;
            }
            
            // Cost is checked before the name and the editing flag, so a deck over cost asks here
            // even when isStartEditing is false.
            if (DeckDetailController.IsCostOver())
            {
                var costOverNotice = CostOverNotice;
                
                // OK drops the edit, raises the scene mask again and starts the transition. Cancel
                // only hides the mask, and the player stays.
                deckDetailController.OnShowPopup("CommonQuestionPopup", new GeneralPopupView.InitData(costOverNotice,
                                                                                                       () =>
                                                                                                       {
                                                                                                           DeckDetailController.ResetEditingDeck();
                                                                                                           
                                                                                                           SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
                                                                                                           
                                                                                                           StartCoroutine(transitionSequence);
                                                                                                       },
                                                                                                       () =>
                                                                                                       {
                                                                                                           SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                                                                                                       }),
                                                 null);
                
                // The scene mask is lowered while the question is open, so only the OK branch puts
                // it back up.
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                
                return;
            }
            
            // An empty name holds the exit until a name is set; transitionSequence is not started.
            if (string.IsNullOrEmpty(DeckDetailController.deckName))
            {
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                
                deckDetailController.OnShowPopup("CommonOKPopup", new GeneralPopupView.InitData("請設定裝備組的名稱。", null, null));
                return;
            }

            


            // Runs only after the name has passed the keyword filter.
            System.Action onSuccess = delegate
                                    {
                                        // With no edit started nothing is saved: the editing state
                                        // is reset and the transition goes ahead.
                                        if (DeckDetailController.isStartEditing == false)
                                        {
                                            DeckDetailController.ResetEditingDeck();

                                            StartCoroutine(transitionSequence);

                                            return;
                                        }
                                        
                                        // An empty MainWeapon list, or a 0 in its first slot,
                                        // counts as no appeal weapon. The zero-filled dictionary
                                        // built on a role change in DeckJobSelectController lands
                                        // here if slot 0 is never set.
                                        if (DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon].Count == 0 ||
                                            DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon][0] == 0)
                                        {
                                            var noAppealWeaponNotice = NoAppealWeaponNotice;

                                            // OK discards the edit and leaves; cancel hides the
                                            // mask and keeps the player on the scene.
                                            deckDetailController.OnShowPopup("CommonQuestionPopup",  new GeneralPopupView.InitData(noAppealWeaponNotice, 
                                                 () =>
                                                 {
                                                     DeckDetailController.ResetEditingDeck();
                                                     
                                                     StartCoroutine(transitionSequence);
                                                 }, 
                                                 () =>
                                                 {
                                                     SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                                                 }));
                                            
                                            return;
                                        }

                                        // Sends the deck id, character id, name and all six slot
                                        // lists in one request.
                                        DeckApi.UpdateDeckCardData(DeckDetailController.deckDataId,
                                                                   DeckDetailController.characterDataId,
                                                                   DeckDetailController.deckName,
                                                                   DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon],
                                                                   DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainProtector],
                                                                   DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.MainArt],
                                                                   DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.SubWeapon],
                                                                   DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.SubProtector],
                                                                   DeckDetailController.deckCardDataIdDictionary[DeckDetailModel.Type.SubArt],
                                                                   cardRes =>
                                                                   {
                                                                       // On success, the deck id from the response is
                                                                       // stored as the last edited deck before the state is
                                                                       // reset.
                                                                       AriesSingleton<DeckModelRepository>.Instance.SetLastEditDeckDataId(cardRes.deckData.deckDataId);
                                                                       
                                                                       DeckDetailController.ResetEditingDeck();

                                                                       StartCoroutine(transitionSequence);
                                                                   },
                                                                   res =>
                                                                   {
                                                                       SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
                                                                       
                                                                       // Shows the first returned entry as text. Its OK
                                                                       // still resets the edit and runs the transition, so
                                                                       // a refused save ends in leaving without saving.
                                                                       deckDetailController.OnShowPopup("CommonOKPopup", new GeneralPopupView.InitData(res.FirstOrDefault().ToString(), 
                                                                                                                                                         () =>
                                                                                                                                                         {
                                                                                                                                                             DeckDetailController.ResetEditingDeck();
                                                                                                                                                             StartCoroutine(transitionSequence);
                                                                                                                                                         }, null));
                                                                   });
                                    };
            
            // The whole save path waits on the filter result passed back through the callback.
            FilterString(DeckDetailController.deckName, onSuccess);
        }

        /// <summary>
        /// Runs the keyword filter on str and calls onSuccess only for a result other than BLACK or
        /// ERROR. A filter error therefore holds the exit just as a rejected word does.
        /// </summary>
        private void FilterString(string str, System.Action onSuccess)
        {
            Aries.GameLib.KeywordFilter.FilterText(
                str,
                result =>
                {                
                    if (result == QuaviNex.KeywordFilter.Result.BLACK ||
                        result == QuaviNex.KeywordFilter.Result.ERROR
                    )
                    {
                        // onSuccess is not called, so the transition does not start. The callback
                        // passed with the popup sends OnResetDeckName through
                        // IDeckDetailEventHandler on the current controller's GameObject.
                        BaseController.Instance.OnShowPopup("CommonOKPopup",
                                                            new GeneralPopupView.InitData("由於含有不適當的文字，無法輸入。", null, null),
                                                            () =>
                                                            {
                                                                ExecuteEvents.Execute<IDeckDetailEventHandler>(BaseController.Instance.gameObject,
                                                                                                               null,
                                                                                                               (controller, data) =>
                                                                                                               {
                                                                                                                   controller.OnResetDeckName();
                                                                                                               });
                                                            });
                    }
                    else
                    {
                        onSuccess();
                    }
                }
            );
        }
    }
}
