 using UnityEngine;

namespace Alice.View.Clean
{
    /// <summary>
    /// クリーンチュートリアル03View クラス
    /// </summary>
    public class TutorialClean03 : MonoBehaviour
    {
        #region SerializeField

        /// <summary>
        /// 背景部分
        /// </summary>
        [SerializeField]
        private GameObject black;

        /// <summary>
        /// ガイドテキスト
        /// </summary>
        [SerializeField]
        private GameObject guideText;
        #endregion

        /// <summary>
        /// 背景部分
        /// </summary>
        public GameObject Black
        {
            // Read-only access to the background object, so callers can toggle it.
            get
            {
                return this.black;
            }
        }

        /// <summary>
        /// ガイドテキスト
        /// </summary>
        public GameObject GuideText
        {
            // Read-only access to the guide text object, so callers can show, hide or animate it.
            get
            {
                return this.guideText;
            }
        }
    }
}
