/*
 * Shows a fixed colored rich-text label when the skill growth evolves, and clears the label
 * otherwise, so each call fully replaces the previous state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class GvgSupportSkillResultValue : MonoBehaviour
  {
    [SerializeField]
    private Text gvgSupportSkillResultValueText;

    /// <summary>
    /// スキル成長時、進化するか？
    /// </summary>
    /// <param name="isEvolution"></param>
    public void SetGvgSupportSkillResultValueView(bool isEvolution)
    {
      if (isEvolution)
        gvgSupportSkillResultValueText.text = "<color=#B42F00>進化</color>";
      else
        gvgSupportSkillResultValueText.text = string.Empty;
    }
  }
}
