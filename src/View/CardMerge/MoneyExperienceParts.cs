/*
 * Writes experience and cost numbers as plain text, without digit grouping.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// コスト・経験値バーパーツ.
    /// </summary>
    public class MoneyExperienceParts : MonoBehaviour
    {
        /// <summary>コスト表示　テキスト部分.</summary>
        [SerializeField]
        private Text moneyValueText = null;

        ///<summary >経験値表示　テキスト部分.</summary>
        [SerializeField]
        private Text experienceValueText = null;

        /// <summary>
        /// 経験値を表示する.
        /// </summary>
        /// <param name="experienceValueNum">Experience value number.</param>
        public void SetExperienceValueText(int experienceValueNum)
        {
            // Zero as well as negative values log an error and leave the text unchanged, so this
            // text never shows 0.
            if (experienceValueNum <= 0)
            {
                Debug.LogError("値が存在いない");
                return;
            }
            experienceValueText.text = experienceValueNum.ToString();
        }

        /// <summary>
        /// Follows the same rule: only positive costs are written, so 1500 shows as 1500.
        /// </summary>
        public void SetMoneyValueText(int costMoneyValueNum)
        {
            if (costMoneyValueNum <= 0)
            {
                Debug.LogError("値が存在いない");
                return;
            }
            moneyValueText.text = costMoneyValueNum.ToString();
        }
    }
}
