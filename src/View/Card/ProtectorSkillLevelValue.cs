/*
 * Writes a protector-skill level into one label, either plain or, for the level after growth,
 * inside a rich-text color tag. Negative levels are logged and skipped, and both forms use group
 * separators.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class ProtectorSkillLevelValue : MonoBehaviour
  {
    [SerializeField]
    private Text protectorSkillLevelValueText;


    /// <summary>
    /// プロテクタースキルLv値の表示
    /// </summary>
    /// <param name="val">レベル値</param>
    public void SetProtectorSkillLevelValueView(int protectorSkillLevelValueNum)
    {
      if (protectorSkillLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      protectorSkillLevelValueText.text = protectorSkillLevelValueNum.ToString("#,0");
    }

    /// <summary>
    /// プロテクタースキル成長後Lv値の表示
    /// </summary>
    /// <param name="val">レベル値</param>
    public void SetAfterProtectorSkillLevelValueText(int protectorSkillLevelValueNum)
    {
      if (protectorSkillLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      // The color tag needs rich text enabled on the Text component to render as color rather than
      // as literal markup.
      protectorSkillLevelValueText.text = "<color=#B42F00>" + protectorSkillLevelValueNum.ToString("#,0") + "</color>";
    }
  }
}
