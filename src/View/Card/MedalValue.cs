/*
 * Shows a medal count with group separators. It is plain when zero and wrapped in a rich-text
 * color tag when positive. A negative count is logged and the label is left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class MedalValue : MonoBehaviour
  {
    [SerializeField]
    private Text medalValueText;

    /// <summary>
    /// メダルの値表示
    /// </summary>
    /// <param name="medalValueNum">メダル値</param>
    public void SetMedalValueView(int medalValueNum)
    {
      if (medalValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }
      if(medalValueNum == 0)
      {
        medalValueText.text = medalValueNum.ToString("#,0");
      }
      else
      {
        medalValueText.text = "<color=#DA4714>" + medalValueNum.ToString("#,0") + "</color>";
      }
    }
  }
}
