/*
 * Writes a quest support skill's detail text into its label. A null or empty string returns early
 * without logging anything, so the label silently keeps its previous text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSupportSkillDetailValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSupportSkillDetailValueText = null;

    /// <summary>
    /// クエストサポートスキルスキル詳細テキスト
    /// </summary>
    /// <param name="questSupportSkillDetailValueString"></param>
    public void SetQuestSupportSkillDetailValueView(string questSupportSkillDetailValueString)
    {
      if (string.IsNullOrEmpty(questSupportSkillDetailValueString))
      {
        return;
      }

      questSupportSkillDetailValueText.text = questSupportSkillDetailValueString;
    }
  }
}
