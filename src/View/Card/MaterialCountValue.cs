/*
 * Shows an enhancement material count as "current/max" with group separators, e.g. 3 and 10 give
 * "3/10". Only the current count is checked, and a negative one is logged and leaves the text
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class MaterialCountValue : MonoBehaviour
  {
    [SerializeField, Header("枚数")]
    private Text materialCountValueText;

    /// <summary>
    /// 強化素材の枚数表示
    /// </summary>
    /// <param name="materialCountValueNum">枚数値</param>
    public void SetMaterialCountValueView(int materialCountValueNum, int materialCountmaxNum)
    {
      if (materialCountValueNum < 0)
      {
        Debug.LogError("強化素材数値が存在しない", this);
        return;
      }

      this.materialCountValueText.text = materialCountValueNum.ToString("#,0") + "/" + materialCountmaxNum.ToString("#,0");
    }
  }
}
