/*
 * Shows a support-skill maximum level in one label, either as a bare grouped number or, in the
 * limit-break variant, prefixed with "Lv.". SetActiveText shows or hides the label's GameObject
 * without touching its content.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class GvgSupportSkillMaxLevelValue : MonoBehaviour
  {
    [SerializeField]
    private Text gvgSupportSkillMaxLevelValueText = null;


    /// <summary>
    /// GVGサポートスキルMAXLv値の表示
    /// </summary>
    /// <param name="val">最大レベル値</param>
    public void SetGvgSupportSkillMaxLevelValueView(int gvgSupportSkillMaxLevelValueNum)
    {
      if (gvgSupportSkillMaxLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      gvgSupportSkillMaxLevelValueText.text = gvgSupportSkillMaxLevelValueNum.ToString("#,0");
    }


    public void SetLimitBreakGvgSupportSkillMaxLevelValueView(int gvgSupportSkillMaxLevelValueNum)
    {
      if (gvgSupportSkillMaxLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      // For example, 1200 is written as "Lv.1,200" under a comma-grouping culture.
      gvgSupportSkillMaxLevelValueText.text = "Lv." + gvgSupportSkillMaxLevelValueNum.ToString("#,0");
    }

    public void SetActiveText(bool isActive)
    {
      // Hiding does not clear the text, so showing the label again reveals the last written value.
      gvgSupportSkillMaxLevelValueText.gameObject.SetActive(isActive);
    }
  }
}
