/*
 * Loads a battle effect prefab through AliceAssetLoader, deriving both the bundle path and the
 * asset name from the effect id.
 */
using System;
using System.Collections;
using Aries.Common;
using UnityEngine;
using Alice.Manager.AssetBundle;

namespace Alice.AssetBundle.Effect
{
    /// <summary>
    ///    バトルエフェクトのアセットロードを行うクラス
    ///    Each effect is a prefab in its own bundle: effect id 12 is "battleeffect/012", asset
    ///    "BattleEffect012".
    /// </summary>
    public class BattleEffectAssetLoader : AriesSingleton<BattleEffectAssetLoader>
    {
        private const string BattleEffectRoot = "battleeffect";
        private const string BattleEffectPrefix = "BattleEffect";

        public IEnumerator LoadBattleEffectPrefab(int effectId, Action<GameObject> callback = null)
        {
            // D3 pads but never cuts: 7 gives "007", 1234 gives "1234".
            var id = effectId.ToString("D3");
            return AliceAssetLoader.Instance.LoadPrefabFromAssetBundle(
                BattleEffectRoot + "/" + id, BattleEffectPrefix + id, res =>
                {
                    if (callback != null)
                    {
                        callback(res);
                    }
                });
        }
    }
}
