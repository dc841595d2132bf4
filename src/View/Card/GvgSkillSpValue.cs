/*
 * Writes a gvg skill's SP cost as grouped digits, so 1500 reads "1,500"; a negative value logs an
 * error with this component as context and leaves the text untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキルspの表示のバリュー
    /// </summary>
    public class GvgSkillSpValue: MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillSpValueText;

        /// <summary>
        /// Gvgスキルのspのテキスト表示
        /// </summary>
        /// <param name="gvgSkillSpValueNum"></param>
        public void SetGvgSkillSpValueView(int gvgSkillSpValueNum)
        {
            if (gvgSkillSpValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            gvgSkillSpValueText.text = gvgSkillSpValueNum.ToString("#,0");
        }
    }
}
