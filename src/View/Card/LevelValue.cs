using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  /// <summary>
  /// Shows the card level and, for MAX, prefixes the heading text.
  /// </summary>
  public class LevelValue : MonoBehaviour
  {
    [SerializeField]
    private Text levelValueText;

    [SerializeField]
    private Text levelHeadingText = null;

    private string baseHeadingText = null;


    /// <summary>
    /// Lv値の表示
    /// </summary>
    /// <param name="levelValueNum">レベル値</param>
    /// <param name="isMax">MAXか</param>
    public void SetLevelValueView(int levelValueNum, bool isMax = false)
    {
      if (levelValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      this.levelValueText.text = levelValueNum.ToString("#,0");

      // The heading is optional. With isMax, "最大" is shown before the heading's original text.
      if (levelHeadingText != null)
      {
        if (baseHeadingText == null)
        {
          baseHeadingText = levelHeadingText.text;
        }
        levelHeadingText.text = isMax ? baseHeadingText.Insert(0, "最大") : baseHeadingText;
      }
    }

  }
}
