/*
 * Creates the badge background and image from the given prefabs once, under batchRoot or else
 * under this object, and reuses those instances on later calls. Show turns them and this object
 * on. Hide turns off only this object, so the instances stay active beneath it and reappear with
 * it.
 */
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Campaign badge of a chapter button: shows the badge background and image effects under
    /// itself, or hides them.
    /// </summary>
    public class QuestCharacterBatchView : MonoBehaviour
    {
        [SerializeField]
        private Transform batchRoot;

        private GameObject batchEffectImageBGInstance;

        private GameObject batchEffectImageInstance;

        public void Show(GameObject batchEffectImageBG, GameObject batchEffectImage)
        {
            var parent = batchRoot != null ? batchRoot : transform;
            // A prefab passed after its instance exists is ignored, and a null prefab just leaves
            // that layer out. The background is parented first, so it comes before the image in
            // the parent's child order.
            if (batchEffectImageBGInstance == null && batchEffectImageBG != null)
            {
                batchEffectImageBGInstance = Instantiate(batchEffectImageBG);
                batchEffectImageBGInstance.transform.SetParent(parent, false);
            }
            if (batchEffectImageInstance == null && batchEffectImage != null)
            {
                batchEffectImageInstance = Instantiate(batchEffectImage);
                batchEffectImageInstance.transform.SetParent(parent, false);
            }
            if (batchEffectImageBGInstance != null)
            {
                batchEffectImageBGInstance.SetActive(true);
            }
            if (batchEffectImageInstance != null)
            {
                batchEffectImageInstance.SetActive(true);
            }
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
