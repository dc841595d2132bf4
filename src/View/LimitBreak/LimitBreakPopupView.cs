/*
 * Popup that shows a card's limit-break preview or result. Show takes an InitData, fills the card
 * image, status and skill parts, and then opens the popup through PopupView.Show. A null log model
 * selects the before layout with the card's current maximums. A non-null one selects the after
 * layout, which pairs those maximums with the log's After values. Skill details depend on
 * CardType, and only Weapon, Protector and Art are handled.
 */
using Alice.Model.Card;
using Alice.View.Card;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.LimitBreak
{
    public class LimitBreakPopupView : PopupView
    {

        /// <summary>
        /// ステータス
        /// </summary>
        [SerializeField]
        [Header(">> 初期化")]
        [Header("ステータス")]
        private LimitBreakStatusParts limitBreakStatusParts;

        /// <summary>
        /// スキル
        /// </summary>
        [SerializeField]
        [Header("スキル")]
        private LimitBreakCardSkillDetailParts limitBreakCardSkillDetailParts;

        /// <summary>
        /// 装備画像
        /// </summary>
        [SerializeField]
        [Header("装備画像")]
        private CardView cardParts;

        public override void Show<T>(Transform container, T data, System.Action action)
        {
            // data is expected to be an InitData; any other type yields null here.
            InitData initData = data as InitData;
            Initialize(initData.baseCardModel, initData.cardPreLimitBreakLogDataModel);
            // The parts are filled before the popup opens with the caller's action.
            base.Show(container, action);
        }
        public void Initialize(CardModel baseCardModel, CardPreLimitBreakLogDataModel cardPreLimitBreakLogDataModel)
        {
            // Whether the log model is present is the only switch between the two layouts.
            if (cardPreLimitBreakLogDataModel != null)
            {
                Debug.Log("合成後");
                InitializeAfter(baseCardModel, cardPreLimitBreakLogDataModel);
            }
            else
            {
                Debug.Log("合成前");
                InitializeBefore(baseCardModel);
            }
        }

        private void InitializeBefore(CardModel baseCardModel)
        {
            this.cardParts.InitializeCardDetailPopup(baseCardModel, false);
            // Only the card's current maximum level and stats are passed, since no after values
            // exist yet.
            limitBreakStatusParts.SetLimitBreakStatusView(baseCardModel.MaxLevel, baseCardModel.MaxAttack, baseCardModel.MaxDefence, baseCardModel.MaxMagicAttack, baseCardModel.MaxMagicDefence);


            switch (baseCardModel.CardType)
            {
                case CardType.Weapon:
                    Debug.Log("武器");
                    // Weapons show three skills (quest, front, auto), each with name, max level
                    // and description, plus the auto skill's master id.
                    limitBreakCardSkillDetailParts.
                        SetWeaponSkillDetailView(baseCardModel.QuestSkillName, baseCardModel.QuestSkillMaxLevel, baseCardModel.QuestSkillDescription,
                        baseCardModel.FrontSkillName, baseCardModel.FrontSkillMaxLevel, baseCardModel.FrontSkillDescription,
                        baseCardModel.AutoSkillName, baseCardModel.AutoSkillMaxLevel, baseCardModel.AutoSkillDescription, baseCardModel.AutoSkillMstId);
                    break;
                case CardType.Protector:
                    Debug.Log("防具");
                    // Protectors first switch the status parts to their protector layout, then
                    // show their single skill.
                    limitBreakStatusParts.SetLimitBreakStatusProtecterView();
                    limitBreakCardSkillDetailParts.
                        SetProtectorSkillDetailView(baseCardModel.ProtectorSkillName,
                        baseCardModel.ProtectorSkillMaxLevel,
                        baseCardModel.ProtectorSkillDescription);
                    break;
                case CardType.Art:
                    Debug.Log("ナイトメア");
                    // No card data is passed for Art cards.
                    limitBreakCardSkillDetailParts.
                        SetArtSkillDetailView();
                    break;
            }
        }
        private void InitializeAfter(CardModel baseCardModel, CardPreLimitBreakLogDataModel cardPreLimitBreakLogDataModel)
        {
            this.cardParts.InitializeCardDetailPopup(baseCardModel, false);
            // Current maximums come first, then the log's After values in the same order: level,
            // attack, defence, magic attack, magic defence.
            limitBreakStatusParts.SetAfterLimitBreakStatusView(baseCardModel.MaxLevel, baseCardModel.MaxAttack, baseCardModel.MaxDefence, baseCardModel.MaxMagicAttack, baseCardModel.MaxMagicDefence,
                cardPreLimitBreakLogDataModel.AfterMaxLevel, cardPreLimitBreakLogDataModel.AfterMaxAttack, cardPreLimitBreakLogDataModel.AfterMaxDefence, cardPreLimitBreakLogDataModel.AfterMaxMagicAttack, cardPreLimitBreakLogDataModel.AfterMaxMagicDefence);
            switch (baseCardModel.CardType)
            {
                case CardType.Weapon:
                    // Each weapon skill gets its current max level followed by the log's after max
                    // level.
                    limitBreakCardSkillDetailParts.
                        SetAfterWeaponSkillDetailView(
                        baseCardModel.QuestSkillName, baseCardModel.QuestSkillMaxLevel, cardPreLimitBreakLogDataModel.AfterQuestSkillMaxLevel, baseCardModel.QuestSkillDescription,
                        baseCardModel.FrontSkillName, baseCardModel.FrontSkillMaxLevel, cardPreLimitBreakLogDataModel.AfterFrontSkillMaxLevel, baseCardModel.FrontSkillDescription,
                        baseCardModel.AutoSkillName, baseCardModel.AutoSkillMaxLevel, cardPreLimitBreakLogDataModel.AfterAutoSkillMaxLevel, baseCardModel.AutoSkillDescription, baseCardModel.AutoSkillMstId);
                    break;
                case CardType.Protector:
                    // Protectors get no skill update in the after layout; only the card image and
                    // stats change.
                    break;
                case CardType.Art:
                    limitBreakCardSkillDetailParts.
                        SetAfterArtSkillDetailView();
                    break;
            }
        }

        /// <summary>
        /// Carrier for Show's generic data; a null cardPreLimitBreakLogDataModel requests the
        /// before layout.
        /// </summary>
        public class InitData
        {
            public CardModel baseCardModel;
            public CardPreLimitBreakLogDataModel cardPreLimitBreakLogDataModel;
            public InitData(CardModel baseCardModel, CardPreLimitBreakLogDataModel cardPreLimitBreakLogDataModel)
            {
                this.baseCardModel = baseCardModel;
                this.cardPreLimitBreakLogDataModel = cardPreLimitBreakLogDataModel;
            }
        }
    }
}
