/*
 * Holder that exposes the four extension panels (weapon, armor, art and other) assigned in the
 * inspector through read-only properties, so a controller can fill each panel with SetUI without
 * reaching into serialized fields.
 */
using UnityEngine;

namespace Alice.View.Shop
{
    public class ItemShopExtensionView : MonoBehaviour
    {
        [SerializeField]
        private ItemShopExtensionPartsView weaponExtensionParts;

        [SerializeField]
        private ItemShopExtensionPartsView armorExtensionParts;

        [SerializeField]
        private ItemShopExtensionPartsView artExtensionParts;

        [SerializeField]
        private ItemShopExtensionPartsView otherExtensionParts;

        public ItemShopExtensionPartsView WeaponExtensionParts { get { return weaponExtensionParts; } }
        public ItemShopExtensionPartsView ArmorExtensionParts { get { return armorExtensionParts; } }
        public ItemShopExtensionPartsView ArtExtensionParts { get { return artExtensionParts; } }
        public ItemShopExtensionPartsView OtherExtensionParts { get { return otherExtensionParts; } }
    }
}
