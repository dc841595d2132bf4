/*
 * Shows the amount needed for the next quest-skill level as a grouped number, e.g. 2500 as "2,500"
 * under a comma-grouping culture. A negative amount is logged and leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSkillNextLevelExpValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillNextLevelExpValueText;

    /// <summary>
    /// スキル次のレベルまで必要なぼたん
    /// </summary>
    /// <param name="questSkillNextLevelExpValueNum"></param>
    public void SetQuestSkillNextLevelExpValueView(int questSkillNextLevelExpValueNum)
    {
      if (questSkillNextLevelExpValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }
      questSkillNextLevelExpValueText.text = questSkillNextLevelExpValueNum.ToString("#,0");
    }
  }
}
