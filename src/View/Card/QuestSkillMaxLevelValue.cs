/*
 * Shows a quest-skill maximum level in one label as a grouped number, or with an "Lv." prefix in
 * the limit-break form. SetActiveText toggles the label's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSkillMaxLevelValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillMaxLevelValueText = null;


    /// <summary>
    /// スキル成長Lv値の表示
    /// </summary>
    /// <param name="val">最大レベル値</param>
    public void SetQuestSkillMaxLevelValueView(int questSkillMaxLevelValueNum)
    {
      if (questSkillMaxLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      questSkillMaxLevelValueText.text = questSkillMaxLevelValueNum.ToString("#,0");
    }


    public void SetLimitBreakQuestSkillMaxLevelValueView(int questSkillMaxLevelValueNum)
    {
      if (questSkillMaxLevelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      // For example, 1500 becomes "Lv.1,500" under a comma-grouping culture. Negative input is
      // logged and leaves the previous text.
      questSkillMaxLevelValueText.text = "Lv." + questSkillMaxLevelValueNum.ToString("#,0");
    }

    public void SetActiveText(bool isActive)
    {
      // Toggling visibility leaves the text as it is, so showing the label again displays the last
      // written level.
      this.questSkillMaxLevelValueText.gameObject.SetActive(isActive);
    }
  }
}
