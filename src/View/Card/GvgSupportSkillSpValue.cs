/*
 * Shows a support skill's use cost as a grouped number in one label. A negative cost is logged as
 * an error and the label keeps its previous text, while zero is shown as 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class GvgSupportSkillSpValue : MonoBehaviour
  {
    [SerializeField]
    private Text gvgSupportSkillSpValueText;


    /// <summary>
    /// 使用コスト値の表示
    /// </summary>
    /// <param name="val">使用コスト値</param>
    public void SetGvgSupportSkillSpValueView(int gvgSupportSkillSpValueNum)
    {
      if (gvgSupportSkillSpValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      this.gvgSupportSkillSpValueText.text = gvgSupportSkillSpValueNum.ToString("#,0");
    }

  }
}
