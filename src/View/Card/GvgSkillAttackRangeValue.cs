/*
 * Puts a gvg skill's attack range string on a Text; a null or empty string logs an error with this
 * component as context and leaves the old text.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキルアタックレンジの表示のバリュー
    /// </summary>
    public class GvgSkillAttackRangeValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillAttackRangeValueText;

        /// <summary>
        /// Gvgスキルのアタックレンジのテキスト表示
        /// </summary>
        /// <param name="gvgSkillAttackRangeValueString"></param>
        public void SetGvgSkillAttackRangeValueView(string gvgSkillAttackRangeValueString)
        {
            if (string.IsNullOrEmpty(gvgSkillAttackRangeValueString))
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            // ToString on a string returns that same string, so this assigns the argument
            // unchanged.
            gvgSkillAttackRangeValueText.text = gvgSkillAttackRangeValueString.ToString();
        }
    }
}
