/*
 * Card detail popup for a gacha result. Show takes an InitialData payload and, before calling
 * DoShow, fills the title, the card image, one of two status layouts and the skill tabs. A nonzero
 * releaseCharacterMstId picks the job layout, which also gets the card sprite; zero picks the
 * normal card status.
 */
namespace Alice.View.Gacha
{
    using System;
    using Alice.Model.Card;
    using Alice.Model.Gacha;
    using Alice.View.Common;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// ガチャ結果のカード詳細ポップアップ
    /// </summary>
    public class GachaResultCardDetailPopupView : PopupView
    {
        /// <summary>
        /// 武器のカードタイプ
        /// </summary>
        private const int weaponCardType = 1;

        /// <summary>
        /// タイトル（レアリティ、名前、属性、レベル）
        /// </summary>
        [SerializeField]
        private GachaResultCardDetailTitleView gachaResultCardDetailTitleView = null;

        /// <summary>
        /// カードイメージ
        /// </summary>
        [SerializeField]
        private Image cardImage = null;

        /// <summary>
        /// ステータス
        /// </summary>
        [SerializeField]
        private GachaResultCardDetailView gachaResultCardDetailView = null;

        /// <summary>
        /// スキル説明
        /// </summary>
        [SerializeField]
        private GachaResultCardDescriptionView gachaResultCardDescriptionView = null;

        private InitialData initData;

        /// <summary>
        /// Payload for Show. Its fields are read there and the object is kept in initData.
        /// </summary>
        public class InitialData
        {
            public CardModel cardModel;
            public Sprite cardSprite;
            public int releaseCharacterMstId;
            public GachaMstContainer gachaMstContainer;

            public InitialData(CardModel cardModel, Sprite cardSprite, int releaseCharacterMstId, GachaMstContainer gachaMstContainer)
            {
                this.cardModel = cardModel;
                this.cardSprite = cardSprite;
                this.releaseCharacterMstId = releaseCharacterMstId;
                this.gachaMstContainer = gachaMstContainer;
            }
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // The as cast gives null for any other data type, and Show then returns without
            // calling DoShow, so nothing is displayed.
            this.initData = data as InitialData;
            if (this.initData == null || this.initData.cardModel == null)
            {
                return;
            }

            var cardMstModel = this.initData.cardModel.cardMstModel;
            this.gachaResultCardDetailTitleView.SetUI(cardMstModel);
            if (this.cardImage != null)
            {
                this.cardImage.sprite = this.initData.cardSprite;
            }

            // 職業解放カードは職業ステータス、それ以外はカードステータス
            if (this.initData.releaseCharacterMstId != 0)
            {
                this.gachaResultCardDetailView.SetCardDetailJobUI(cardMstModel);
                this.gachaResultCardDetailView.SetCardDetailJobImage(this.initData.cardSprite);
            }
            else
            {
                this.gachaResultCardDetailView.SetCardDetailUI(cardMstModel);
            }

            // isArt is false only for CardType 1, the weapon type: a weapon card passes false, and
            // any other type, for example 2, passes true.
            this.gachaResultCardDescriptionView.SetUI(this.initData.cardModel, cardMstModel.CardType != weaponCardType);
            // Called last, after every panel is filled. container and action are passed through
            // unchanged.
            DoShow(container, action);
        }
    }
}
