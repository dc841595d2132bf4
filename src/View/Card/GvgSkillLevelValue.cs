/*
 * Writes a gvg skill level as grouped digits, either plain through SetGvgSkillLevelValueView or
 * inside a rich-text color tag through SetAfterGvgSkillLevelValueText for the evolved value. Both
 * write to one Text, so whichever is called last decides what shows. Both ignore negative input
 * after logging it.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキルのレベルの表示のバリュー
    /// </summary>
    public class GvgSkillLevelValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillLevelValueText;

        /// <summary>
        /// Gvgスキルのレベルのテキスト表示
        /// </summary>
        /// <param name="gvgSkillLevelValueNum"></param>
        public void SetGvgSkillLevelValueView(int gvgSkillLevelValueNum)
        {
            if (gvgSkillLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            gvgSkillLevelValueText.text = gvgSkillLevelValueNum.ToString("#,0");
        }

        /// <summary>
        /// 進化後の値をセットする
        /// </summary>
        /// <param name="gvgSkillLevelValueNum"></param>
        public void SetAfterGvgSkillLevelValueText(int gvgSkillLevelValueNum)
        {
            if (gvgSkillLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            // e.g. 12 is written as "12" wrapped in the color tag, replacing any plain level text.
            gvgSkillLevelValueText.text =
                "<color=#B42F00>" + gvgSkillLevelValueNum.ToString("#,0") + "</color>";
        }
    }
}
