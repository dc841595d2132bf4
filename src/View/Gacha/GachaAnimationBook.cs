/*
 * Holds Inspector references to a gacha animation book's root object and its effect object, and
 * exposes both read-only so other code can show, hide or move them.
 */
using UnityEngine;

namespace Alice.View.Gacha
{
    /// <summary>
    /// ガチャアニメーション本
    /// </summary>
    public class GachaAnimationBook : MonoBehaviour
    {
        [SerializeField]
        private GameObject root;

        [SerializeField]
        private GameObject effect;

        public GameObject Root
        {
            get
            {
                return root;
            }
        }

        public GameObject Effect
        {
            get
            {
                return effect;
            }
        }
    }
}
