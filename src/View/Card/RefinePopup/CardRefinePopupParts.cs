/*
 * Refine popup that holds the current filter choice of each section as an integer property and
 * draws them through the section components. Show unpacks a CardRefineData, activates the sections
 * named in its kind list, restores the card type from the model and redraws every section before
 * the base popup shows. Section components write these properties when pressed, and the reset
 * buttons set all six to zero and redraw.
 */
using UnityEngine;
using Aries.Common;
using Alice.Model.Card;

namespace Alice.View.Card.RefinePopup
{
    /// <summary>
    /// 絞り込みポップアップパーツ
    /// </summary>
    public class CardRefinePopupParts : Common.PopupView
    {
        /// <summary>
        /// 属性
        /// </summary>
        [SerializeField]
        private GameObject attributeParts;

        /// <summary>
        /// お気に入りの役割
        /// </summary>
        [SerializeField]
        private GameObject favoriteRoleParts;

        /// <summary>
        /// カードレアリティ
        /// </summary>
        [SerializeField]
        private GameObject cardRarityParts;

        /// <summary>
        /// お気に入りメンバー1~3
        /// </summary>
        [SerializeField]
        private GameObject favoriteMemberParts;

        /// <summary>
        /// メンバー名
        /// </summary>
        [SerializeField]
        private GameObject memberNameParts;

        /// <summary>
        /// 素材カード絞込
        /// </summary>
        [SerializeField]  
        private GameObject materialParts;

        /// <summary>
        /// 絞り込みModel
        /// </summary>
        private CardListExtensionModel cardListExtensionModel;

        /// <summary>
        /// 表示する絞り込みの種類
        /// </summary>
        private CardRefineType[] refineType;

        /// <summary>
        /// 属性
        /// </summary>
        public int AttributeType { get; set; }

        /// <summary>
        /// おきにいりの役割
        /// </summary>
        public int FavoriteRoleType { get; set; }

        /// <summary>
        /// カードレアリティ
        /// </summary> 
        public int CardRarityType { get; set; }

        /// <summary>
        /// おきにいりメンバー
        /// </summary>
        public int FavoriteMemberType { get; set; }

        /// <summary>
        /// あ行
        /// </summary>
        public int ConsonantType { get; set; }


        /// <summary>
        /// "カード素材絞り込み"ボタン
        /// </summary>
        public int CardType { get; set; }


        /// <summary>
        /// 表示処理 CardRefineData に絞込Modelと種類を渡す
        /// </summary>
        public override void Show<T>(Transform container, T data, System.Action action = null)
        {
            // data must be a CardRefineData; otherwise as yields null and the next line throws.
            CardRefineData cardRefineData = data as CardRefineData;
            this.cardListExtensionModel = cardRefineData.cardListExtensionModel;
            this.refineType = cardRefineData.refineType;

            // This runs before base.Show, so the sections and buttons are already set when the
            // base popup logic runs.
            this.Initialize();

            base.Show<T>(container, data, action);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // Only listed kinds are switched on. Sections not listed keep their current active
            // state, and an empty array turns nothing on. Duplicate kinds just activate the same
            // object again.
            for (int i = 0; i < this.refineType.Length; i++)
            {
                if (this.refineType[i] == CardRefineType.Attribute)
                {
                    this.attributeParts.SetActive(true);
                }
                else if (this.refineType[i] == CardRefineType.Weapon)
                {
                    // Kinds map to sections by these branches: Weapon opens the role section,
                    // Protector the rarity section, Rarity the favorite member section and Lock
                    // the member name section.
                    this.favoriteRoleParts.SetActive(true);
                }
                else if (this.refineType[i] == CardRefineType.Protector)
                {
                    this.cardRarityParts.SetActive(true);
                }
                else if (this.refineType[i] == CardRefineType.Rarity)
                {
                    this.favoriteMemberParts.SetActive(true);
                }
                else if (this.refineType[i] == CardRefineType.Lock)
                {
                    this.memberNameParts.SetActive(true);
                }
                else if (this.refineType[i] == CardRefineType.CardType)
                {
                    this.materialParts.SetActive(true);
                }
            }
            // Only the card type is read back from the model; the other five properties keep their
            // current values.
            this.CardType = this.cardListExtensionModel.refineCardType;
            this.SetButtonStatus();
        }


        /// <summary>
        /// "全部外す"押下時処理
        /// </summary>
        public void OnSetAllCancelButton()
        {
            // Both reset buttons share one behaviour.
            OnSetAllResetButton();
        }
        


        /// <summary>
        /// "全部解除"押下時処理
        /// </summary>
        public void OnSetAllResetButton()
        {
            this.AttributeType = 0;
            this.FavoriteRoleType = 0;
            this.CardRarityType = 0;
            this.FavoriteMemberType = 0;
            this.ConsonantType = 0;
            this.CardType = 0;
            // Redraws after zeroing, so every section shows its enable objects again.
            this.SetButtonStatus();

        }


        /// <summary>
        /// Each of the six objects must carry its matching section component, even when the section
        /// is inactive, because all six are redrawn regardless of which were activated.
        /// </summary>
        void SetButtonStatus()
        {
            // 全てのボタンステータスをセットする
            this.attributeParts.GetComponent<CardRefineAttributeParts>().SetButtonStatus(this.AttributeType);
            this.favoriteRoleParts.GetComponent<CardRefineRoleParts>().SetButtonStatus(this.FavoriteRoleType);
            this.cardRarityParts.GetComponent<CardRefineRarityParts>().SetButtonStatus(this.CardRarityType);
            this.favoriteMemberParts.GetComponent<CardRefineFavoriteMemberParts>().SetButtonStatus(this.FavoriteMemberType);
            this.memberNameParts.GetComponent<CardRefineConsonantParts>().SetButtonStatus(this.ConsonantType);
            this.materialParts.GetComponent<CardRefineMaterialParts>().SetButtonStatus(this.CardType);
        }
        
    }
}
