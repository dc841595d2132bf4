/*
 * Exposes the serialized MeshRenderer read-only, so other code can reach the page surface that
 * carries the displayed texture.
 */
using UnityEngine;

namespace Alice.View.Clean
{
    /// <summary>
    /// CleanBookPage View クラス
    /// </summary>
    public class CleanBookPageView : MonoBehaviour
    {
        #region SerializeField

        /// <summary>
        /// 本のページに表示されるテクスチャを貼るためのレンダラー
        /// </summary>
        [SerializeField]
        private MeshRenderer realPageContent;
        #endregion

        /// <summary>
        /// 本のページに表示されるテクスチャを貼るためのレンダラー
        /// </summary>
        public MeshRenderer RealPageContent
        {
            get
            {
                // Returns the Inspector-assigned renderer itself.
                return this.realPageContent;
            }
        }

    }
}
