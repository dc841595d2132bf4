/*
 * Writes a character count into a header text. A negative count logs an error and leaves the
 * previous text on screen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.Controller.Deck
{
    /// <summary>
    /// デッキジョブ選択ヘッダパーツ.
    /// </summary>
    public class DeckJobSelectHeaderParts : MonoBehaviour
    {
        // キャラクター数.
        [SerializeField]
        private Text getJobValueText;

        /// <summary>
        /// 初期化.
        /// </summary>
        /// <param name="characterModelCount">キャラクター数.</param>
        public void Initialize(int characterModelCount)
        {
            // 取得職人数.
            this.SetGetJobValueNumText(characterModelCount);
        }

        /// <summary>
        /// 取得職人数.
        /// </summary>
        /// <param name="getJobValueNum">職人取得数.</param>
        private void SetGetJobValueNumText(int getJobValueNum)
        {
            // nullチェック.
            if (getJobValueNum < 0)
            {
                // Negative values count as missing; this component is passed as the log context,
                // and the text is not changed.
                Debug.LogError("値が存在しない", this);
                return;
            }

            // Zero is accepted; for example, 12 shows as "12" with no grouping.
            getJobValueText.text = getJobValueNum.ToString();
        }
    }
}
