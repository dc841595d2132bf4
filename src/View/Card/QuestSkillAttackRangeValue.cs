/*
 * Writes a quest skill's attack range text into its label as given. A null or empty string is
 * logged as an error and leaves the previous text in place.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSkillAttackRangeValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillAttackRangeValueText;

    /// <summary>
    /// クエストスキル攻撃範囲タイプテキスト
    /// </summary>
    /// <param name="questSkillAttackRangeValueString"></param>
    public void SetQuestSkillAttackRangeValueView(string questSkillAttackRangeValueString)
    {
      if (string.IsNullOrEmpty(questSkillAttackRangeValueString))
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      questSkillAttackRangeValueText.text = questSkillAttackRangeValueString;
    }
  }
}
