/*
 * Card skill detail popup. On Show, it reads an InitialData that describes the card and where the
 * popup was opened from, then chooses which skill sections and divider lines are visible. After
 * that it hands off to the base popup display. Visibility follows one of three layouts, keyed by a
 * card type number, which public helpers can also select.
 */
using System;
using UnityEngine;
using Alice.Model.Card;
using Alice.Model.CardMerge;
using Alice.Model.Character;
using Alice.Model.Mst;
using Alice.View.Common;
using RenvaNix;
using RenvaNix.Core.Extension;
using RenvaNix.Util;

namespace Alice.View.CardDetail
{
    public class SkillDetailPopupView : PopupView
    {
        public enum CardDetailType
        {
            Undefined = -1,
            MedalExchange,      //メダル交換
            PresentBox,         //プレゼントボックス
            Mission,            //ミッション
            CardMerge,          //合成候補カード
            
        }
        
        /// <summary>
        /// Bundles the card, the source the popup was opened from and optional pre-merge data,
        /// which defaults to null.
        /// </summary>
        public class InitialData
        {
            public CardModel cardModel;
            
            public CardDetailType type;
            
            public CardPreMergeDataModel cardPreMergeDataModel;
            
            public InitialData(CardModel cardModel, CardDetailType type, CardPreMergeDataModel cardPreMergeDataModel = null)
            {
                this.cardModel = cardModel;
                this.type = type;
                this.cardPreMergeDataModel = cardPreMergeDataModel;
            }
        }

        [Header(">> 初期化")][Header("モノガタリスキル")]
        [SerializeField] private GameObject questSkillParts;
        
        [Header("モノガタリ補助スキル")]
        [SerializeField] private GameObject questSupportSkillParts;
        
        [Header("コロシアムスキル")]
        [SerializeField] private GameObject gvgSkillParts;
        
        [Header("コロシアム補助スキル")]
        [SerializeField] private GameObject gvgSupportSkillParts;
        
        [Header("境界線")]
        [SerializeField] private GameObject punctuationLine001;
        
        [SerializeField] private GameObject punctuationLine002;
        
        private InitialData initData = null;

        private const string cardCostStr = "Cost:{0}";
        
        private const string cardLevelStr = "Lv.{0}";
        
        /// <summary>
        /// Type 2 shows only the quest support section. Type 0 shows quest, colosseum and colosseum
        /// support, with both dividers. Any other value, such as 1, shows quest and colosseum with
        /// only the first divider.
        /// </summary>
        public void SetCardTypeSkillView(int cardType)
        {
            questSkillParts.SetActive(cardType != 2);
            questSupportSkillParts.SetActive(cardType == 2);
            gvgSkillParts.SetActive(cardType != 2);
            gvgSupportSkillParts.SetActive(cardType == 0);
            punctuationLine001.SetActive(cardType != 2);
            punctuationLine002.SetActive(cardType == 0);
        }
        
        private void OnSetMedalTradeWeapon1TypeView(CardModel cardModel)
        {
            // Selects layout 0.
            SetCardTypeSkillView(0);
        }

        /// <summary>
        /// Weapon2 and Art both map to layout 1, and Protector maps to layout 2.
        /// </summary>
        public void OnSetMedalTradeWeapon2TypeView()
        {
            SetCardTypeSkillView(1);
        }

        public void OnSetMedalTradeProtectorTypeView()
        {
            SetCardTypeSkillView(2);
        }

        public void OnSetMedalTradeArtTypeView()
        {
            SetCardTypeSkillView(1);
        }


        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data shows nothing and leaves the previous initData in place.
            if (null == data)
            {
                return;
            }

            // Data must be an InitialData; any other type makes the cast return null, and reading
            // its type below then throws.
            initData = data as InitialData;

            switch (initData.type)
            {
                // Medal exchange, present box and mission sources all use layout 0.
                case CardDetailType.MedalExchange:
                case CardDetailType.PresentBox:
                case CardDetailType.Mission:
                    OnSetMedalTradeWeapon1TypeView(initData.cardModel);
                    break;
                // Card merge, like Undefined, keeps whatever layout was set before.
                case CardDetailType.CardMerge:
                    break;
            }
            DoShow(container, action);
        }
    }
}
