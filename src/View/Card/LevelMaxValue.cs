/*
 * Writes a maximum level into one label with group separators and can hide or show that label's
 * GameObject. A negative level is logged and the text stays as it was.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class LevelMaxValue : MonoBehaviour
  {
    [SerializeField]
    private Text levelMaxValueText;

    /// <summary>
    /// 最大Lv値の表示
    /// </summary>
    /// <param name="levelMaxValueNum">最大Lv値</param>
    public void SetLevelMaxValueView(int levelMaxValueNum)
    {
      if (levelMaxValueNum < 0)
      {
        Debug.LogError("値が存在しない", this);
        return;
      }

      this.levelMaxValueText.text = levelMaxValueNum.ToString("#,0");
    }

    public void SetActiveText(bool isActive)
    {
      levelMaxValueText.gameObject.SetActive(isActive);
    }
  }
}
