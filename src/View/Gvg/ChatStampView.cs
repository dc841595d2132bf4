using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Gvg
{
    /// <summary>
    /// チャットのスタンプビュー
    /// </summary>
    public class ChatStampView : MonoBehaviour
    {
        /// <summary>
        /// スタンプ表示用画像
        /// </summary>
        [SerializeField] private Image stamp;

        /// <summary>
        /// スタンプ公開用
        /// </summary>
        public Image Stamp { get { return stamp; } }
    }
}
