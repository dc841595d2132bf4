 /*
  * Gives read-only access to the serialized guide text object so other code can show, hide or
  * animate it.
  */
 using UnityEngine;

namespace Alice.View.Clean
{
    /// <summary>
    /// クリーンチュートリアル02View クラス
    /// </summary>
    public class TutorialClean02: MonoBehaviour
    {
        #region SerializeField

        /// <summary>
        /// ガイドテキスト
        /// </summary>
        [SerializeField]
        private GameObject guideText;
        #endregion

        /// <summary>
        /// ガイドテキスト
        /// </summary>
        public GameObject GuideText
        {
            get
            {
                // Returns the Inspector-assigned object itself.
                return this.guideText;
            }
        }
    }
}
