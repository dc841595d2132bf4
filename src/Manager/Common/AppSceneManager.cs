/*
 * Frees memory whenever Unity unloads a scene, using callbacks that the static constructor
 * registers once, before the first instance is created. The load callback records whether the
 * scene just loaded is named in AdditiveScene. The unload callback reads that flag to choose
 * selective or whole forced unloading of asset bundles, except for a fixed set of scene names.
 * Every unload also releases unused assets and runs a full garbage collection.
 */
using UnityEngine;
using RenvaNix.AssetBundles;
using System;
using UnityEngine.SceneManagement;
using Aries.Common;
using Alice.Config;
using Alice.EventHandler.Common;
using Alice.Controller.Common;
using UnityEngine.EventSystems;
using Alice.View.Common;
using UnityEngine.Events;
using SceneType = Alice.Config.AppDefine.SceneType;

namespace Alice.Manager.Common
{
    /// <summary>
    /// シーン管理クラス
    /// </summary>
    public class AppSceneManager : AriesSingleton<AppSceneManager>
    {
        public enum AdditiveScene
        {
            CardDetail,
            CharacterDetail,
        }
        static bool isAdditive = false;
        static AppSceneManager()
        {
            UnityAction<Scene, LoadSceneMode> onSceneLoaded = (Scene scene, LoadSceneMode mode) =>
            {
                // Set on every load, so at unload time it reflects the most recently loaded scene,
                // not the scene being unloaded.
                isAdditive = Enum.IsDefined(typeof(AdditiveScene), scene.name);
            };
            SceneManager.sceneLoaded += onSceneLoaded;
            UnityAction<Scene> OnSceneUnloaded = (Scene scene) =>
            {
                Resources.UnloadUnusedAssets();

                // Unloading one of these scenes skips the forced asset bundle unload; unused
                // assets are still released and garbage collection still runs.
                if (scene.name == SceneType.Common.ToString() || 
                    scene.name == SceneType.QuestBattleUI.ToString() ||
                    scene.name == SceneType.QuestBattlePlay.ToString() ||
                    scene.name == SceneType.GvgEventTop.ToString() ||
                    scene.name == SceneType.GvgEventTitle.ToString() ||
                    scene.name == SceneType.GvgEventReward.ToString() ||
                    scene.name == SceneType.GvgEventRanking.ToString() ||
                    scene.name == SceneType.GvgEventMainBattleList.ToString() ||
                    scene.name == SceneType.MuseumTop.ToString() ||
                    scene.name == SceneType.MuseumLibraryMenu.ToString())
                {
                }
                else if (isAdditive)
                {
                    // Scene遷移前に未ロードのアセットバンドルを指定してキャッシュが残り続ける事への対策
                    AssetBundleManager.UnloadAssetSelectableForce();
                }
                else
                {
                    // Scene遷移前に未ロードのアセットバンドルを指定してキャッシュが残り続ける事への対策
                    AssetBundleManager.UnloadAssetWholeForce();
                }
                GC.Collect();
            };
            SceneManager.sceneUnloaded += OnSceneUnloaded;
        }

        /// <summary>
        /// Empty; the scene hooks are set up by the static constructor, not here.
        /// </summary>
        public void Init()
        {
        }
    }
}
