/*
 * Writes a card's current level into a bracketed label, colouring the number by whether it meets a
 * required level, and can prefix the heading when the card is at max.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// 素材不足用のカードレベル値.
    /// </summary>
    public class MaterialShortageCardLevelValue : MonoBehaviour
    {
        /// <summary> レベル表示　テキスト部分.</summary>
        [SerializeField]
        private Text levelValueText = null;

        [SerializeField]
        private Text levelHeadingText = null;

        /// <summary>
        /// レベルを表示する.
        /// </summary>
        /// <param name="levelValueNum">Level value number.</param>
        public void SetLevelValueView(int levelValueNum, int materialShortageLevelValueNum, bool isMax = false)
        {
            // A negative level logs an error and leaves both texts as they were.
            if (levelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            //　レベル表示
            levelValueText.text = "(現在Lv.";
            // A level at or above the required level gets the first colour, anything lower the
            // second. Example: level 30 against 40 takes the second.
            if (levelValueNum >= materialShortageLevelValueNum)
            {
                levelValueText.text += "<color=#382F28FF>" + levelValueNum + "</color>";
            }
            else
            {
                levelValueText.text += "<color=#B42F00FF>" + levelValueNum + "</color>";
            }
            levelValueText.text += ")";
            // 最大時に"最大"をつける
            if (isMax && levelHeadingText != null)
            {
                // Inserted in front of the heading's current text, and only when a heading is
                // assigned.
                levelHeadingText.text = levelHeadingText.text.Insert(0, "最大");
            }

        }
    }
}
