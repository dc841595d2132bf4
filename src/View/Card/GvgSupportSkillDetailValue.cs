/*
 * Shows a gvg support skill's detail string unchanged and rejects null or empty input with a
 * logged error, leaving the earlier detail text displayed.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキルの詳細の表示のバリュー
    /// </summary>
    public class GvgSupportSkillDetailValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSupportSkillDetailValueText;

        /// <summary>
        /// Gvgスキルの詳細のテキスト表示
        /// </summary>
        /// <param name="gvgSupportSkillDetailValueString"></param>
        public void SetGvgSupportSkillDetailValueView(string gvgSupportSkillDetailValueString)
        {
            if (string.IsNullOrEmpty(gvgSupportSkillDetailValueString))
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            gvgSupportSkillDetailValueText.text = gvgSupportSkillDetailValueString;
        }
    }
}
