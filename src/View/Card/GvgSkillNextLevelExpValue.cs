/*
 * Shows the experience a gvg skill needs for its next level as grouped digits, e.g. 3500 as
 * "3,500"; negative amounts are logged and the old text is kept.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキルの次のレベルまでの経験値の表示のバリュー
    /// </summary>
    public class GvgSkillNextLevelExpValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillNextLevelExpValueText;

        /// <summary>
        /// Gvgスキルの次のレベルまでの経験値のテキスト表示
        /// </summary>
        /// <param name="gvgSkillNextLevelExpValueNum"></param>
        public void SetGvgSkillNextLevelExpValueView(int gvgSkillNextLevelExpValueNum)
        {
            if (gvgSkillNextLevelExpValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            gvgSkillNextLevelExpValueText.text = gvgSkillNextLevelExpValueNum.ToString("#,0");
        }
    }
}
