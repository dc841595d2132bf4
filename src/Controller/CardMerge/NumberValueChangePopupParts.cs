/*
 * Lets the player choose which number a card list shows, and stores the choice in a
 * CardListExtensionModel fetched from CardListExtensionModelRepository. Show accepts only an
 * InitData. It looks up the model for that page type and object type, hides the buttons that do
 * not apply to the object type, and selects the stored view type before opening the popup.
 * Selecting a button writes the model and lights that button alone in numberValueButtonList;
 * unselecting falls back to Level. Every entry of numberValueButtonList needs a
 * CardSaleCardViewType component.
 */
using System;
using Alice.View.CardSale;
using Alice.Model.Card;
using Alice.View.Common;
using Aries.Common;
using Alice.Model.Collection;
using UnityEngine;

namespace Alice.Controller.CardMerge
{
    public class NumberValueChangePopupParts : PopupView
    {
        [SerializeField]
        private GameObject[] numberValueButtonList;

        [SerializeField]
        GameObject[] weaponHideButtonList;

        [SerializeField]
        GameObject[] protectorHideButtonList;

        [SerializeField]
        GameObject[] nightmareHideButtonList;

        [SerializeField]
        GameObject[] etcHideButtonList;

        CardListExtensionModel cardListExtensionModel;

        CollectionObjectType objectType;

        public class InitData
        {
            public CardPageType cardPageType;

            public CollectionObjectType objectType;

            public InitData(CardPageType cardPageType,CollectionObjectType objectType)
            {
                this.cardPageType = cardPageType;
                this.objectType = objectType;
            }
        }

        public InitData initData { get; set; }

        public CardListExtensionModel GetCardListExtensionModel()
        {
            return cardListExtensionModel;
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data, or data of any other type, returns without calling base.Show, so the
            // popup stays closed and the earlier model and object type are kept.
            if(data == null)
            {
                return;
            }
            if(data is InitData)
            {
                initData = data as InitData;
                objectType = initData.objectType;
                // Later writes to cardNumberViewType go into the model returned by this lookup.
                cardListExtensionModel = AriesSingleton<CardListExtensionModelRepository>.Instance.GetByCardListExtension(initData.cardPageType,initData.objectType);
                // Must run after objectType and cardListExtensionModel are set, because Initialize
                // reads both.
                Initialize();

                base.Show<T>(container,data,action);
            }
        }

        void Initialize()
        {
            SetDisplayMode();
            // Materials ignore the stored view type and always start on Level.
            if(objectType == CollectionObjectType.Material)
            {
                OnSetNumberValueTypeButton(CardNumberViewType.Level);
            }
            else {
                OnSetNumberValueTypeButton(cardListExtensionModel.cardNumberViewType);
            }
        }

        void SetDisplayMode()
        {
            GameObject[] hideButtonList = null;
            if(objectType == CollectionObjectType.Weapon)
            {
                hideButtonList = weaponHideButtonList;
            }
            else if(objectType == CollectionObjectType.Protector)
            {
                hideButtonList = protectorHideButtonList;
            }
            else if(objectType == CollectionObjectType.NightMare)
            {
                hideButtonList = nightmareHideButtonList;
            }
            else if(objectType == CollectionObjectType.Material)
            {
                hideButtonList = etcHideButtonList;
            }
            else {
                // Any object type not listed above reuses the weapon hide list.
                hideButtonList = weaponHideButtonList;
            }

            // Buttons are only deactivated here; nothing in this class sets them active again.
            foreach(GameObject hideButton in hideButtonList)
            {
                hideButton.SetActive(false);
            }
        }

        public void OnSetNumberValueTypeButton(CardNumberViewType cardNumberViewType)
        {
            cardListExtensionModel.cardNumberViewType = cardNumberViewType;

            foreach (GameObject numberValueButton in numberValueButtonList)
            {
                // Works like a radio group: the button whose type matches is turned on and every
                // other button off. If no button matches, all end up off.
                if(numberValueButton.GetComponent<CardSaleCardViewType>().GetCardNumberViewType() == cardNumberViewType)
                {
                    numberValueButton.GetComponent<CardSaleCardViewType>().SetOn();
                }
                else
                {
                    numberValueButton.GetComponent<CardSaleCardViewType>().SetOff();
                }
            }
        }

        public void OnUnSetNumberValueTypeButton(CardNumberViewType cardNumberViewType)
        {
            // Materials cannot leave the Level view, so unselecting does nothing for them.
            if(objectType == CollectionObjectType.Material)
            {
                return;
            }
            // Unselecting a non-Level type stores Level and turns only that type's button off; the
            // Level button's on/off state is not changed here.
            cardListExtensionModel.cardNumberViewType = CardNumberViewType.Level;
            foreach (GameObject numberValueButton in numberValueButtonList)
            {
                if(numberValueButton.GetComponent<CardSaleCardViewType>().GetCardNumberViewType() == cardNumberViewType)
                {
                    numberValueButton.GetComponent<CardSaleCardViewType>().SetOff();
                    // Stops at the first match, so later buttons of the same type keep their
                    // state.
                    break;
                }
            }
        }
    }
}
