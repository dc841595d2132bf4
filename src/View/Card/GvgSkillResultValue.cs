/*
 * Shows whether a gvg skill enhancement evolved the skill: a colored evolution label when true and
 * an empty text otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// Gvgスキルの強化結果の表示のバリュー
    /// </summary>
    public class GvgSkillResultValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text gvgSkillResultValueText;

        /// <summary>
        /// Gvgスキルの進化のテキスト表示
        /// </summary>
        /// <param name="isEvolution"></param>
        public void SetGvgSkillResultValueView(bool isEvolution)
        {
            if (isEvolution)
            {
                gvgSkillResultValueText.text = "<color=#B42F00>進化</color>";
            }
            else
            {
                // False clears any earlier label, so a component reused after an evolution shows
                // nothing.
                gvgSkillResultValueText.text = string.Empty;
            }
        }
    }
}
