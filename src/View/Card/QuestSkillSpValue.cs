/*
 * Shows a quest skill's use cost as a grouped number in one label. A negative cost is logged as an
 * error and leaves the label unchanged, and zero shows as 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSkillSpValue : MonoBehaviour
  {
    [SerializeField]
    private Text questSkillSpValueText;


    /// <summary>
    /// 使用コスト値の表示
    /// </summary>
    /// <param name="val">使用コスト値</param>
    public void SetQuestSkillSpValueView(int questSkillSpValueNum)
    {
      if (questSkillSpValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }
      
      this.questSkillSpValueText.text = questSkillSpValueNum.ToString("#,0");
    }

  }
}
