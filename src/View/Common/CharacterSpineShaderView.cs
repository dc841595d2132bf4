/*
 * Loads a character's Spine object through characterSpineL, then, once setup hands back a
 * CharacterSpineManager, puts that object on this GameObject's layer and applies the serialized
 * position plus an offset and the serialized scale. Callers then work through the stored manager
 * to set the renderer's sorting layer and order, read the materials, or tint every material's
 * "_Color". While deleteWhenDisable is true, enabling destroys all child objects, and disabling
 * stops the load and tears down the Spine object and manager over one frame. The members that read
 * characterSpineManager directly need SetSpine's completion, or the property setter, to have run
 * first.
 */
using System.Collections;
using Aries.Coroutines;
using UnityEngine;
using Alice.Manager.Common;
using Alice.Model.Character;
using Alice.View.CharacterSpine;

namespace Alice.View.Common
{
    public class CharacterSpineShaderView : MonoBehaviour
    {
        /// <summary>
        /// Shader property that SetShaderMaterialsColor writes on each material.
        /// </summary>
        private const string shaderColorPropertyName = "_Color";
        [SerializeField] private CharacterSpineLParts characterSpineL;
        [SerializeField] private Vector2 spinePosition;
        [SerializeField] private Vector2 spineScale;
        private CharacterSpineManager characterSpineManager;
    
        /// <summary>
        /// Starts true; OnEnable and OnDisable both do nothing when it is false.
        /// </summary>
        private bool deleteWhenDisable = true;

        public CharacterSpineManager CharacterSpineManager {
            get { return characterSpineManager; }
            set { characterSpineManager = value; }
        }
    
        public bool DeleteWhenDisable {
            set { deleteWhenDisable = value; }
        }
        
        public void SetSpine(CharacterModel characterModel, bool mask, bool deletion, Vector2 offset, System.Action callback = null)
        {
            SetSpine(characterModel.CharacterMstId, mask, deletion, offset, callback);
        }

        public void SetSpine(CharacterModel characterModel, bool mask, bool deletion, System.Action callback = null)
        {
            SetSpine(characterModel.CharacterMstId, mask, deletion, Vector2.zero, callback);
        }

        public void SetSpine(int characterMstId, bool mask, bool deletion, System.Action callback = null)
        {
            SetSpine(characterMstId, mask, deletion, Vector2.zero, callback);
        }
    
        /// <summary>
        /// All four overloads end here: the model overloads pass CharacterMstId, and those without
        /// an offset pass Vector2.zero. Layer and transform can only be applied inside the
        /// completion callback, because the manager does not exist until Setup provides it.
        /// </summary>
        public void SetSpine(int characterMstId, bool mask, bool deletion, Vector2 offset, System.Action callback = null)
        {
            characterSpineL.Setup(characterMstId, mask, deletion, (characterSpineManager) =>
            {
                this.characterSpineManager = characterSpineManager;
                SetLayer();
                // Example: spinePosition (0, -100) with offset (20, 5) gives localPosition (20,
                // -95); the scale is replaced by spineScale, not multiplied.
                SetTransform(offset);

                // The callback is optional; a null one is skipped, and it runs only after layer
                // and transform are set.
                if (!ReferenceEquals(null, callback)) {
                    callback();
                }
            });
        }

        /// <summary>
        /// Dereferences characterSpineManager without a check, so it needs SetSpine to have
        /// completed or the property to have been set.
        /// </summary>
        public void SetSortingLayerAndOrder(string sortingLayerName, int orderInLayer)
        {
        
            characterSpineManager.MeshRenderer.sortingLayerName = sortingLayerName;
            characterSpineManager.MeshRenderer.sortingOrder = orderInLayer;
        }

        /// <summary>
        /// Copies this view's layer onto the Spine object; if either reference is missing it only
        /// logs and changes nothing.
        /// </summary>
        private void SetLayer()
        {
            if (characterSpineManager != null && characterSpineManager.SpineObject != null) {
                characterSpineManager.SpineObject.layer = transform.gameObject.layer;
            } else {
                Debug.LogError("Error:characterSpineManager or characterSpineManager.SpineObject == null");
            }
        }

        private void SetTransform(Vector2 offset)
        {
            if (characterSpineManager == null) {
                Debug.LogError("Error:characterSpineManager  == null");
                return;
            }

            if (characterSpineManager.SpineObject == null) {
                Debug.LogError("Error:characterSpineManager.SpineObject  == null");
                return;
            }

            // The offset is added per component to spinePosition; the z of localPosition becomes 0
            // from the Vector2 conversion.
            characterSpineManager.SpineObject.transform.localPosition = new Vector2(spinePosition.x + offset.x, spinePosition.y + offset.y);
            characterSpineManager.SpineObject.transform.localScale = spineScale;
        }

        public Material[] GetShaderMaterials()
        {
            return characterSpineManager.Materials;
        }

        /// <summary>
        /// Every material in the manager's array gets the same color under "_Color".
        /// </summary>
        public void SetShaderMaterialsColor(Color spineMaterialColor)
        {
            foreach (var material in characterSpineManager.Materials) {
                material.SetColor(shaderColorPropertyName, spineMaterialColor);
            }
        }

        /// <summary>
        /// Clears children on every enable, including any Spine object left over from an earlier
        /// SetSpine.
        /// </summary>
        private void OnEnable()
        {
            if (deleteWhenDisable) {
                DestroyAllChild();
            }
        }

        /// <summary>
        /// With deleteWhenDisable true, the load is stopped before teardown starts, and
        /// DestroySpine is handed to AriesCoroutine.Process instead of this component's
        /// StartCoroutine.
        /// </summary>
        private void OnDisable()
        {
            if (deleteWhenDisable == false) return;
        
            characterSpineL.StopCoroutine();

            // Unity's overloaded equality makes this false once the component has been destroyed.
            if (this != null) {
                AriesCoroutine.Process(DestroySpine(), null);
            }
        }

        /// <summary>
        /// Destroy is deferred to the end of the frame, so the loop over transform still sees every
        /// child.
        /// </summary>
        public void DestroyAllChild()
        {
            foreach (Transform child in transform) {
                var childGameObject = child.gameObject;
                Destroy(childGameObject);
                childGameObject = null;
            }
        }

        /// <summary>
        /// ReferenceEquals checks for a real C# null, bypassing Unity's "destroyed object equals
        /// null" rule. The Spine object is destroyed first, one frame passes, then its reference is
        /// cleared and the manager component is destroyed and cleared.
        /// </summary>
        private IEnumerator DestroySpine()
        {
            if (false == ReferenceEquals(null, characterSpineManager) &&
                false == ReferenceEquals(null, characterSpineManager.SpineObject)) {
                Destroy(characterSpineManager.SpineObject);
                // yield return 0 waits one frame before the reference is cleared.
                yield return 0;
                characterSpineManager.SpineObject = null;
            }

            if (false == ReferenceEquals(null, characterSpineManager)) {
                Destroy(characterSpineManager);
                characterSpineManager = null;
            }

            yield break;
        }
    }
}
