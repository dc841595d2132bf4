/*
 * Builds the asset names of a character's images and Spine assets from a fixed prefix plus the
 * character's resource name, and asks AliceAssetLoader.Instance to load them from the character's
 * own bundle. Each method returns the loader's enumerator without iterating it, so the caller
 * decides how it is run. Overloads take a CharacterModel, a CharacterMstModel or the raw names.
 */
using System;
using System.Collections;
using Alice.Model.Character;
using Aries.Common;
using UnityEngine;
using Alice.Manager.AssetBundle;

namespace Alice.AssetBundle.Character
{
    /// <summary>
    ///    キャラクター(ジョブ)に関するアセットロード系統の機能を提供する
    ///    Each image is in the character's own asset bundle, named by a prefix and the character's
    ///    resource name (e.g. "CharacterIcon" + "001").
    /// </summary>
    public class CharacterAssetLoader : AriesSingleton<CharacterAssetLoader>
    {
        /// <summary>
        /// These prefixes are part of the asset names inside the bundles; changing one makes every
        /// load that uses it look up a different asset.
        /// </summary>
        private const string CharacterIconImagePrefix = "CharacterIcon";
        private const string CharacterSImagePrefix = "CharacterS";
        private const string CharacterChatImagePrefix = "CharacterChat";
        private const string CharacterBalloonIconImagePrefix = "CharacterBalloonIcon";
        private const string CharacterSpineAtlasPrefix = "CharacterSpineAtlas";
        private const string CharacterSpineLPrefabPrefix = "CharacterSpineL";

        public IEnumerator LoadCharacterIconSprite(CharacterModel characterModel, Action<Sprite> callback)
        {
            return LoadCharacterIconSprite(characterModel.ResourceName, characterModel.AssetBundleName, callback);
        }

        /// <summary>
        /// For callers that have only the names; resource "001" asks for "CharacterIcon001" in
        /// assetBundleName.
        /// </summary>
        public IEnumerator LoadCharacterIconSprite(string resourceName, string assetBundleName, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                assetBundleName, CharacterIconImagePrefix + resourceName, callback);
        }

        public IEnumerator LoadCharacterSSprite(CharacterModel characterModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                characterModel.AssetBundleName, CharacterSImagePrefix + characterModel.ResourceName, callback);
        }

        /// <summary>
        /// Hands the model back with the sprite, so one callback can serve several characters.
        /// </summary>
        public IEnumerator LoadCharacterSSprite(CharacterModel characterModel, Action<CharacterModel, Sprite> callback)
        {
            // The wrapper checks callback for null before calling it, so this overload accepts a
            // null callback; the Action<Sprite> overloads pass theirs to the loader unchanged.
            return LoadCharacterSSprite(characterModel, (Sprite sprite) =>
            {
                if (callback != null)
                {
                    callback(characterModel, sprite);
                }
            });
        }

        public IEnumerator LoadCharacterChatSprite(CharacterModel characterModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                characterModel.AssetBundleName, CharacterChatImagePrefix + characterModel.ResourceName, callback);
        }

        /// <summary>
        /// Reads the names from the master model (CharacterMstModel) instead of a CharacterModel.
        /// </summary>
        public IEnumerator LoadCharacterBalloonIconSprite(CharacterMstModel characterMstModel, Action<Sprite> callback)
        {
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                characterMstModel.AssetBundleName, CharacterBalloonIconImagePrefix + characterMstModel.ResourceName, callback);
        }

        /// <summary>
        /// deletion is passed to the loader unchanged and is false unless given; the Spine L prefab
        /// load below takes it the same way.
        /// </summary>
        public IEnumerator LoadCharacterSpineAtlasTexuture(CharacterModel characterModel, Action<Texture2D> callback, bool deletion = false)
        {
            return AliceAssetLoader.Instance.LoadTexture2DFromAssetBundle(
                characterModel.AssetBundleName, CharacterSpineAtlasPrefix + characterModel.ResourceName, callback, deletion);
        }

        public IEnumerator LoadCharacterSpineLPrefab(CharacterModel characterModel, Action<GameObject> callback, bool deletion = false)
        {
            return AliceAssetLoader.Instance.LoadPrefabFromAssetBundle(
                characterModel.AssetBundleName, CharacterSpineLPrefabPrefix + characterModel.ResourceName, callback, deletion);
        }
    }
}
