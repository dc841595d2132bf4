/*
 * Writes a quest skill's detail text into its label unchanged. A null or empty string is logged as
 * an error and the label keeps its earlier text.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Card
{
  public class QuestSkillDetailValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillDetailValueText;

    /// <summary>
    /// クエストスキルスキル詳細テキスト
    /// </summary>
    /// <param name="questSkillDetailValueString"></param>
    public void SetQuestSkillDetailValueView(string questSkillDetailValueString)
    {
      if (string.IsNullOrEmpty(questSkillDetailValueString))
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      this.questSkillDetailValueText.text = questSkillDetailValueString;
    }
  }
}
