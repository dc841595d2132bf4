using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gvg
{
    /// <summary>
    /// チャットのテキストビュー
    /// </summary>
    public class ChatTextView : MonoBehaviour
    {
        /// <summary>
        /// チャット表示用テキスト
        /// </summary>
        [SerializeField] private Text chatText;

        /// <summary>
        /// チャットテキスト用
        /// </summary>
        public Text ChatText { get { return chatText; } }
    }
}
