/*
 * Writes a quest-skill level into one label with group separators, plainly for the current level
 * or inside a rich-text color tag for the level after growth. Negative levels are logged and
 * skipped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSkillLevelValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillLevelValueText;


    /// <summary>
    /// クエストスキルLv値の表示
    /// </summary>
    /// <param name="val">レベル値</param>
    public void SetQuestSkillLevelValueView(int questSkillLevelValueNum)
    {
      if (questSkillLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      questSkillLevelValueText.text = questSkillLevelValueNum.ToString("#,0");
    }

    /// <summary>
    /// クエストスキル成長後Lv値の表示
    /// </summary>
    /// <param name="val">レベル値</param>
    public void SetAfterQuestSkillLevelValueText(int questSkillLevelValueNum)
    {
      if (questSkillLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      // The tag renders as color only when rich text is enabled on the Text. Otherwise the markup
      // appears literally.
      questSkillLevelValueText.text = "<color=#B42F00>" + questSkillLevelValueNum.ToString("#,0") + "</color>";
    }
  }
}
