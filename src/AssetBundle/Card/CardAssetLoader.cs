/*
 * Builds asset bundle paths and sprite asset names for card artwork, either from a card master
 * model or from two plain strings, and hands each pair to the AliceAssetLoader singleton. Every
 * method returns the loader's own enumerator as it is rather than iterating it, so the load
 * proceeds only as far as whoever runs that enumerator. Callbacks are wrapped, so a null callback
 * is simply not called. Small and weapon images load from the given bundle name unchanged, while
 * large and crystal images use a bundle path nested under a root folder.
 */
using System;
using System.Collections;
using Alice.Model.Card;
using Aries.Common;
using UnityEngine;
using Alice.Manager.AssetBundle;

namespace Alice.AssetBundle.Card
{
    /// <summary>
    ///    カードに関するアセットロード系統の機能を提供する
    /// </summary>
    public class CardAssetLoader : AriesSingleton<CardAssetLoader>
    {
        /// <summary>
        ///    大判背景画像の接頭辞
        ///    背景画像アセット名から画像定数名を作る時に使用する
        /// </summary>
        private const string CardLImagePrefix = "CardL";

        /// <summary>
        ///    小判背景画像の接頭辞
        ///    小判背景画像アセット名から画像定数名を作る時に使用する
        /// </summary>
        private const string CardSImagePrefix = "CardS";

        /// <summary>
        /// 武器画像の接頭辞
        /// </summary>
        private const string CardWeaponImagePrefix = "CardWeapon";

        /// <summary>
        /// マナクリスタル画像の接頭辞
        /// </summary>
        private const string CardCrystalImagePrefix = "CardCrystal";

        /// <summary>
        /// マナクリスタル画像のアセット名の最上階層
        /// </summary>
        private const string CardCrystalLRoot = "cardcrystal";

        /// <summary>
        /// 大判背景画像のアセット名の最上階層
        /// </summary>
        private const string CardLRoot = "cardl";

        /// <summary>
        ///    アセットバンドルの階層区切り
        /// </summary>
        private const string Delimiter = "/";

        /// <summary>
        /// Loads the small image with a completion-only callback and passes false with no pivot or
        /// mesh settings, so it reaches a different loader overload than the Sprite-returning
        /// LoadCardSSprite below.
        /// </summary>
        public IEnumerator LoadCardSSprite(CardMstModel cardMstModel, Action callback)
        {
            var assetBundleName = cardMstModel.AssetBundleName;
            // Example: ResourceName "1001" gives the sprite asset name "CardS1001" inside the
            // model's own bundle.
            var spriteAssetName = CardSImagePrefix + cardMstModel.ResourceName;
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                    assetBundleName, 
                    spriteAssetName,
                    () =>
                    {
                        if (!ReferenceEquals(callback, null))
                        {
                            callback();
                        }   
                    }, 
                    false);
        }

        public IEnumerator LoadCardLSprite(CardMstModel cardMstModel, Action<Sprite> callback, bool deletion = false)
        {
            // Example: AssetBundleName "base" and ResourceName "1001" give the bundle
            // "cardl/base/1001" and the asset "CardL1001", so each resource name gets its own
            // bundle path.
            var assetBundleName = CardLRoot + Delimiter + cardMstModel.AssetBundleName + Delimiter + cardMstModel.ResourceName;
            var spriteAssetName = CardLImagePrefix + cardMstModel.ResourceName;
            // The pivot 0.5, 0.5 and the Tight mesh type are fixed here; deletion is the only load
            // setting the caller can change.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                    assetBundleName, 
                    spriteAssetName,
                    (res) =>
                    {
                        if (!ReferenceEquals(callback, null))
                        {
                            callback(res);
                        }   
                    }, 
                    0.5f, 
                    0.5f, 
                    SpriteMeshType.Tight, 
                    deletion);
        }

        public IEnumerator LoadCardSSprite(CardMstModel cardMstModel, Action<Sprite> callback)
        {
            var assetBundleName = cardMstModel.AssetBundleName;
            var spriteAssetName = CardSImagePrefix + cardMstModel.ResourceName;
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                    assetBundleName, 
                    spriteAssetName,
                    (res) =>
                    {
                        if (!ReferenceEquals(callback, null))
                        {
                            callback(res);
                        }   
                    }, 
                    0.5f, 
                    0.5f, 
                    SpriteMeshType.Tight, 
                    false);
        }

        /// <summary>
        /// Takes the resource and bundle names as plain strings; the bundle name is used unchanged
        /// and only the asset name gets the CardWeapon prefix.
        /// </summary>
        public IEnumerator LoadCardWeaponSprite(string cardMstResourceName, string cardMstAssetBundleName, Action<Sprite> callback)
        {
            var assetBundleName = cardMstAssetBundleName;
            var spriteAssetName = CardWeaponImagePrefix + cardMstResourceName;
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                    assetBundleName, 
                    spriteAssetName,
                    (res) =>
                    {
                        if (!ReferenceEquals(callback, null))
                        {
                            callback(res);
                        }   
                    }, 
                    0.5f, 
                    0.5f, 
                    SpriteMeshType.Tight, 
                    false);
        }

        public IEnumerator LoadCardCrystalSprite(string cardMstResourceName, string cardMstAssetBundleName, Action<Sprite> callback)
        {
            // Example: cardMstResourceName "r" and cardMstAssetBundleName "b" give the bundle
            // "cardcrystal/r/b" and the asset "CardCrystalb"; the second argument ends the path
            // and also names the asset, whereas LoadCardLSprite puts the bundle name before the
            // resource name.
            var assetBundleName = CardCrystalLRoot + Delimiter + cardMstResourceName + Delimiter + cardMstAssetBundleName;
            var spriteAssetName = CardCrystalImagePrefix + cardMstAssetBundleName;
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                assetBundleName, 
                spriteAssetName,
                (res) =>
                {
                    if (!ReferenceEquals(callback, null))
                    {
                        callback(res);
                    }   
                }, 
                0.5f, 
                0.5f, 
                SpriteMeshType.Tight, 
                false);
        }
    }
}
