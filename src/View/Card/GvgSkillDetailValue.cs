/*
 * Shows a gvg skill's detail string and refuses null or empty input with a logged error, so the
 * previous text stays.
 */
namespace Alice.View.Card
{
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Gvgスキルの詳細の表示のバリュー
    /// </summary>
    public class GvgSkillDetailValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillDetailValueText;

        /// <summary>
        /// Gvgスキルの詳細のテキスト表示
        /// </summary>
        /// <param name="gvgSkillDetailValueString"></param>
        public void SetGvgSkillDetailValueView(string gvgSkillDetailValueString)
        {
            if (string.IsNullOrEmpty(gvgSkillDetailValueString))
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            // Calling ToString on a string yields the same instance, so the argument is shown
            // unchanged.
            gvgSkillDetailValueText.text = gvgSkillDetailValueString.ToString();
        }
    }
}
