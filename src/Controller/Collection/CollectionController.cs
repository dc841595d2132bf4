/*
 * Shows the collection screen with weapon, protector, nightmare and character tabs and opens
 * detail scenes from it. Start covers the screen with the transition mask and waits for the
 * collection list and the character list to load in parallel. It then hands the collection list to
 * the parts view with the current tab, waits for the end of the frame and starts the
 * transition-in. The selected tab lives in objectType, starting at Weapon, and tab buttons and
 * refine results redraw the parts view with it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Controller.Card;
using Alice.Controller.Character;
using Alice.Controller.Common;
using Alice.EventHandler.Card;
using Alice.EventHandler.Character;
using Alice.EventHandler.Collection;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Collection;
using Alice.Model.Mst;
using Alice.View.Card;
using Alice.View.Character;
using Alice.View.Collection;
using Alice.View.Common;
using Alice.View.Deck;
using UnityEngine;
using RenvaNix.Core.Common;
using SceneType = Alice.Config.AppDefine.SceneType;

namespace Alice.Controller.Collection
{
    public class CollectionController : BaseController,
        ICollectionEventHandler,
        ICardRefineEventHandler,
        ICardViewClickEventHandler,
        ICardViewPressEventHandler,
        ICharacterPartsClickEventHandler,
		ICharacterPartsPressEventHandler,
        ICharacterRefineEventHandler
    {
        /// <summary>
        /// Returns false; Start calls StartTransitionInAnimation itself once the view has been
        /// filled.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get { return false; }
        }
		private CollectionObjectType objectType = CollectionObjectType.Weapon;

        //武器・防具・ナイトメアの都合のいいリスト
        List<CollectionDataModel> collectionDataModelList;

        /// <summary>
        /// コレクションの画面
        /// </summary>
        [SerializeField]

        private CollectionParts collectionParts;

        private IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            bool isFinished = false;
            StartCoroutine(SetCollectionView(() => { isFinished = true; }));
            yield return new WaitUntil(() => isFinished);

            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }
        private IEnumerator SetCollectionView(System.Action callback)
        {
            //リロード
            bool isFinishedCollection = false;
            // Both loads run at once. Only the collection result is kept; the character list
            // request is awaited just for its completion.
            StartCoroutine(Aries.Common.AriesSingleton<CollectionDataModelRepository>.Instance.GetAll(res =>
            {

                collectionDataModelList = res;
                // The card list extension is applied inside the callback with the objectType of
                // that moment, which is Weapon on first entry.
                SetCardListExtensionModel();
                isFinishedCollection = true;
            }));

            bool isFinishedCharacter = false;
            StartCoroutine(Aries.Common.AriesSingleton<CharacterModelRepository>.Instance.GetCharacterModelList(res =>
            {

                isFinishedCharacter = true;
            }));

            yield return new WaitUntil(() => isFinishedCollection && isFinishedCharacter);
			// SetData receives the full list once, and SetUI then picks which tab to show.
			collectionParts.SetData(collectionDataModelList);
			collectionParts.SetUI(objectType);

            callback();
        }
		public void OnWeaponButtonClicked()
		{
			SwitchView(CollectionObjectType.Weapon);
		}
		public void OnProtectorButtonClicked()
		{
			SwitchView(CollectionObjectType.Protector);
		}
		public void OnNightMareButtonClicked()
		{
			SwitchView(CollectionObjectType.NightMare);
		}
		public void OnCharacterButtonClicked()
		{
			SwitchView(CollectionObjectType.Character);
		}
		private void SwitchView(CollectionObjectType objectType)
		{
			this.objectType = objectType;
			collectionParts.SetUI(this.objectType);
		}
		public void OnRefineButtonClicked()
        {
	        // The character tab opens the deck refine popup with the collection character id;
	        // every other tab opens the card refine popup for that tab's object type.
	        if (objectType == CollectionObjectType.Character)
	        {
		        base.OnShowPopup<DeckCardRefinePopupParts.InitData>(nameof(DeckCardRefinePopupParts), new DeckCardRefinePopupParts.InitData(CharacterListExtensionMstId.CollectionCharacter));
	        }
	        else
	        {
		        base.OnShowPopup<CardRefinePopupParts.InitData>(nameof(CardRefinePopupParts), new CardRefinePopupParts.InitData(CardPageType.Collection, objectType));
	        }
        }
        /// <summary>
        /// The refine result passed in is not read; the current tab is simply redrawn.
        /// </summary>
        public void OnRefineOkButtonClicked(Alice.Model.Card.CardListExtensionModel cardListExtensionModel)
        {
            collectionParts.SetUI(objectType);
        }

        private void SetCardListExtensionModel()
        {
            collectionParts.UpdateCardListExtensionModel(Aries.Common.AriesSingleton<CardListExtensionModelRepository>.Instance.GetByCardListExtension(CardPageType.Collection, objectType));
        }

        public override void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            // A tap is handled exactly like a press.
            OnPressCard(cardMstId, cardDataId, view);
        }

        public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
        {
            if (cardMstId == 0)
            {
                return;
            }

            // Keeps the collection entries of weapon, protector or nightmare type whose ObjectId
            // matches any card master in the same unique group as cardMstId. Where is lazy, so the
            // filter runs only when CardDetail enumerates collectionDataItr, against
            // collectionDataModelList as it is then.
            var cardMstItr = Aries.Common.AriesSingleton<CardMstModelRepository>.Instance.GetSameUniqueItr(cardMstId);
            var dropItemModel = collectionDataModelList.Where(x => cardMstItr.Any(y => y.CardMstId == x.ObjectId) && (x.ObjectType == (int)CollectionObjectType.Weapon || x.ObjectType == (int)CollectionObjectType.Protector ||
                                                                                                                     x.ObjectType == (int)CollectionObjectType.NightMare));

			var initialData = new CardDetailController.InitialData { cardMstId = cardMstId, collectionDataItr = dropItemModel };
            OnAliveTransitionSceneStart<CardDetailController>(SceneType.CardDetail.ToString(), initialData, TransitionTime);
        }

        public void OnCharacterRefineOkButtonClicked()
        {
            collectionParts.SetUI(objectType);
        }

        public override void OnPressCharacter(CharacterModel characterModel)
        {
            // A null character is ignored. Otherwise CharacterDetail opens with the character's
            // data and master ids and with showStory on.
            if (characterModel == null)
            {
                return;
            }

            var initialData = new CharacterDetailController.InitialData { characterDataId = characterModel.CharacterDataId, characterMstId = characterModel.CharacterMstId, showStory = true };
            OnAliveTransitionSceneStart<CharacterDetailController>(SceneType.CharacterDetail.ToString(), initialData, TransitionTime);
        }
    }
}
