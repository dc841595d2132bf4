/*
 * Fills the result label with a fixed colored rich-text word when growth evolves the skill, and
 * empties it otherwise, so each call overwrites the earlier state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSkillResultValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillResultValueText;

    /// <summary>
    /// スキル成長時、進化するか？
    /// </summary>
    /// <param name="isEvolution"></param>
    public void SetQuestSkillResultValueView(bool isEvolution)
    {
      if (isEvolution)
        questSkillResultValueText.text = "<color=#B42F00>進化</color>";
      else
        questSkillResultValueText.text = string.Empty;
    }
  }
}
