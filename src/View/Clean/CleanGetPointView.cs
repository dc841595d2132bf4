/*
 * Gives read-only access to the serialized Text that shows the points earned, so other code can
 * write the value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Clean
{
    /// <summary>
    /// クリーンゲットポイントView クラス
    /// </summary>
    public class CleanGetPointView : MonoBehaviour
    {
        #region SerializeField

        /// <summary>
        /// 獲得ポイント
        /// </summary>
        [SerializeField]
        private Text point;
        #endregion

        /// <summary>
        /// 獲得ポイント
        /// </summary>
        public Text Point
        {
            get
            {
                // Returns the Inspector-assigned Text itself.
                return this.point;
            }
        }
    }
}
