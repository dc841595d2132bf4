/*
 * Keeps inspector references to the objects of the evolution effect: circle, card image, buttons,
 * skill and status panels and card frame. Start runs Initialize, whose body is empty, so the class
 * changes none of these objects.
 */
using UnityEngine;

namespace Alice.View.Evolution
{
    public class EvolutionEffectView : MonoBehaviour
    {
        [Header("魔法陣【演出時表示】")]
        [SerializeField] private GameObject evolutionCircleImage;
        [SerializeField]
        [Header("武器など装備画像【演出時表示】")]
        private GameObject baseCardImage;

        [Header("ベース変更ボタン【演出時非表示】")]
        [SerializeField]
        private GameObject baseChangeButton;

        [Header("スキル情報【演出時非表示】")]
        [SerializeField]
        private GameObject skillStatus;

        [SerializeField]
        [Header("スキル詳細ボタン【演出時非表示】")]
        private GameObject skillDetailButtonParts;

        [Header("装備情報【演出時非表示】")]
        [SerializeField] 
        private GameObject cardStatus;

        [Header("装備枠【演出時非表示】")]
        [SerializeField]
        private GameObject baseCardFrame;

        /// <summary>
        /// Start is called by Unity before the first frame. It forwards to the public Initialize,
        /// which can also be called directly.
        /// </summary>
        void Start()
        {
            Initialize();
        }

        public void Initialize()
        {
        }
    }
}
