/*
 * Popup that shows a card's details when opened from medal exchange, present box, mission or
 * gacha. Show stores the InitialData it receives, fills the status view, skill detail parts and
 * card view according to card type (weapon, protector or Art), then calls the base DoShow. For the
 * CardMerge source nothing is filled before showing. OnEnable uses the stored data to resume a
 * gacha animation through the supplied callback.
 */
using System;
using Alice.Model.Card;
using UnityEngine;
using Alice.View.Common;
using Alice.View.MedalTrade;
using Alice.Model.CardMerge;
using Alice.View.Card;

namespace Alice.View.CardMerge
{
	public class CardDetailPopupView : PopupView
	{
        #region CardCostText
        private const string cardCostStr = "Cost:{0}";

        #endregion
        #region CardLevelText
        private const string cardLevelStr = "Lv.{0}";

        #endregion

        /// <summary>
        /// This SerializeField applies to cardView below; the region directive and the second
        /// attribute in between do not change that.
        /// </summary>
        [SerializeField,Header(">> 初期化")]
        #region CardEquipmentDetailStatusParts
        [Header("装備ステータス")]
        private CardView cardView = null;

        /// <summary>
        /// Shown only for weapons, and hidden by the protector and Art views.
        /// </summary>
        [Header("装備コスト")]
        [SerializeField]
        private GameObject cardCostlBackgroundImage = null;

        [SerializeField]
        private MedalTradeStatusView medalTradeStatusView = null;

        [Header("スキルステータス")]
        [SerializeField]
        private MedalTradeSkillDetailParts cardSkillDetailParts = null;

        #endregion

        /// <summary>
        /// Arguments for Show: the card, the source screen, optional pre-merge data and an optional
        /// callback that OnEnable invokes for Gacha.
        /// </summary>
        public class InitialData
        {
            public CardModel cardModel;
            public CardDetailType type;
            public CardPreMergeDataModel cardPreMergeDataModel;
            public Action resumeAnimatorAction;

            public InitialData(
                CardModel cardModel,
                CardDetailType type,
                CardPreMergeDataModel cardPreMergeDataModel = null,
                Action resumeAnimatorAction = null)
            {
                this.cardModel = cardModel;
                this.type = type;
                this.cardPreMergeDataModel = cardPreMergeDataModel;
                this.resumeAnimatorAction = resumeAnimatorAction;
            }
        }

        private InitialData initData;

        /// <summary>
        /// Show fills the view only for MedalExchange, PresentBox, Mission and Gacha.
        /// </summary>
        public enum CardDetailType
        {
            /// <summary>
            /// 未指定
            /// </summary>
            Undefined = -1,

            /// <summary>
            /// メダル交換所からの呼び出し
            /// </summary>
            MedalExchange = 0,

            /// <summary>
            /// プレゼントボックスからの呼び出し
            /// </summary>
            PresentBox = 1,

            /// <summary>
            /// ミッションからの呼び出し
            /// </summary>
            Mission = 2,

            /// <summary>
            /// カード融合画面からの呼び出し
            /// </summary>
            CardMerge = 3,

            /// <summary>
            /// ガチャ(メダルガチャ)からの呼び出し
            /// </summary>
            Gacha = 4,
        }

		#region public method

        /// <summary>
        /// 武器のデータを加工する
        /// </summary>
        /// <param name="cardModel"></param>
        public void OnSetMedalTradeWeaponTypeView( CardModel cardModel )
        {
            // The status view is switched to weapon mode before values are written. Quest and
            // colosseum details come from the Quest and Front skill fields.
            medalTradeStatusView.SetWeaponStatusView();

            cardSkillDetailParts.SetQuestSkillDetailView(
                cardModel.QuestSkillName,
                cardModel.QuestSkillSp,
                cardModel.QuestSkillTypeLabel,
                cardModel.QuestSkillDescription );

            cardSkillDetailParts.SetGvgSkillDetailView(
                cardModel.FrontSkillName,
                cardModel.FrontSkillSp,
                cardModel.FrontSkillTypeLabel,
                cardModel.FrontSkillDescription  );
            
            // The support skill area is enabled only for a non-empty AutoSkillName, and its name
            // and description are written under the same test.
            cardSkillDetailParts.SetWeponSkillDetailView( !string.IsNullOrEmpty( cardModel.AutoSkillName ) );
            
            if( !string.IsNullOrEmpty( cardModel.AutoSkillName ) )
            {
                cardSkillDetailParts.SetGvgSupportSkillDetailView(
                    cardModel.AutoSkillName, 
                    cardModel.AutoSkillDescription  );
            }
            // After the mode is set, values are written, the card view is placed at the origin and
            // the cost background is shown.
            medalTradeStatusView.SetMedalTradeStatusView( cardModel );
            cardView.Initialize( cardModel, false );
            cardView.gameObject.transform.localPosition = new Vector2( 0.0f, 0.0f );

            cardCostlBackgroundImage.SetActive( true );
        }

        /// <summary>
        /// 防具のデータを加工する
        /// </summary>
        /// <param name="cardModel"></param>
        public void OnSetMedalTradeProtectorTypeView( CardModel cardModel )
        {
            // Protector mode fills only the protector (quest support) skill, then hides the cost
            // background.
            medalTradeStatusView.SetProtectorStatusView();
            cardSkillDetailParts.SetProtecterSkillDetailView();
            cardSkillDetailParts.SetQuestSupportSkillDetailView(
                    cardModel.ProtectorSkillName,
                    cardModel.ProtectorSkillDescription  );
            medalTradeStatusView.SetMedalTradeStatusView( cardModel );
            cardView.Initialize( cardModel, false );
            cardView.gameObject.transform.localPosition = new Vector2( 0.0f, 0.0f );
            cardCostlBackgroundImage.SetActive( false );
        }

        /// <summary>
        /// ナイトメアのデータを加工する
        /// </summary>
        /// <param name="cardModel"></param>
        public void OnSetMedalTradeArtTypeView( CardModel cardModel )
        {
            // Art mode fills quest and colosseum art details with SP, lead time and duration.
            medalTradeStatusView.SetArtStatusView();
            cardSkillDetailParts.SetArtSkillDetailView();
            cardSkillDetailParts.SetArtQuestSkillDetailView(
                cardModel.QuestArtName, 
                cardModel.QuestArtSp, 
                cardModel.QuestArtLeadTime,
                cardModel.QuestArtDuration,
                cardModel.QuestArtDescription );
            cardSkillDetailParts.SetArtGvgSkillDetailView(
                cardModel.GvGArtName, 
                cardModel.GvGArtSp, 
                cardModel.GvGArtLeadTime,
                cardModel.GvGArtDuration, 
                cardModel.GvGArtDescription );
            medalTradeStatusView.SetMedalTradeStatusView( cardModel );
            cardView.Initialize( cardModel, false );
            // Art cards sit 50 units lower than weapons and protectors, which use the origin.
            cardView.gameObject.transform.localPosition = new Vector2( 0.0f, -50.0f );
            cardCostlBackgroundImage.SetActive( false );
        }
        #endregion

        private void OnEnable()
        {
            // Runs each time the popup becomes active. It does nothing before Show has stored
            // data, for sources other than Gacha, or without a callback.
            if (
                this.initData != null &&
                this.initData.type == CardDetailType.Gacha &&
                this.initData.resumeAnimatorAction != null)
            {
                // ガチャから呼ばれた場合はアニメーションを再開する
                this.initData.resumeAnimatorAction();
            }
        }

        #region overrideMethod

        /// <summary>
        /// 共通のShowをoverride
        /// (この中でアニメーション開始とコールバックが実行される)
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data returns before anything is stored or shown.
            if (null == data) return;

            // Replaces the data from any earlier Show, and OnEnable reads this latest value.
            this.initData = data as InitialData;
            switch (this.initData.type)
            {
                // The four sources share one path that branches on card type, so a card type other
                // than Weapon, Protector or Art fills nothing.
                case CardDetailType.MedalExchange:
                case CardDetailType.PresentBox:
                case CardDetailType.Mission:
                case CardDetailType.Gacha:
                     //武器、防具、ナイトメアによって表示を変更
                     if (this.initData.cardModel.CardType == CardType.Weapon)
                     {
                         OnSetMedalTradeWeaponTypeView(this.initData.cardModel);
                     }
                     else if (this.initData.cardModel.CardType == CardType.Protector)
                     {
                         OnSetMedalTradeProtectorTypeView(this.initData.cardModel);
                     }
                     else if (this.initData.cardModel.CardType == CardType.Art)
                     {
                         OnSetMedalTradeArtTypeView(this.initData.cardModel);
                     }
                     break;
                // CardMerge, and any source not listed here, shows the popup without filling it.
                case CardDetailType.CardMerge:
                    break;
            }
            // Runs for every non-null data argument, filled or not, and forwards the caller's
            // callback.
            base.DoShow(container, action);
        }

        #endregion
    }
}
