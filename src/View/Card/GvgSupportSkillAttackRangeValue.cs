/*
 * Shows a gvg support skill's attack range string as given; a null or empty string logs an error
 * with this component as context and returns, so the previous range stays visible.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    ///  Gvgスキルのアタックレンジの表示のバリュー
    /// </summary>
    public class GvgSupportSkillAttackRangeValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSupportSkillAttackRangeValueText;

        /// <summary>
        /// Gvgスキルのアタックレンジのテキスト表示
        /// </summary>
        /// <param name="gvgSupportSkillAttackRangeValueString"></param>
        public void SetGvgSupportSkillAttackRangeValueView(string gvgSupportSkillAttackRangeValueString)
        {
            if (string.IsNullOrEmpty(gvgSupportSkillAttackRangeValueString))
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            // Assigned directly, without formatting or ToString.
            gvgSupportSkillAttackRangeValueText.text = gvgSupportSkillAttackRangeValueString;
        }
    }
}
