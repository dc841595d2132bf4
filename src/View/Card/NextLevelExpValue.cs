/*
 * Shows the experience needed for the next level as a grouped number in one label. A negative
 * amount is logged as an error and the old text stays.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class NextLevelExpValue : MonoBehaviour
  {
    [SerializeField]
    private Text nextLevelExpValueText;

    /// <summary>
    /// 次のレベルまで必要な経験値
    /// </summary>
    /// <param name="nextLevelExpValueNum"></param>
    public void SetNextLevelExpValueView(int nextLevelExpValueNum)
    {
      if (nextLevelExpValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      this.nextLevelExpValueText.text = nextLevelExpValueNum.ToString("#,0");
    }
  }
}
