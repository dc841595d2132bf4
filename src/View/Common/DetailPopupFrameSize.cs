/*
 * Resizes a detail popup's left and right frames according to text length. SetHeight estimates a
 * line count, maps it to one of five heights, and for type "Art" also adds room for a button list
 * and moves that list.
 */
using UnityEngine;

namespace Alice.View.Common
{
    /// <summary>
    /// 枠のサイズ調整
    /// </summary>
    public class DetailPopupFrameSize : MonoBehaviour
    {
        /// <summary>
        /// Heights grow 35 per line from 260; any line count outside 1 to 5 uses Line5.
        /// </summary>
        public enum HeightSize
        {
            Line1 = 260,
            Line2 = 295,
            Line3 = 330,
            Line4 = 365,
            Line5 = 400,
        }
        /// <summary>
        /// Button offsets shrink 35 per line, the same step as the height, so the list follows the
        /// growing text area.
        /// </summary>
        public enum ButtonPos
        {
            Line1 = 170,
            Line2 = 135,
            Line3 = 100,
            Line4 = 65,
            Line5 = 30,            
        }
        private float heightChange;
        private float buttonPosChange;
        /// <summary>
        /// 1行のスタンダートな文字数
        /// </summary>
        public int oneLineTextLength = 22;

        /// <summary>
        /// ボタンサイズ
        /// </summary>
        public float buttonHeight = 120;

        /// <summary>
        /// 横幅
        /// </summary>
        private float widthBase = 374;
        [SerializeField]
        public Transform frameLeft;
        [SerializeField]
        public Transform frameRight;
        [SerializeField]
        public Transform ButtonList;
        /// <summary>
        /// 更新処理
        /// </summary>
        private void Update()
        {
        }

        /// <summary>
        /// 高さの変更
        /// </summary>
        /// <param name="textCount">テキストの文字数</param>
        /// <param name="type">スキルか道具化</param>
        public void SetHeight(int textCount, string type)
        {
            // Integer division plus one: 21 characters give 1 line, 22 give 2, and 50 give 50 / 22
            // + 1 = 3, which is Line3 (330).
            var height = textCount / oneLineTextLength + 1;
            // サイズの取得と変更
            var leftFrameRect = frameLeft.GetComponent(typeof(RectTransform)) as RectTransform;
            var rightFrameRect = frameRight.GetComponent(typeof(RectTransform)) as RectTransform;
            switch (height)
            {
                case 1:
                heightChange = (float)HeightSize.Line1;
                break;
                case 2:
                heightChange = (float)HeightSize.Line2;                
                break;
                case 3:
                heightChange = (float)HeightSize.Line3;                
                break;
                case 4:
                heightChange = (float)HeightSize.Line4;                
                break;
                case 5:
                heightChange = (float)HeightSize.Line5;
                break;
                case 6:
                heightChange = (float)HeightSize.Line5;
                break;             
                case 7:
                default:
                heightChange = (float)HeightSize.Line5;
                break;                             
            }
            if(type == "Art")
            {
                // Art popups get 50 + 40 + buttonHeight extra; with 3 lines and the default 120
                // that is 330 + 210 = 540.
                heightChange += 50;
                heightChange += 40 + buttonHeight;
                leftFrameRect.sizeDelta = new Vector2(widthBase, heightChange);
                rightFrameRect.sizeDelta = new Vector2(widthBase, heightChange);
                var buttonTransform = ButtonList.GetComponent(typeof(RectTransform)) as RectTransform;
                // There is no case past 5, so for six or more lines buttonPosChange keeps its
                // value from the previous call, or 0 if never set.
                switch (height)
                {
                    case 1:
                    buttonPosChange = (float)ButtonPos.Line1;
                    break;
                    case 2:
                    buttonPosChange = (float)ButtonPos.Line2;
                    break;
                    case 3:
                    buttonPosChange = (float)ButtonPos.Line3;
                    break;
                    case 4:
                    buttonPosChange = (float)ButtonPos.Line4;
                    break;
                    case 5:
                    buttonPosChange = (float)ButtonPos.Line5;
                    break;
                } 
                buttonTransform.anchoredPosition = new Vector3(0, buttonPosChange, 0);
                              
            } else {
            // Non-Art types only resize the frames; the button list is left where it is.
            leftFrameRect.sizeDelta = new Vector2(widthBase, heightChange);
            rightFrameRect.sizeDelta = new Vector2(widthBase, heightChange);
            }
        }
    }   
}
