/*
 * Bundles the shared gacha view references in one component: the result prefab, the two parents
 * for animation objects, the conversation and page-subject views, and the popup names. All but the
 * transition view come from the Inspector and are read-only. The transition view is a plain
 * private field with a setter, so it is not saved by Unity and has to be assigned at runtime
 * before use.
 */
using UnityEngine;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャ共通のView群をまとめる
    /// </summary>
    public class GachaGeneralView : MonoBehaviour
    {
        /// <summary>
        /// Without SerializeField this private field is null until something assigns it through the
        /// property.
        /// </summary>
        private GachaTransitionView gachaTransitionView;

        [SerializeField]
        private Transform gachaAnimationBeforeResultParent;

        [SerializeField]
        private Transform gachaAnimationResultParent;

        /// <summary>
        /// A prefab reference for callers to instantiate, not a live scene object.
        /// </summary>
        [SerializeField]
        private GachaResultView gachaResultViewPrefab;

        [SerializeField]
        private GachaConversationView gachaConversationView;

        [SerializeField]
        private GachaPageSubjectView gachaPageSubjectView;

        [SerializeField]
        private string[] popupNameList;

        public GachaTransitionView GachaTransitionView
        {
            get
            {
                return gachaTransitionView;
            }
            set
            {
                gachaTransitionView = value;
            }
        }

        public Transform GachaAnimationBeforeResultParent
        {
            get
            {
                return gachaAnimationBeforeResultParent;
            }
        }

        public Transform GachaAnimationResultParent
        {
            get
            {
                return gachaAnimationResultParent;
            }
        }

        public GachaResultView GachaResultViewPrefab
        {
            get
            {
                return gachaResultViewPrefab;
            }
        }

        public GachaConversationView GachaConversationView
        {
            get
            {
                return gachaConversationView;
            }
        }

        public GachaPageSubjectView GachaPageSubjectView
        {
            get
            {
                return gachaPageSubjectView;
            }
        }

        /// <summary>
        /// Returns the array itself, so changes by a caller are seen by every other reader.
        /// </summary>
        public string[] PopupNameList
        {
            get
            {
                return popupNameList;
            }
        }
    }
}
