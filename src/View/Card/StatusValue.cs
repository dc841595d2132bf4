/*
 * Shows four status numbers (attack, defence, magic attack and magic defence); protector cards
 * show a dash in place of both attack values.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
    public class StatusValue : MonoBehaviour
    {
        [SerializeField, Header("ステータス")] private Text attackPowerValueText;
        [SerializeField] private Text defencePowerValueText;
        [SerializeField] private Text magicAttackPowerValueText;
        [SerializeField] private Text magicDefencePowerValueText;
        public void SetStatusValueView(
            int attackPowerValueNum, int defencePowerValueNum,
            int magicAttackPowerValueNum, int magicDefencePowerValueNum, 
            bool isProtecter=  false, bool isEvolution = false
            )
        {
            // This check runs before the protector branch, so a negative attack value rejects a
            // protector call even though that value is never shown.
            if (attackPowerValueNum < 0 || defencePowerValueNum < 0 || magicAttackPowerValueNum < 0 || magicDefencePowerValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // ファルネーゼの被攻撃数は「-」にして表示する
            if (isProtecter)
            {
                if (isEvolution)
                {
                    // 進化時は攻撃と魔法攻撃どちらも非表示にする
                    attackPowerValueText.gameObject.SetActive(false);
                    magicAttackPowerValueText.gameObject.SetActive(false);
                }
                defencePowerValueText.gameObject.SetActive(true);
                magicDefencePowerValueText.gameObject.SetActive(true);

                // The dashes are centred, and they are written even when the texts were just
                // hidden for evolution.
                attackPowerValueText.text = "-";
                attackPowerValueText.alignment = TextAnchor.UpperCenter;

                magicAttackPowerValueText.text = "-";
                magicAttackPowerValueText.alignment = TextAnchor.UpperCenter;
            }
            else
            {
                // This branch only writes text and leaves each attack text's active state and
                // alignment as they were.
                attackPowerValueText.text = attackPowerValueNum.ToString("#,0");

                magicAttackPowerValueText.text = magicAttackPowerValueNum.ToString("#,0");
            }
            // Defence values are written in both branches with group separators, for example 2500
            // as "2,500".
            defencePowerValueText.text = defencePowerValueNum.ToString("#,0");
            magicDefencePowerValueText.text = magicDefencePowerValueNum.ToString("#,0");
        }
    }
}
