/*
 * Shows a non-negative experience amount with digit grouping, leaving zero unstyled and wrapping
 * any other value in a rich-text color tag; a negative value is logged and the text is left as it
 * was.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Card
{
    /// <summary>
    /// カード画面で表示する経験値（値が0でない場合は赤色表示になる仕様）
    /// </summary>
    public class ExperienceValue : MonoBehaviour
    {
        // テキスト
        [SerializeField]
        private Text experienceValueText;

        /// <summary>
        /// 経験値のテキスト表示
        /// </summary>
        /// <param name="experienceValueNum"></param>
        public void SetExperienceValueView(int experienceValueNum)
        {
            if (experienceValueNum < 0)
            {
                Debug.LogError("値が存在しない",this);
                return;
            }

            if (experienceValueNum == 0)
            {
                experienceValueText.text = experienceValueNum.ToString("#,0");
            }
            else
            {
                // e.g. 2500 is written as "2,500" inside the color tag, while 0 stays a bare "0".
                experienceValueText.text = "<color=#B42F00FF>"  + experienceValueNum.ToString("#,0") + "</color>";
            }
        }
    }
}
