/*
 * Sets up a card filter popup by choosing which filter sections to show for a card object type and
 * page type. Show accepts only InitData and looks up the matching CardListExtensionModel from the
 * repository singleton. From the object type and page type it sets the public flags, then fills
 * every section's buttons from the model. It then sets each section's visibility from the flags
 * and only at the end calls the base popup's Show. The reset methods clear the selections through
 * each section's own component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
    public class CardRefinePopupParts : Common.PopupView
    {
        /// <summary>
        /// These public flags are rewritten on each Show with InitData, but only for Weapon,
        /// Protector, NightMare and Material object types; any other object type keeps whatever
        /// values the flags already had.
        /// </summary>
        public bool isAttributePartsEnabled = false;
        [Header("属性")]
        [SerializeField]
        GameObject attributeParts;
        public bool isWeaponPartsEnabled = false;
        [Header("武器種")]
        [SerializeField]
        GameObject weponTypeParts;
        public bool isProtectorPartsEnabled = false;
        [Header("防具種")]
        [SerializeField]
        GameObject protectorTypeParts;
        public bool isRarityPartsEnabled = false;
        [Header("レアリティ")]
        [SerializeField]
        GameObject rarityParts;
        public bool isLockPartsEnabled = false;
        [Header("ロック")]
        [SerializeField]
        GameObject lockParts;
        public bool isMaterialPartsEnabled = false;
        [Header("素材のみ")]
        [SerializeField]
        GameObject materialCardButtonParts;
        public bool showAllRarityEnabled = false;
        [Header("レアリティB")]
        [SerializeField]
        GameObject rarityBButtonParts;
        [Header("レアリティC")]
        [SerializeField]
        GameObject rarityCButtonParts;

        /// <summary>
        /// Assigned only in Show, so GetCardListExtensionModel returns null until Show has received
        /// InitData.
        /// </summary>
        Model.Card.CardListExtensionModel cardListExtensionModel;
        Model.Card.CardPageType cardPageType;
        Model.Collection.CollectionObjectType objectType;
        public InitData initData { get; set; }

        public Model.Card.CardListExtensionModel GetCardListExtensionModel()
        {
            return cardListExtensionModel;
        }

        /// <summary>
        /// Must be passed as Show's data argument; data of any other type makes Show return without
        /// showing the popup.
        /// </summary>
        public class InitData
        {
            public Model.Card.CardPageType cardPageType;
            public Model.Collection.CollectionObjectType objectType;

            public InitData(Model.Card.CardPageType cardPageType, Model.Collection.CollectionObjectType objectType)
            {
                this.cardPageType = cardPageType;
                this.objectType = objectType;
            }
        }

        /// <summary>
        /// Null or non-InitData data returns early, so base.Show is never reached and nothing is
        /// configured.
        /// </summary>
        public override void Show<T>(Transform container, T data, System.Action action = null)
        {
            if (data == null)
                return;
            if (data is CardRefinePopupParts.InitData)
            {
                this.initData = data as CardRefinePopupParts.InitData;
                objectType = this.initData.objectType;
                cardPageType = this.initData.cardPageType;

                // Fetched before the flags are decided because SetCardRefinePopupButtonView needs
                // it further down; it comes from both values of initData.
                cardListExtensionModel = Aries.Common.AriesSingleton<Model.Card.CardListExtensionModelRepository>.Instance.GetByCardListExtension(initData.cardPageType, initData.objectType);
                if (objectType == Model.Collection.CollectionObjectType.Weapon)
                {
                    // Weapon shows attribute, weapon type and rarity; lock appears on every page
                    // except Collection and MergeMaterial, and MergeMaterial instead adds the
                    // material button and all rarities.
                    isAttributePartsEnabled = true;
                    isWeaponPartsEnabled = true;
                    isProtectorPartsEnabled = false;
                    isRarityPartsEnabled = true;
                    isLockPartsEnabled = false;
                    isMaterialPartsEnabled = false;
                    showAllRarityEnabled = false;

                    if (cardPageType != Model.Card.CardPageType.Collection && cardPageType != Model.Card.CardPageType.MergeMaterial)
                    {
                        isLockPartsEnabled = true;
                    }
                    if (cardPageType == Model.Card.CardPageType.MergeMaterial)
                    {
                        isMaterialPartsEnabled = true;
                        showAllRarityEnabled = true;
                    }
                }
                else if (objectType == Model.Collection.CollectionObjectType.Protector)
                {
                    // For Protector, lock is first turned on for every page but Collection and
                    // then turned off again for MergeMaterial, which gives the same lock result as
                    // the Weapon and NightMare condition.
                    isAttributePartsEnabled = false;
                    isWeaponPartsEnabled = false;
                    isProtectorPartsEnabled = true;
                    isRarityPartsEnabled = true;
                    isLockPartsEnabled = false;
                    isMaterialPartsEnabled = false;
                    showAllRarityEnabled = false;

                    if (cardPageType != Model.Card.CardPageType.Collection)
                    {
                        isLockPartsEnabled = true;
                    }
                    if (cardPageType == Model.Card.CardPageType.MergeMaterial)
                    {
                        isMaterialPartsEnabled = true;
                        isLockPartsEnabled = false;
                        showAllRarityEnabled = true;
                    }
                }
                else if (objectType == Model.Collection.CollectionObjectType.NightMare)
                {
                    // NightMare shows only rarity plus the same lock and MergeMaterial rules as
                    // Weapon.
                    isAttributePartsEnabled = false;
                    isWeaponPartsEnabled = false;
                    isProtectorPartsEnabled = false;
                    isRarityPartsEnabled = true;
                    isLockPartsEnabled = false;
                    isMaterialPartsEnabled = false;
                    showAllRarityEnabled = false;

                    if (cardPageType != Model.Card.CardPageType.Collection && cardPageType != Model.Card.CardPageType.MergeMaterial)
                    {
                        isLockPartsEnabled = true;
                    }
                    if (cardPageType == Model.Card.CardPageType.MergeMaterial)
                    {
                        isMaterialPartsEnabled = true;
                        showAllRarityEnabled = true;
                    }
                }
                else if (objectType == Model.Collection.CollectionObjectType.Material)
                {
                    // Material shows rarity, lock and all rarities on every page type and never
                    // shows the material button.
                    isAttributePartsEnabled = false;
                    isWeaponPartsEnabled = false;
                    isProtectorPartsEnabled = false;
                    isRarityPartsEnabled = true;
                    isLockPartsEnabled = true;
                    isMaterialPartsEnabled = false;
                    showAllRarityEnabled = true;
                }
                // Buttons are filled for all six sections, hidden ones included, before visibility
                // is applied.
                SetCardRefinePopupButtonView(cardListExtensionModel);
                SetCardRefinePopupView(isAttributePartsEnabled, isWeaponPartsEnabled, isProtectorPartsEnabled, isRarityPartsEnabled, isLockPartsEnabled, isMaterialPartsEnabled, showAllRarityEnabled);
                base.Show(container, data, action);
            }
        }

        /// <summary>
        /// Cancel has no separate behaviour; it clears the same selections as reset.
        /// </summary>
        public void OnSetAllCancelButton()
        {
            //解除
            OnSetAllResetButton();
        }

        /// <summary>
        /// Clears all six sections whether or not they are visible.
        /// </summary>
        public void OnSetAllResetButton()
        {
            attributeParts.GetComponent<AttributeParts>().OnSetAllResetButton();
            weponTypeParts.GetComponent<FavoriteWeponTypeParts>().OnSetAllResetButton();
            protectorTypeParts.GetComponent<FavoriteProtectorTypeParts>().OnSetAllResetButton();
            rarityParts.GetComponent<RarityParts>().OnSetAllResetButton();
            lockParts.GetComponent<LockParts>().OnSetAllResetButton();
            materialCardButtonParts.GetComponent<MaterialCardButtonParts>().OnSetAllResetButton();
        }

        public void SetCardRefinePopupView(bool isAttributePartsEnabled, bool isWeaponPartsEnabled, bool isProtectorPartsEnabled, bool isRarityPartsEnabled, bool isLockPartsEnabled, bool isMaterialPartsEnabled,bool showAllRarityEnabled)
        {
            // The sections are toggled from the parameters only, so a caller can set visibility
            // without changing the public flags.
            attributeParts.SetActive(isAttributePartsEnabled);
            weponTypeParts.SetActive(isWeaponPartsEnabled);
            protectorTypeParts.SetActive(isProtectorPartsEnabled );
            rarityParts.SetActive(isRarityPartsEnabled);
            lockParts.SetActive(isLockPartsEnabled);
            materialCardButtonParts.SetActive(isMaterialPartsEnabled);

            // B is forced on while the protector section is visible and C while the material
            // button is; otherwise both follow showAllRarityEnabled. For example, Protector on the
            // Collection page gives B shown and C hidden, while Weapon on MergeMaterial shows
            // both.
            rarityBButtonParts.SetActive(isProtectorPartsEnabled ? true : showAllRarityEnabled);
            rarityCButtonParts.SetActive(isMaterialPartsEnabled ? true : showAllRarityEnabled);

        }

        private void SetCardRefinePopupButtonView(Alice.Model.Card.CardListExtensionModel cardListExtensionModel)
        {
            // GetComponent runs on each serialized object, so every section object must carry its
            // matching component or the call that follows fails.
            AttributeParts attParts = attributeParts.GetComponent<AttributeParts>();
            attParts.SetButtonList(cardListExtensionModel);

            FavoriteWeponTypeParts weponParts = weponTypeParts.GetComponent<FavoriteWeponTypeParts>();
            weponParts.SetButtonList(cardListExtensionModel);

            FavoriteProtectorTypeParts protectorParts = protectorTypeParts.GetComponent<FavoriteProtectorTypeParts>();
            protectorParts.SetButtonList(cardListExtensionModel);

            RarityParts rarityPart = rarityParts.GetComponent<RarityParts>();
            rarityPart.SetButtonList(cardListExtensionModel);

            LockParts lockPart = lockParts.GetComponent<LockParts>();
            lockPart.SetButtonList(cardListExtensionModel);

            MaterialCardButtonParts materialPart = materialCardButtonParts.GetComponent<MaterialCardButtonParts>();
            // The material button takes only the model's refineCardType, while the other five
            // sections receive the whole model.
            materialPart.SetMaterialCardButton(cardListExtensionModel.refineCardType);
        }

        /// <summary>
        /// Keeps the two kinds of filter apart: choosing material-only clears the five other
        /// sections and leaves the material button, and leaving it clears only the material button.
        /// </summary>
        public void SetIsOnlyMaterial(bool isOnlyMaterial)
        {
            if (isOnlyMaterial == true)
            {
                attributeParts.GetComponent<AttributeParts>().OnSetAllResetButton();
                weponTypeParts.GetComponent<FavoriteWeponTypeParts>().OnSetAllResetButton();
                protectorTypeParts.GetComponent<FavoriteProtectorTypeParts>().OnSetAllResetButton();
                rarityParts.GetComponent<RarityParts>().OnSetAllResetButton();
                lockParts.GetComponent<LockParts>().OnSetAllResetButton();
            }
            else
            {
                materialCardButtonParts.GetComponent<MaterialCardButtonParts>().OnSetAllResetButton();
            }
        }
    }
}
