/*
 * Serves app-shipped sprites set in the Inspector through the serialized fields. Enum-based
 * getters cast the enum to int and go through get, which returns null instead of throwing for an
 * unset array or an index outside it; the single-sprite getters return their field as is.
 */
using UnityEngine;
using RenvaNix.Core.Common;
using Alice.Model.Card;
using Alice.Model.Skill;

namespace Alice.AssetBundle.Common {
    /// <summary>
    /// Hands out the small images that ship with the app (not in asset bundles): rarity,
    /// attribute, weapon type and skill icons, currency icons. The arrays are indexed by the enum
    /// value; an index with no image gives null.
    /// </summary>
    public class LocalImageAssetProvider : SingletonMonoBehaviour<LocalImageAssetProvider> {
        /// <summary>
        /// Element n must hold the image for the enum value n, so reordering or renumbering the
        /// enum shifts which sprite each value gets; the same holds for the arrays below.
        /// </summary>
        [SerializeField]
        private Sprite[] rarityImages;

        [SerializeField]
        private Sprite[] attributeImages;

        [SerializeField]
        private Sprite[] cardDetailTypeImages;

        [SerializeField]
        private Sprite[] cardDetailTypeSmallImages;

        [SerializeField]
        private Sprite[] skillImages;

        [SerializeField]
        private Sprite protectorSkillImage;

        [SerializeField]
        private Sprite crystalImage;

        [SerializeField]
        private Sprite goldImage;

        [SerializeField]
        private Sprite emptyImage;

        [SerializeField]
        private Sprite gachaRateUpImage;

        public Sprite GetRarityImage(CardRarity rarity) {
            return get(rarityImages, (int)rarity);
        }

        public Sprite GetAttributeImage(CardAttribute attribute) {
            return get(attributeImages, (int)attribute);
        }

        public Sprite GetCardDetailTypeImage(CardDetailType cardDetailType) {
            return get(cardDetailTypeImages, (int)cardDetailType);
        }

        public Sprite GetCardDetailTypeSmallImage(CardDetailType cardDetailType) {
            return get(cardDetailTypeSmallImages, (int)cardDetailType);
        }

        public Sprite GetSkillImage(SkillCategory skillCategory) {
            return get(skillImages, (int)skillCategory);
        }

        public Sprite GetProtectorSkillImage() {
            return protectorSkillImage;
        }

        public Sprite GetCrystalImage() {
            return crystalImage;
        }

        public Sprite GetGoldImage() {
            return goldImage;
        }

        public Sprite GetEmptyImage() {
            return emptyImage;
        }

        public Sprite GetGachaRateUpImage() {
            return gachaRateUpImage;
        }

        /// <summary>
        /// With three images, index 2 gives images[2] and index 3 or -1 gives null; an array slot
        /// left empty in the Inspector comes back as is.
        /// </summary>
        private static Sprite get(Sprite[] images, int index) {
            if (images == null || index < 0 || images.Length <= index) {
                return null;
            }
            return images[index];
        }
    }
}
