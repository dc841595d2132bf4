/*
 * Copies a quest-skill name into its label. A null or empty name is logged as an error and the
 * label keeps whatever name it had.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSkillNameValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillNameValueText;


    /// <summary>
    /// スキル表示テキスト
    /// </summary>
    /// <param name="questSkillNameValueString"></param>
    public void SetQuestSkillNameValueView(string questSkillNameValueString)
    {
      if (string.IsNullOrEmpty(questSkillNameValueString))
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      questSkillNameValueText.text = questSkillNameValueString;
    }


  }
}
