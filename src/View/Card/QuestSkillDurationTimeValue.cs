/*
 * Splits a quest-skill duration given in seconds into minutes and seconds labels, hiding the
 * minutes heading and value when the minutes part is zero. Negative durations are logged and
 * change nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Alice.View.Card
{
  public class QuestSkillDurationTimeValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillDurationTimeMinutesHeadingText = null;
    [SerializeField]
    private Text questSkillDurationTimeMinutesValueText = null;
    [SerializeField]
    private Text questSkillDurationTimeSecondsValueText = null;

    public void SetQuestSkillDurationTimeValueView(int questSkillDurationTimeValueNum)
    {
      if (questSkillDurationTimeValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }
      // TimeSpanの生成
      TimeSpan time = TimeSpan.FromSeconds(questSkillDurationTimeValueNum);
      // Minutes is the TimeSpan minutes component, so 90 gives 1 and 30, 45 hides minutes and
      // shows 45, and 3700 shows 1 and 40. The minutes text is only rewritten when nonzero.
      if (0 < time.Minutes)
      {
        questSkillDurationTimeMinutesValueText.text = time.Minutes.ToString();
      }
      questSkillDurationTimeMinutesHeadingText.gameObject.SetActive(0 < time.Minutes);
      questSkillDurationTimeMinutesValueText.gameObject.SetActive(0 < time.Minutes);
      questSkillDurationTimeSecondsValueText.text = time.Seconds.ToString();
    }
  }
}
