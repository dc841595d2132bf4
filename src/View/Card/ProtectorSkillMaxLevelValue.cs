/*
 * Shows a protector-skill maximum level in one label, either as a bare number or, in the
 * limit-break form, prefixed with "Lv.". SetActiveText toggles the label's GameObject without
 * changing its text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class ProtectorSkillMaxLevelValue : MonoBehaviour
  {
    [SerializeField]
    private Text protectorSkillMaxLevelValueText = null;


    /// <summary>
    /// プロテクタースキルMAXLv値の表示
    /// </summary>
    /// <param name="val">最大レベル値</param>
    public void SetProtectorSkillMaxLevelValueView(int protectorSkillMaxLevelValueNum)
    {
      if (protectorSkillMaxLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      // This view writes the number without group separators, unlike the limit-break view, so 1200
      // shows as "1200" here but as "Lv.1,200" there under a comma-grouping culture.
      protectorSkillMaxLevelValueText.text = protectorSkillMaxLevelValueNum.ToString();
    }


    public void SetLimitBreakProtectorSkillMaxLevelValueView(int protectorSkillMaxLevelValueNum)
    {
      if (protectorSkillMaxLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      protectorSkillMaxLevelValueText.text = "Lv."+protectorSkillMaxLevelValueNum.ToString("#,0");
    }
    public void SetActiveText(bool isActive)
    {
      protectorSkillMaxLevelValueText.gameObject.SetActive(isActive);
    }
  }
}
