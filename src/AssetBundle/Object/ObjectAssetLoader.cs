/*
 * Loads gold and crystal object sprites from a single bundle, whose name comes from a config
 * resolved from DefaultContainer on first use and cached in a field. LoadLSprite and LoadSSprite
 * map a Type value to the configured resource name and pick the same names for each value. Both
 * then yield to LoadObjectSprite, which calls the shared asset loader.
 */
using System;
using System.Collections;
using UnityEngine;
using Aries.Common;
using Alice.Manager.AssetBundle;
using Alice.Config;

namespace Alice.AssetBundle.Object
{
    /// <summary>
    /// アセットバンドルから取得するオブジェクトリソースのローダークラス
    /// </summary>
    public class ObjectAssetLoader : AriesSingleton<ObjectAssetLoader>
    {
        /// <summary>
        /// アセットバンドル内のオブジェクトの種類を判別するための enum
        /// </summary>
        public enum Type
        {
            Gold,
            Crystal
        }

        /// <summary>
        /// Stays null until the first call to any Load method. Each method resolves it when needed,
        /// so they can be called in any order.
        /// </summary>
        private IObjectTypeConfig objectTypeConfig;

        /// <summary>
        /// 指定されたオブジェクト用のスプライトをアセットバンドルから取得し、コールバックで返します
        /// </summary>
        /// <param name="callback">Callback.</param>
        public IEnumerator LoadObjectSprite(string resourceName, Action<Sprite> callback)
        {
            // Resolves objectTypeConfig here too, so this can be called directly.
            if (objectTypeConfig == null)
            {
                objectTypeConfig = DefaultContainer.Resolve<IObjectTypeConfig>();
            }
            // The bundle name comes from config, and resourceName is used as given with no prefix.
            // A null callback is skipped.
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                objectTypeConfig.OtherAssetBundleName,
                resourceName,
                (res) => { if (callback != null)callback(res); });
        }

        /// <summary>
        /// 指定されたL枠オブジェクト用のスプライトをアセットバンドルから取得し、コールバックで返します
        /// </summary>
        /// <param name="callback">Callback.</param>
        public IEnumerator LoadLSprite(ObjectAssetLoader.Type objectData, Action<Sprite> callback)
        {
            // This is resolved here as well because the branches below read the resource names
            // before LoadObjectSprite runs.
            if (objectTypeConfig == null)
            {
                objectTypeConfig = DefaultContainer.Resolve<IObjectTypeConfig>();
            }
            // Any other Type value, such as an integer cast to the enum, yields nothing and never
            // calls the callback.
            if (objectData == ObjectAssetLoader.Type.Gold)
            {
                // When this runs as a Unity coroutine, yielding the nested enumerator runs it to
                // completion before this coroutine ends.
                yield return LoadObjectSprite(objectTypeConfig.ResourceGoldName, callback);
            }
            else if (objectData == ObjectAssetLoader.Type.Crystal)
            {
                yield return LoadObjectSprite(objectTypeConfig.ResourceCrystalName, callback);
            }
        }

        /// <summary>
        /// 指定されたS枠オブジェクト用のスプライトをアセットバンドルから取得し、コールバックで返します
        /// </summary>
        /// <param name="callback">Callback.</param>
        public IEnumerator LoadSSprite(ObjectAssetLoader.Type objectData, Action<Sprite> callback)
        {
            if (objectTypeConfig == null)
            {
                objectTypeConfig = DefaultContainer.Resolve<IObjectTypeConfig>();
            }
            // The mapping and the skipping of unknown values match LoadLSprite.
            if (objectData == ObjectAssetLoader.Type.Gold)
            {
                yield return LoadObjectSprite(objectTypeConfig.ResourceGoldName, callback);
            }
            else if (objectData == ObjectAssetLoader.Type.Crystal)
            {
                yield return LoadObjectSprite(objectTypeConfig.ResourceCrystalName, callback);
            }
        }
    }
}
