/*
 * Builds an enemy Spine character object over several frames and hands its EnemySpineManager to a
 * callback. CreateEnemy starts the outer coroutine. That coroutine launches the prefab load and
 * one of two texture loads side by side through the EnemySpineAssetLoader singleton, then waits
 * until both callbacks have reported. If either result is null, a local dummy prefab and texture
 * replace both. The prefab is then instantiated, and its shadow, material override, texture, tags,
 * scale, layers and skeleton are set up in a fixed order. Only the outer coroutine's handle is
 * stored, so StopCreateEnemy halts that one while the loader coroutines it started run on by
 * themselves.
 */
using Aries.Common;
using UnityEngine;
using System.Collections;
using System;
using Alice.Config.Battle;
using RenvaNix.Core.Common;

namespace Alice.Manager.Common
{
    /// <summary>
    /// Unity component singleton that runs every coroutine here on its own object, so all of them
    /// stop if its GameObject is deactivated or it is destroyed.
    /// </summary>
    public class EnemySpineObjectFactory : SingletonMonoBehaviour<EnemySpineObjectFactory>
    {
	    /// <summary>
	    /// Default for layerName. The coroutine uses that one name both as the GameObject layer
	    /// (through LayerMask.NameToLayer) and as the renderer's sorting layer, so any name passed
	    /// in must exist as both.
	    /// </summary>
	    const string defaultLayerName = "FrontSprite";

	    /// <summary>
	    /// Unity accepts only tags defined in the project's tag list, so both of these names must
	    /// be registered there for the tag assignments in the coroutine to work.
	    /// </summary>
	    const string enemyObjTag = "Enemy";
	    const string enemySpineTag = "Spine";

	    /// <summary>
	    /// Every created enemy gets this same sorting order within its sorting layer.
	    /// </summary>
	    const int sortingOrder = 0;

	    /// <summary>
	    /// Holds only the latest outer coroutine. Calling CreateEnemy again overwrites it, and the
	    /// earlier run can then no longer be reached from StopCreateEnemy.
	    /// </summary>
	    private Coroutine createEnemyCoroutine;

        public EnemySpineObjectFactory()
		{
		}

        /// <summary>
        /// Create.
        /// </summary>
        /// <returns>The enemy.</returns>
        /// <param name="enemyKind">Enemy kind.</param>
        /// <param name="enemyKindDetail">Enemy kind detail.</param>
        /// <param name="attributeType">Attribute type.</param>
        /// <param name="modeType">Mode type.</param>
        /// <param name="deletion">If set to <c>true</c> deletion.</param>
        /// <param name="dispShadow">If set to <c>true</c> disp shadow.</param>
        /// <param name="shaderType"> Create時に指定したシェーダーを適用 </param>
        /// <param name="finishCallback">Finish callback.</param>
        /// <param name="layerName">Layer name.</param>
        public void CreateEnemy(
                int enemyKind,
                int enemyKindDetail,
                BattleConfig.AttributeType attributeType,
                int modeType,
                bool deletion,
                bool dispShadow,
                EnemySpineShader shaderType,
                Action<EnemySpineManager> finishCallback,
                string layerName = defaultLayerName,
                string spineAssetBundleName = null,
                string spineResourceName = null)
		{
            Debug.Log("<color=blue>[CreateEnemy] StartCoroutine.</color>");
            // Arguments are passed in the coroutine's own order, where deletion moves to after
            // layerName. The bundle and resource names decide the texture source inside the
            // coroutine.
            createEnemyCoroutine = StartCoroutine(CoroutineCreateEnemy(enemyKind, enemyKindDetail, attributeType, modeType, dispShadow, shaderType, finishCallback, layerName, deletion,spineAssetBundleName, spineResourceName));
		}

		/// <summary>
        /// Stops the create enemy.
        /// </summary>
        public void StopCreateEnemy()
        {
            Debug.Log("StopCreateEnemy");
            // Clearing the handle after stopping turns a repeated call, or a call with no run
            // started, into a no-op.
            if (createEnemyCoroutine != null)
            {
                StopCoroutine(createEnemyCoroutine);
                createEnemyCoroutine = null;
            }
        }


        /// <summary>
        /// 作成するについてのコルーチン.
        /// </summary>
        /// <returns>The create enemy.</returns>
        /// <param name="enemyKind">Enemy kind.</param>
        /// <param name="enemyKindDetail">Enemy kind detail.</param>
        /// <param name="attributeType">Attribute type.</param>
        /// <param name="modeType">Mode type.</param>
        /// <param name="dispShadow">If set to <c>true</c> disp shadow.</param>
        /// <param name="shaderType"> シェーダーの種類 </param>
        /// <param name="finishCallback">Finish callback.</param>
        /// <param name="layerName">Layer name.</param>
        /// <param name="deletion">If set to <c>true</c> deletion.</param>
        private IEnumerator CoroutineCreateEnemy(
                int enemyKind,
                int enemyKindDetail,
                BattleConfig.AttributeType attributeType,
                int modeType,
                bool dispShadow,
                EnemySpineShader shaderType,
                Action<EnemySpineManager> finishCallback,
                string layerName,
                bool deletion,
                string spineAssetBundleName,
                string spineResouceName
            )
        {
            // Locals captured by the load callbacks below; each stays null if its loader reports
            // null.
            GameObject enemyPrefab = null;
            Texture2D enemyTexture = null;

            // Each flag is set only inside its callback, and the WaitUntil below polls the pair
            // every frame.
            bool isFinishLoadPrefab = false;

            StartCoroutine(LoadPrefab(enemyKind, enemyKindDetail, deletion, (GameObject prefab) =>
            {
                enemyPrefab = prefab;

                isFinishLoadPrefab = true;
            }));

            bool isFinishLoadTexture = false;

            // Both names must be non-null for the explicit bundle path. If only one is given, the
            // texture is still looked up by kind, detail, attribute and mode.
            if (spineAssetBundleName != null && spineResouceName != null)
            {
                StartCoroutine(LoadTexture(spineAssetBundleName, spineResouceName, deletion, (Texture2D texture) =>
                {
                    enemyTexture = texture;

                    isFinishLoadTexture = true;
                }));
            }
            else {
                StartCoroutine(LoadTexture(enemyKind, enemyKindDetail, attributeType, modeType, deletion, (Texture2D texture) =>
                {
                    enemyTexture = texture;

                    isFinishLoadTexture = true;
                }
            ));
            }
            

            // Resumes once both flags are true, whichever load finishes first. If a loader never
            // calls back, the coroutine stays suspended here.
            yield return new WaitUntil(()  => isFinishLoadPrefab && isFinishLoadTexture);

            // A failure on either side replaces both assets. So the prefab and texture used either
            // both come from the real load or both from the dummy set, and a loaded prefab is
            // dropped when only its texture is missing.
            if (enemyPrefab == null || enemyTexture == null)
            {
                enemyPrefab = this.LoadDummyPrefabByLocal();
                enemyTexture = this.LoadDummyTextureByLocal();
            }

            // Spawned at the origin with no rotation and no parent. The prefab must carry an
            // EnemySpineManager on its root, because every following step goes through it.
            var enemyObj = Instantiate(enemyPrefab, Vector3.zero, Quaternion.identity);
            var enemySpineManager = enemyObj.GetComponent<EnemySpineManager>();

            enemyObj.layer = LayerMask.NameToLayer(layerName);

            // 影の初期化
            var enemySpineShadowMaterial = new Material(Shader.Find("Sprites/Default"));
            // The shadow object must carry both a Renderer and a SpriteRenderer. Only the shader
            // of the Sprites/Default material is copied, onto the renderer's own material
            // instance.
            var spineCharacterShadow = enemySpineManager.ShadowObject.gameObject;
            spineCharacterShadow.GetComponent<Renderer>().material.shader = enemySpineShadowMaterial.shader;
            enemySpineManager.ShadowSpriteRenderer = spineCharacterShadow.GetComponent<SpriteRenderer>();

            // Hiding only deactivates the shadow object, and ShadowSpriteRenderer is already
            // cached above, so the shadow can still be reached later.
            if (!dispShadow)
            {
                spineCharacterShadow.SetActive(false);
            }

            // Example: EnemySpineShader.SkeletonMask gives "Spine/SkeletonMask", and a type
            // without its own case falls back to "Spine/Skeleton".
            var enemySpineMaterial = new Material(Shader.Find(this.GetShaderName(shaderType)));
            var skeletonAnimator = enemySpineManager.SkeletonAnimator;
            enemySpineManager.Material = enemySpineMaterial;
            // Maps the first material of the first atlas asset to the new material. The skeleton
            // data asset therefore needs at least one atlas asset holding at least one material.
            skeletonAnimator.CustomMaterialOverride.Add(skeletonAnimator.skeletonDataAsset.atlasAssets[0].materials[0],enemySpineMaterial);
            enemySpineManager.ChangeTexture(enemyTexture);
            enemyObj.tag = enemyObjTag;
            enemySpineManager.EnemySpineObject.tag = enemySpineTag;
            // Writes the scale into the shared SkeletonDataAsset, so every object using that asset
            // sees 0.01. It is set before Reset so that the skeleton data rebuilt below picks it
            // up.
            skeletonAnimator.skeletonDataAsset.scale = 0.01f;

            enemySpineManager.MeshRenderer = skeletonAnimator.GetComponent<MeshRenderer>();

            // The sorting layer takes the same name as the object layer set earlier.
            var renderer = skeletonAnimator.GetComponent<Renderer>();
            renderer.sortingLayerName = layerName;
            renderer.sortingOrder = sortingOrder;
            
            // Reset drops the cached skeleton data so that Initialize(true) rebuilds it with the
            // new scale. Both calls must stay after the scale change.
            skeletonAnimator.skeletonDataAsset.Reset();
            skeletonAnimator.Initialize(true);

            // The callback is the only way the created object is handed back; with a null callback
            // the caller gets no reference to it.
            if (finishCallback != null)
            {
                finishCallback(enemySpineManager);
            }
        }

        /// <summary>
        /// シェーダーの種類を取得.
        /// </summary>
        /// <returns>シェーダー名.</returns>
        /// <param name="shaderType">シェーダーの種類.</param>
        private string GetShaderName(EnemySpineShader shaderType){
            string basePath = "Spine/";
            // Concatenating an enum uses its member name, so each case yields "Spine/" plus that
            // name, e.g. "Spine/SkeletonSparkGear".
            string baseShaderName = basePath + EnemySpineShader.Skeleton;
            switch(shaderType){
                case EnemySpineShader.SkeletonMask:
                    return basePath + EnemySpineShader.SkeletonMask;
                case EnemySpineShader.SkeletonSparkGear:
                    return basePath + EnemySpineShader.SkeletonSparkGear;
                default:
                    return baseShaderName;
            }
        }

        /// <summary>
        /// Loads the prefab.
        /// </summary>
        /// <returns>The prefab.</returns>
        /// <param name="enemyKind">Enemy kind.</param>
        /// <param name="enemyKindDetail">Enemy kind detail.</param>
        /// <param name="deletion">If set to <c>true</c> deletion.</param>
        /// <param name="finishCallback">Finish callback.</param>
        private IEnumerator LoadPrefab(int enemyKind, int enemyKindDetail, bool deletion, Action<GameObject> finishCallback)
        {
            GameObject prefab = null;

            bool isLoadFinish = false;

            // Turns the asset loader's callback into a coroutine that waits for it. A null prefab
            // from the loader is passed on unchanged, and the wait lasts as long as the loader has
            // not called back.
            StartCoroutine(Alice.AssetBundle.Enemy.EnemySpineAssetLoader.Instance.LoadEnemySpinePrefab(enemyKind, enemyKindDetail, (GameObject res) =>
            {
                prefab = res;
                isLoadFinish = true;
            }, deletion));

            yield return new WaitUntil(() => isLoadFinish);

            finishCallback(prefab);
        }
            /// <summary>
        /// Loads the texture.
        /// </summary>
        /// <returns>The texture.</returns>
        /// <param name="enemyKind">Enemy kind.</param>
        /// <param name="enemyKindDetail">Enemy kind detail.</param>
        /// <param name="attributeType">Attribute type.</param>
        /// <param name="modeType">Mode type.</param>
        /// <param name="finishCallback">Finish callback.</param>
        private IEnumerator LoadTexture(
            int enemyKind,
            int enemyKindDetail,
            BattleConfig.AttributeType attributeType,
            int modeType,
            bool deletion,
            Action<Texture2D> finishCallback)
        {
            Texture2D texture = null;

            bool isLoadFinish = false;

            // Same wait-for-callback pattern as LoadPrefab, looking the texture up by kind,
            // detail, attribute and mode; a null texture is forwarded as is.
            StartCoroutine(Alice.AssetBundle.Enemy.EnemySpineAssetLoader.Instance.LoadEnemySpineTexture(enemyKind, enemyKindDetail, attributeType, modeType, (Texture2D res) =>
            {
                texture = res;
                isLoadFinish = true;
            }, deletion));

            yield return new WaitUntil(() => isLoadFinish);

            finishCallback(texture);
        }

        /// <summary>
        /// Overload used when the caller names an asset bundle and resource directly; otherwise it
        /// behaves like the other texture loader.
        /// </summary>
        private IEnumerator LoadTexture(
            string assetBundleName,
            string resourceName,
            bool deletion,
            Action<Texture2D> finishCallback)
        {
            Texture2D texture = null;

            bool isLoadFinish = false;

            StartCoroutine(Alice.AssetBundle.Enemy.EnemySpineAssetLoader.Instance.LoadEnemySpineTexture(assetBundleName, resourceName, (Texture2D res) =>
            {
                texture = res;
                isLoadFinish = true;
            }, deletion));

            yield return new WaitUntil(() => isLoadFinish);

            finishCallback(texture);
        }

        /// <summary>
        /// Loads the dummy prefab by local.
        /// </summary>
        /// <returns>The dummy prefab by local.</returns>
        private GameObject LoadDummyPrefabByLocal()
        {
            // string.Format with no arguments returns the path unchanged; the path is resolved
            // relative to a Resources folder.
            var resourcePath = string.Format("SpineData/DummyEnemy/Character_02_Plant");

            var request = Resources.LoadAsync<GameObject>(resourcePath);

            // Reading asset right after LoadAsync makes Unity finish the load before returning, so
            // this completes in the same frame. A missing resource gives null.
            return request.asset as GameObject;
        }

        /// <summary>
        /// Loads the dummy texture by local.
        /// </summary>
        /// <returns>The dummy texture by local.</returns>
        private Texture2D LoadDummyTextureByLocal()
        {
            // Fixed dummy texture paired with the dummy prefab above, loaded in the same blocking
            // way.
            var resourcePath = string.Format("SpineData/DummyEnemy/02_Plant/02_01_00");

            var request = Resources.LoadAsync<Texture2D>(resourcePath);

            return request.asset as Texture2D;
        }
	}
}
