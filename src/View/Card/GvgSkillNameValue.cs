/*
 * Displays a gvg skill name and rejects null or empty names with an error logged against this
 * component, so the previous name stays on screen.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキル名の表示のバリュー
    /// </summary>
    public class GvgSkillNameValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillNameValueText;

        /// <summary>
        /// Gvgスキルの名前のテキスト表示
        /// </summary>
        /// <param name="gvgSkillNameValueString"></param>
        public void SetGvgSkillNameValueView(string gvgSkillNameValueString)
        {
            if (string.IsNullOrEmpty(gvgSkillNameValueString))
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            gvgSkillNameValueText.text = gvgSkillNameValueString;
        }
    }
}
