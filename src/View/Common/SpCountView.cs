/// SPの残量表示
/// ・デッキ編成ScreenのSPの残量
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Common
{
    /// <summary>
    /// Displays an SP count as rich text in spNum.
    /// </summary>
    public class SpCountView : MonoBehaviour
    {
        [SerializeField]
        private GameObject numImage1, numImage2;
        [SerializeField]private int initSp;

        [SerializeField]
        private Color baseSpColor;

        [SerializeField]
        private Color changeSpColor;

        [HideInInspector]
        public int nowSp; // 現在選択されているカードのコスト

        [SerializeField]
        private Text spNum;

        private string spNumChangeColorCode = "#000000ff";

        /// <summary>
        /// Both number images start hidden; the text is only set when initSp is nonzero, so
        /// otherwise it keeps its scene value.
        /// </summary>
        void Start()
        {
            this.numImage1.SetActive(false);
            this.numImage2.SetActive(false);
            if (this.initSp != 0) this.SetSpCount(this.initSp, false);
        }

        /// <summary>
        /// テキストを変更
        /// </summary>
        public void SetSpCount(int sp, bool isChanged)
        {
            // The number is wrapped in a color tag, so sp 5 becomes "<color=#000000ff>5</color>";
            // the tag only takes effect if the Text has rich text enabled.
            this.spNum.text = $"<color=" + this.spNumChangeColorCode + ">" + sp + "</color>";
        }

    }
}
