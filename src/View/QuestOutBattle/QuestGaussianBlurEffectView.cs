using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Gaussian blur over the quest poem background: Resolution is the blur shader's resolution,
    /// lowered to blur and raised back to clear.
    /// </summary>
    public class QuestGaussianBlurEffectView : MonoBehaviour
    {
        private const string resolutionPropertyName = "_Resolution";

        [SerializeField]
        private Graphic blurTarget = null;

        [SerializeField]
        private float resolution = 1f;

        public float Resolution
        {
            get { return resolution; }
            set
            {
                resolution = value;
                if (blurTarget != null && blurTarget.material != null)
                {
                    blurTarget.material.SetFloat(resolutionPropertyName, resolution);
                }
            }
        }
    }
}
