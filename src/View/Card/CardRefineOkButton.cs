/*
 * Confirms the card filter. On execute it takes the filter model from the popup and overwrites its
 * filter fields with the selections held by the attribute, weapon, protector, rarity, lock and
 * material section components. It then saves the model to the shared repository singleton and
 * hands it to the refine event handler. All seven serialized references must be assigned in the
 * inspector, since Execute dereferences each of them.
 */
using UnityEngine;
using Alice.View.Common;
using Alice.EventHandler.Card;
using Alice.Model.Card;
using Aries.Common;
using Alice.View.Card.RefinePopup;

namespace Alice.View.Card
{
    /// <summary>
    /// 絞り込み決定ボタン
    /// </summary>
    public class CardRefineOkButton : BaseButton<ICardRefineEventHandler>
    {
        /// <summary>
        /// 絞り込み親
        /// </summary>
        [SerializeField]
        CardRefinePopupParts cardRefinePopupParts;

        /// <summary>
        /// 属性
        /// </summary>
        [SerializeField]
        AttributeParts attributeParts;

        /// <summary>
        /// 得意な武器
        /// </summary>
        [SerializeField]
        FavoriteWeponTypeParts weaponParts;

        /// <summary>
        /// 得意なプロテクター
        /// </summary>
        [SerializeField]
        FavoriteProtectorTypeParts protectorParts;

        /// <summary>
        /// レアリティ
        /// </summary>
        [SerializeField]
        RarityParts rarityParts;

        /// <summary>
        /// ロック
        /// </summary>
        [SerializeField]
        LockParts lockParts;

        /// <summary>
        /// 素材カードボトム制御
        /// </summary>
        [SerializeField]
        MaterialCardButtonParts materialParts;

				
		/// <summary>
		/// Runs with the refine event handler. The model fetched from the popup is the same
		/// reference that is stored and then passed on, so it carries every selection copied below.
		/// </summary>
		public override void Execute (ICardRefineEventHandler controller)
		{
			CardListExtensionModel cardListExtensionModel = cardRefinePopupParts.GetCardListExtensionModel();

			// 押下された情報をセットする
			cardListExtensionModel.isAttributeTypeDic = this.attributeParts.isAttributeTypeDic;
			cardListExtensionModel.isWeaponTypeDic = this.weaponParts.isWeaponTypeDic;
			cardListExtensionModel.isProtectorTypeDic = this.protectorParts.isProtectorTypeDic;
			cardListExtensionModel.isRarityTypeDic = this.rarityParts.isRarityTypeDic;
			cardListExtensionModel.isLockTypeDic = this.lockParts.isLockTypeDic;
			// Unlike the five lines above, this copies a single card type value rather than a
			// selection dictionary.
			cardListExtensionModel.refineCardType = this.materialParts.CardType;

			// RepositoryのModel更新
			AriesSingleton<CardListExtensionModelRepository>.Instance.SetCardListExtensionModel(cardListExtensionModel);

			// This runs after the repository update, so anything the handler reads back from the
			// repository already holds these filters.
			controller.OnRefineOkButtonClicked(cardListExtensionModel);
		}
    }
    
}
