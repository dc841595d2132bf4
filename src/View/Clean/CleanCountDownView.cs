/*
 * Gives read-only access to the serialized Image that shows the countdown number, so other code
 * can change it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Clean
{
    /// <summary>
    /// クリーンカウントダウンView クラス
    /// </summary>
    public class CleanCountDownView : MonoBehaviour
    {
        #region SerializeField

        /// <summary>
        /// カウント
        /// </summary>
        [SerializeField]
        private Image number;
        #endregion

        /// <summary>
        /// カウント
        /// </summary>
        public Image Number
        {
            get
            {
                // Returns the Inspector-assigned Image itself.
                return this.number;
            }
        }
    }
}
