/*
 * Shows the amount needed for the next support-skill level as a grouped number, e.g. 12345 as
 * "12,345" under a comma-grouping culture. A negative amount is logged and the old text stays.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class GvgSupportSkillNextLevelExpValue : MonoBehaviour
  {
    [SerializeField]
    private Text gvgSupportSkillNextLevelExpValueText;

    /// <summary>
    /// GVGサポートスキル次のレベルまで必要なぼたん
    /// </summary>
    /// <param name="gvgSupportSkillNextLevelExpValueNum"></param>
    public void SetGvgSupportSkillNextLevelExpValueView(int gvgSupportSkillNextLevelExpValueNum)
    {
      if (gvgSupportSkillNextLevelExpValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }
      gvgSupportSkillNextLevelExpValueText.text = gvgSupportSkillNextLevelExpValueNum.ToString("#,0");
    }
  }
}
