/*
 * Shows a quest skill's lead time, given in seconds, as separate minutes and seconds labels. The
 * minutes heading and value are hidden when the minutes part is zero. A negative time is logged
 * and ignored.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSkillLeadTimeValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillLeadTimeMinutesHeadingText = null;
    [SerializeField]
    private Text questSkillLeadTimeMinutesValueText = null;
    [SerializeField]
    private Text questSkillLeadTimeSecondsValueText = null;

    public void SetQuestSkillLeadTimeValueView(int questSkillLeadTimeValueNum)
    {
      if (questSkillLeadTimeValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }
      // TimeSpanの生成
      TimeSpan time = TimeSpan.FromSeconds(questSkillLeadTimeValueNum);
      // With 125 seconds, Minutes is 2 and Seconds is 5. With 50, the minutes labels are hidden
      // and keep their stale text. Whole hours are not shown.
      if(0 < time.Minutes)
      {
        questSkillLeadTimeMinutesValueText.text = time.Minutes.ToString();
      }
      questSkillLeadTimeMinutesHeadingText.gameObject.SetActive(0 < time.Minutes);
      questSkillLeadTimeMinutesValueText.gameObject.SetActive(0 < time.Minutes);
      questSkillLeadTimeSecondsValueText.text = time.Seconds.ToString();
    }
  }
}
