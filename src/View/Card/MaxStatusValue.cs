/*
 * Fills four labels with maximum attack, defence, magic attack and magic defence, each written as
 * a grouped number such as 12,345 under a comma-grouping culture.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class MaxStatusValue : MonoBehaviour
  {
    [SerializeField, Header("最大ステータス")]
    private Text maxAttackPowerValueText;
    [SerializeField]
    private Text maxDefencePowerValueText;
    [SerializeField]
    private Text maxMagicAttackPowerValueText;
    [SerializeField]
    private Text maxMagicDefencePowerValueText;

    /// <summary>
    /// 最大ステータスの表示
    /// </summary>
    /// <param name="maxAttackPowerValueNum">最大ステータスの表示</param>
    public void SetMaxStatusValueView(int maxAttackPowerValueNum, int maxDefencePowerValueNum, int maxMagicAttackPowerValueNum, int maxMagicDefencePowerValueNum)
    {
      // One negative stat rejects the whole call before any label is written, so one call never
      // leaves the four labels with a mix of old and new values.
      if (maxAttackPowerValueNum < 0 || maxDefencePowerValueNum < 0 || maxMagicAttackPowerValueNum < 0 || maxMagicDefencePowerValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      this.maxAttackPowerValueText.text = maxAttackPowerValueNum.ToString("#,0");
      this.maxDefencePowerValueText.text = maxDefencePowerValueNum.ToString("#,0");
      this.maxMagicAttackPowerValueText.text = maxMagicAttackPowerValueNum.ToString("#,0");
      this.maxMagicDefencePowerValueText.text = maxMagicDefencePowerValueNum.ToString("#,0");
    }
  }
}
