/*
 * Writes a support-skill level into one label, either plain or, for the post-growth value, wrapped
 * in a rich-text color tag. Both methods log and skip negative levels and use group separators.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class GvgSupportSkillLevelValue : MonoBehaviour
  {
    [SerializeField]
    private Text gvgSupportSkillLevelValueText;


    /// <summary>
    /// GVGサポートスキルLv値の表示
    /// </summary>
    /// <param name="val">レベル値</param>
    public void SetGvgSupportSkillLevelValueView(int gvgSupportSkillLevelValueNum)
    {
      if (gvgSupportSkillLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      gvgSupportSkillLevelValueText.text = gvgSupportSkillLevelValueNum.ToString("#,0");
    }

    /// <summary>
    /// GVGサポートスキル成長後Lv値の表示
    /// </summary>
    /// <param name="val">レベル値</param>
    public void SetAfterGvgSupportSkillLevelValueText(int gvgSupportSkillLevelValueNum)
    {
      if (gvgSupportSkillLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      // The tag only takes effect if the Text has rich text enabled. Zero is accepted and shows as
      // 0.
      gvgSupportSkillLevelValueText.text = "<color=#B42F00>" + gvgSupportSkillLevelValueNum.ToString("#,0") + "</color>";
    }
  }
}
