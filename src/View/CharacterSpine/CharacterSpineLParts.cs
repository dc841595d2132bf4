/*
 * Loads a character's Spine prefab by master ID, places it under this object and gives it its own
 * copies of the atlas materials. Awake caches one Material per known shader name, and CopyMaterial
 * uses those cached shaders. Setup starts SetupSequence through AriesCoroutine and keeps both the
 * enumerator and the returned Coroutine so that StopCoroutine can stop them. SetupWithLayer stores
 * layer and sorting values first, because the load callback reads them when it builds the object.
 * The caller's callback receives the new CharacterSpineManager, or null if the prefab did not
 * load.
 */
using Alice.AssetBundle.Character;
using Alice.Manager.Common;
using Alice.Model.Character;
using Aries.Common;
using Aries.Coroutines;
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Alice.View.CharacterSpine
{
    public class CharacterSpineLParts : MonoBehaviour
    {
        // Shader.Findに渡す文字列
        private readonly string[] spineCharacterShaderNames = { "Spine/SkeletonMyPageAvatar", "Spine/SkeletonMyPageAvatarMultiplier" };

        // キャッシュしているMaterial
        private Dictionary<string, Material> characterSpineShaders = new Dictionary<string, Material>();

        /// <summary>
        /// CopyMaterial writes one of these two values into the shader's comparison-function
        /// property, depending on the mask flag.
        /// </summary>
        private const Int32 maskOnValue = 4;
        private const Int32 maskOffValue = 7;

        // シェーダープロパティ名
        private const string shaderMainText = "_MainTex";
        /// <summary>
        /// CopyMaterial copies each property named in this block from the source material to its
        /// copy, one by one.
        /// </summary>
        private const string shaderDetailText = "_DetailTex";
        private const string distortionTime = "_DistortionTime";
        private const string distortionForce = "_DistortionForce";
        private const string distortionSize = "_DistortionSize";
        private const string scrollX = "_ScrollX";
        private const string scrollY = "_ScrollY";
        private const string sineAmplX = "_SineAmplX";
        private const string sineAmplY = "_SineAmplY";
        private const string sineFreqX = "_SineFreqX";
        private const string sineFreqY = "_SineFreqY";
        private const string glowColor = "_GlowColor";
        private const string mMultiplier = "_MMultiplier";
        private const string shaderMaskComparisonFunctionName = "_ComparisonFunction";

        // SpriteのLayer
        private Alice.Config.AppDefine.LayerType characterSpineLayerType = Alice.Config.AppDefine.LayerType.FrontSprite;

        // SpriteのSortingLayer
        private Alice.Config.AppDefine.LayerType characterSpineSortingLayerType = Alice.Config.AppDefine.LayerType.MainUI;

        // SpriteのSortingOrder
        private int characterSpineSortingOrder;

        // Spineのロード用Coroutine
        private IEnumerator spineLoadCoroutine;

        // Spineのロード用Coroutine
        private Coroutine ariesSpineLoadCoroutine;

        // マテリアル差し替え, モデル顔ズレ対策
        private void Awake()
        {
            // Coroutineの停止処理の為、初期化
            this.spineLoadCoroutine = null;
            // Both handles start out null, so StopCoroutine does nothing if it is called before
            // any Setup.
            this.ariesSpineLoadCoroutine = null;

            // Material Cash
            foreach (var spineCharacterShaderName in spineCharacterShaderNames)
            {
                // Dictionary.Add throws on a duplicate key, so the names in
                // spineCharacterShaderNames must be distinct.
                this.characterSpineShaders.Add(spineCharacterShaderName, new Material(Shader.Find(spineCharacterShaderName)));
            }
        }

        /// <summary>
        /// Each call overwrites both stored handles, so StopCoroutine reaches only the most recent
        /// load. The completion action passed to AriesCoroutine is empty, and the result reaches
        /// the caller only through the callback.
        /// </summary>
        public void Setup(int characterMstId, bool mask, bool deletion = false, Action<CharacterSpineManager> callback = null)
        {
            CharacterSpineManager characterSpineManager = null;

            // 呼び出し元のGameObjectで実行
            ariesSpineLoadCoroutine = AriesCoroutine.Process(this.spineLoadCoroutine = this.SetupSequence(characterMstId, mask, deletion, (_characterSpineManager) =>
            {
                characterSpineManager = _characterSpineManager;
                // rtn
                if (!System.Object.ReferenceEquals(callback, null))
                {
                    callback(characterSpineManager);
                }
            }), () =>
            {

            });
        }
        public void StopCoroutine()
        {
            if (spineLoadCoroutine != null)
            {
                // StopCoroutine(IEnumerator) uses the same enumerator that was handed to
                // AriesCoroutine.Process.
                StopCoroutine(this.spineLoadCoroutine);
                spineLoadCoroutine = null;
            }

            if (ariesSpineLoadCoroutine != null)
            {
                // The Coroutine handle returned by AriesCoroutine is stopped as well, and both
                // fields are then cleared so a second call does nothing.
                StopCoroutine(this.ariesSpineLoadCoroutine);
                ariesSpineLoadCoroutine = null;
            }
        }

        /// <summary>
        /// The layer and sorting fields must be set before Setup, because the load callback reads
        /// them when it places the prefab. This path always loads with mask off and deletion off.
        /// </summary>
        public void SetupWithLayer(int characterMstId, Alice.Config.AppDefine.LayerType layerType, Alice.Config.AppDefine.LayerType sortingLayerType, int sortingOrder = 0, Action<CharacterSpineManager> callback = null)
        {
            this.characterSpineLayerType = layerType;
            this.characterSpineSortingLayerType = sortingLayerType;
            this.characterSpineSortingOrder = sortingOrder;
            this.Setup(characterMstId, false, false, callback);
        }

        /// <summary>
        /// Builds a new material from the shader found by the source shader's name. If that name is
        /// one of the cached avatar shaders, it swaps in the cached shader instead. It then copies
        /// the listed textures, floats and glow color, and sets the comparison function to 4 when
        /// mask is true or 7 when it is false.
        /// </summary>
        private Material CopyMaterial(Material originalMaterial, bool mask)
        {
            var originalMaterialShader = originalMaterial.shader;

            var newMaterial = new Material(Shader.Find(originalMaterialShader.name));

            // Material Change
            // NOTE: IOS向け対応(71099)
            if (this.spineCharacterShaderNames.Contains(originalMaterialShader.name))
            {
                // The shader comes from the materials built in Awake, not from the Find call
                // above.
                newMaterial.shader = this.characterSpineShaders[originalMaterialShader.name].shader;
            }

            // This reassigns the shader on the source atlas material itself, not on the copy.
            originalMaterial.shader = Shader.Find(originalMaterialShader.name);

            // Material 引き継ぎ
            newMaterial.SetTexture(shaderMainText, originalMaterial.GetTexture(shaderMainText));
            newMaterial.SetTexture(shaderDetailText, originalMaterial.GetTexture(shaderDetailText));
            newMaterial.SetFloat(distortionTime, originalMaterial.GetFloat(distortionTime));
            newMaterial.SetFloat(distortionForce, originalMaterial.GetFloat(distortionForce));
            newMaterial.SetFloat(distortionSize, originalMaterial.GetFloat(distortionSize));
            newMaterial.SetFloat(scrollX, originalMaterial.GetFloat(scrollX));
            newMaterial.SetFloat(scrollY, originalMaterial.GetFloat(scrollY));
            newMaterial.SetFloat(sineAmplX, originalMaterial.GetFloat(sineAmplX));
            newMaterial.SetFloat(sineAmplY, originalMaterial.GetFloat(sineAmplY));
            newMaterial.SetFloat(sineFreqX, originalMaterial.GetFloat(sineFreqX));
            newMaterial.SetFloat(sineFreqY, originalMaterial.GetFloat(sineFreqY));
            newMaterial.SetColor(glowColor, originalMaterial.GetColor(glowColor));
            newMaterial.SetFloat(mMultiplier, originalMaterial.GetFloat(mMultiplier));

            // マスクOn/Off
            newMaterial.SetInt(shaderMaskComparisonFunctionName, mask ? maskOnValue : maskOffValue);

            return newMaterial;
        }

        private IEnumerator SetupSequence(int characterMstId, bool mask, bool deletion, Action<CharacterSpineManager> callback)
        {
            // An unknown master ID ends the sequence here, without calling the callback.
            var characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(characterMstId);
            GameObject characterSpineObject = null;

            if (characterModel == null)
            {
                yield break;
            }

            // The loader callback sets this flag, and WaitUntil below polls it once per frame.
            var isLoadFinish = false;
            CharacterSpineManager characterSpineManager = null;
            AriesCoroutine.Process(AriesSingleton<CharacterAssetLoader>.Instance.LoadCharacterSpineLPrefab(characterModel, (res) =>
            {
                // this == null uses Unity's overloaded equality, which is true once this component
                // has been destroyed while the load was pending.
                if (res == null || this == null)
                {
                    Debug.LogError("LoadCharacterSpinePrefab load Error characterMstID:" + characterMstId);
                }
                else
                {
                    // キャラクター - マネージャー生成
                    characterSpineManager = this.gameObject.AddComponent<CharacterSpineManager>();

                    // キャラクター - Prefab生成
                    characterSpineObject = GameObject.Instantiate(res);
                    characterSpineManager.SpineObject = characterSpineObject;
                    // The prefab is parented first and then given zero local position, unit local
                    // scale and identity world rotation.
                    characterSpineObject.transform.parent = this.transform;
                    characterSpineObject.transform.localPosition = Vector3.zero;
                    characterSpineObject.transform.rotation = Quaternion.identity;
                    characterSpineObject.transform.localScale = Vector3.one;
                    // The layer is looked up from the enum's name, so that name must match a layer
                    // defined in the project.
                    characterSpineObject.layer = LayerMask.NameToLayer(this.characterSpineLayerType.ToString());
                    var skeletonAnimCom = characterSpineObject.GetComponent<Spine.Unity.SkeletonAnimation>();

                    // キャラクター - マテリアルのコピー
                    characterSpineManager.Materials = new Material[skeletonAnimCom.skeletonDataAsset.atlasAssets[0].materials.Count()];
                    // The loop walks from the last index down to 0 and writes each copy back to
                    // the same index, so Materials keeps the atlas order. With 3 materials, i goes
                    // 2, 1, 0.
                    for (int i = skeletonAnimCom.skeletonDataAsset.atlasAssets[0].materials.Count() - 1; i >= 0; i--)
                    {
                        var newMaterial = CopyMaterial(skeletonAnimCom.skeletonDataAsset.atlasAssets[0].materials[i], mask);

                        // The override maps each original atlas material to its copy, so the
                        // renderer draws with the copy.
                        skeletonAnimCom.CustomMaterialOverride.Add(skeletonAnimCom.skeletonDataAsset.atlasAssets[0].materials[i], newMaterial);

                        characterSpineManager.Materials[i] = newMaterial;
                    }

                    // キャラクター - スケール
                    skeletonAnimCom.skeletonDataAsset.scale = 0.66f;

                    // キャラクター - mesh
                    characterSpineManager.MeshRenderer = characterSpineObject.GetComponent<MeshRenderer>();

                    // キャラクター - Render Sorting
                    var renderer = characterSpineObject.GetComponent<Renderer>();
                    // The sorting layer is named from the enum value, so that name must exist
                    // among the project's sorting layers.
                    renderer.sortingLayerName = this.characterSpineSortingLayerType.ToString();
                    renderer.sortingOrder = this.characterSpineSortingOrder;

                    // キャラクター - Spine Initialize
                    skeletonAnimCom.Initialize(true);
                    characterSpineObject.SetActive(true);
                }

                // The flag is set even when loading fails, so the WaitUntil ends and the callback
                // is still called, with null in that case.
                isLoadFinish = true;
                callback(characterSpineManager);
                return;
            }, deletion), null);
            yield return new WaitUntil(() => isLoadFinish);
            yield break;

        }
    }
}
