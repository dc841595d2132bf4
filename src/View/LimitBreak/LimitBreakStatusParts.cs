/*
 * Writes the five limit break stats (max level, attack, defence, magic attack and magic defence)
 * into their Text fields. They appear either as single current values or as current→after pairs.
 * The four combat stats use the "#,0" format with group separators, while max level is written
 * plain. SetLimitBreakStatusProtecterView only hides the attack rows.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.LimitBreak
{
    /// <summary>
    /// 限界突破のステータス表示（最大レベル、攻撃、防御、魔攻、魔防）。合成後は突破前→突破後を表示
    /// </summary>
    public class LimitBreakStatusParts : MonoBehaviour
    {
        /// <summary>
        /// For example, attack 1200 and 1500 become "1,200→1,500" once each side is formatted.
        /// </summary>
        private const string afterValueFormat = "{0}→{1}";

        [SerializeField] private Text maxLevelValueText;
        [SerializeField] private Text attackValueText;
        [SerializeField] private Text defenceValueText;
        [SerializeField] private Text magicAttackValueText;
        [SerializeField] private Text magicDefenceValueText;

        /// <summary>
        /// 防具では表示しない攻撃ステータスの行
        /// </summary>
        [SerializeField] private GameObject attackStatusRoot;
        /// <summary>
        /// Magic attack row, hidden together with attackStatusRoot for protectors.
        /// </summary>
        [SerializeField] private GameObject magicAttackStatusRoot;

        /// <summary>
        /// "#,0" inserts the current culture's group separators and shows zero as "0"; for example
        /// 12000 becomes "12,000".
        /// </summary>
        public void SetLimitBreakStatusView(int maxLevel, int maxAttack, int maxDefence, int maxMagicAttack, int maxMagicDefence)
        {
            maxLevelValueText.text = maxLevel.ToString();
            attackValueText.text = maxAttack.ToString("#,0");
            defenceValueText.text = maxDefence.ToString("#,0");
            magicAttackValueText.text = maxMagicAttack.ToString("#,0");
            magicDefenceValueText.text = maxMagicDefence.ToString("#,0");
        }

        /// <summary>
        /// 防具：攻撃系ステータスを隠す
        /// </summary>
        public void SetLimitBreakStatusProtecterView()
        {
            // The rows are only deactivated here and nothing in this class activates them again,
            // so a view reused for another card type keeps them hidden.
            if (attackStatusRoot != null)
            {
                attackStatusRoot.SetActive(false);
            }
            if (magicAttackStatusRoot != null)
            {
                magicAttackStatusRoot.SetActive(false);
            }
        }

        public void SetAfterLimitBreakStatusView(int maxLevel, int maxAttack, int maxDefence, int maxMagicAttack, int maxMagicDefence,
            int afterMaxLevel, int afterMaxAttack, int afterMaxDefence, int afterMaxMagicAttack, int afterMaxMagicDefence)
        {
            // Max level is formatted without separators, unlike the other stats; for example 80
            // and 90 become "80→90".
            maxLevelValueText.text = string.Format(afterValueFormat, maxLevel, afterMaxLevel);
            attackValueText.text = string.Format(afterValueFormat, maxAttack.ToString("#,0"), afterMaxAttack.ToString("#,0"));
            defenceValueText.text = string.Format(afterValueFormat, maxDefence.ToString("#,0"), afterMaxDefence.ToString("#,0"));
            magicAttackValueText.text = string.Format(afterValueFormat, maxMagicAttack.ToString("#,0"), afterMaxMagicAttack.ToString("#,0"));
            magicDefenceValueText.text = string.Format(afterValueFormat, maxMagicDefence.ToString("#,0"), afterMaxMagicDefence.ToString("#,0"));
        }
    }
}
