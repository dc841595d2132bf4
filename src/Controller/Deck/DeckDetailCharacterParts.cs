/*
 * Fills the character section of the deck detail screen from one CharacterModel: the favourite
 * weapon icon, the name, the level and max level, and which of two weapon icon lists is visible.
 * Initialize is the only public entry point and calls one private setter per field, each writing
 * to its own serialized UI reference. The name and level setters check their input first. On null
 * or negative input they log an error and return, so that label keeps whatever text it showed
 * before.
 */
using Alice.AssetBundle.Common;
using Alice.Model.Card;
using Alice.Model.Character;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.Controller.Deck
{
    /// <summary>
    /// デッキ編成詳細画面のキャラクター部分.
    /// </summary>
    public class DeckDetailCharacterParts : MonoBehaviour
    {
        [SerializeField]
        private Image characterFavoriteWeponTypeIconImage;

        [SerializeField]
        private Text characterLevelValueText;

        [SerializeField]
        private Text characterMaxLevelValueText;

        [SerializeField]
        private Text characterNameValueText;

        [SerializeField]
        private GameObject characterFrontAvailableWeaponIconList;

        [SerializeField]
        private GameObject characterBackAvailableWeaponIconList;

        /// <summary>
        /// 初期化.
        /// </summary>
        /// <param name="characterModel">キャラクターデータ.</param>
        public void Initialize(CharacterModel characterModel)
        {
            // 得意武器アイコンを表示
            SetCharacterFavoriteWeponTypeIconImage(characterModel.FavoriteWeapon);

            // キャラクター名を表示
            SetCharacterNameText(characterModel.Name);

            // キャラクターレベルを表示
            SetCharacterLevelText(characterModel.Level);

            // キャラクターMAXレベルを表示
            SetCharacterMaxLevelText(characterModel.MaxLevel);

            // 前衛後衛に応じた装備可能武器アイコンを表示
            SetAvailableWeaponIcon(characterModel.IsFrontRole);
        }

        private void SetCharacterImage()
        {
        }

        /// <summary>
        /// キャラクターの得意とする武器の種類に応じた画像を設定する.
        /// </summary>
        /// <param name="favoriteWepon">キャラクターの得意とする武器の種類.</param>
        private void SetCharacterFavoriteWeponTypeIconImage(int favoriteWepon)
        {
            // The int is cast straight to CardDetailType, so the character's favourite weapon
            // value must use the same numbering as that enum; the sprite comes from the
            // LocalImageAssetProvider singleton instance.
            characterFavoriteWeponTypeIconImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.
                GetCardDetailTypeSmallImage((CardDetailType)favoriteWepon);
        }

        /// <summary>
        /// キャラクター名を設定して表示させる.
        /// </summary>
        /// <param name="characterName">キャラクター名.</param>
        private void SetCharacterNameText(string characterName)
        {
            // Only null is rejected; an empty string passes this check and blanks the label.
            if (characterName == null)
            {
                Debug.LogError("キャラクター名が空です");
                return;
            }
            characterNameValueText.text = characterName;
        }

        /// <summary>
        /// キャラクターレベルを設定して表示させる.
        /// </summary>
        /// <param name="characterLevel">キャラクターレベルの値.</param>
        private void SetCharacterLevelText(int characterLevel)
        {
            // Zero passes and is shown as "0"; for a negative value the label keeps its previous
            // text.
            if (characterLevel < 0)
            {
                Debug.LogError("キャラクターレベルの値が不正です");
                return;
            }
            characterLevelValueText.text = characterLevel.ToString();
        }

        /// <summary>
        /// キャラクターMAXレベルを設定して表示させる.
        /// </summary>
        /// <param name="characterMaxLevel">キャラクターMAXレベルの値.</param>
        private void SetCharacterMaxLevelText(int characterMaxLevel)
        {
            // Same rule as the level: 0 is shown, and a negative value leaves the old text in
            // place.
            if (characterMaxLevel < 0)
            {
                Debug.LogError("キャラクターMaxレベルの値が不正です");
                return;
            }
            characterMaxLevelValueText.text = characterMaxLevel.ToString();
        }

        /// <summary>
        /// キャラクターの前衛、後衛に応じて装備可能武器のアイコンを表示
        /// </summary>
        /// <param name="isFrontRole">前衛なのかどうか.</param>
        private void SetAvailableWeaponIcon(bool isFrontRole)
        {
            // The two lists get opposite flags, so exactly one is visible: true shows the front
            // list, false shows the back list.
            characterFrontAvailableWeaponIconList.SetActive(isFrontRole);
            characterBackAvailableWeaponIconList.SetActive(!isFrontRole);
        }
    }
}
