/*
 * Drives a protector-skill experience gauge from an integer percentage. The bar method stores the
 * value, scales the normal bar's width to it, picks the normal or full bar, and by default also
 * updates the labels through the text method. The text method can be called alone to refresh only
 * the labels. A value of exactly 100 selects the full variants. Negative values are logged and
 * change nothing.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Card
{
  public class ProtectorSkillExpGauge : MonoBehaviour
  {
    // 進化可能前の%テキスト
    [SerializeField]
    private GameObject protectorSkillNextLevelExpPersentageValueText;
    // 進化可能時（MAX）の%テキスト
    [SerializeField]
    private GameObject protectorSkillNextLevelExpPersentageMaxValueText;


    // 通常時バー
    [SerializeField]
    private GameObject protectorSkillExpGaugeNormalBar;

    // 進化可能時の（MAX）バー
    [SerializeField]
    private GameObject protectorSkillExpGaugeMaxBar;

    /// <summary>
    /// Updated only by a successful bar call and read through PercentageValue. It is 0 before any
    /// such call.
    /// </summary>
    private int percentageValue;

    public int PercentageValue
    {
      get
      {
        return percentageValue;
      }
    }
    
    // プロテクタースキルレベル%バーの最大長さ
    [SerializeField]
    private float skillExpPercentGaugeBarMaxSize = 103;
    // プロテクタースキルレベル%バーの高さ
    private float skillExpPercentGaugeBarHeightSize = 16;

    /// <summary>
    /// プロテクタースキルExpパーセントゲージバーの作成
    /// </summary>
    /// <param name="expPercentage">現在のExpパーセント値</param>
    /// <param name="isChangeText">Text側に値を反映させるか</param>
    public void SetProtectorSkillExpPercentGaugeBar(int expPercentage, bool isChangeText = true)
    {

      if (expPercentage < 0)
      {
        Debug.LogError("値が存在いない", this);
        return;
      }

      percentageValue = expPercentage;

      // パーセント計算
      float protectorSkillExpGaugePercentage = expPercentage / 100.0f;

      // 一定以下（パーセントが１）であれば非表示
      protectorSkillExpGaugeNormalBar.SetActive(protectorSkillExpGaugePercentage != 1);
      // Example: 25 gives 0.25, so the normal bar is shown at 0.25 × 103 = 25.75 wide and 16 high.
      // Only 100 equals 1 and shows the max bar instead.
      protectorSkillExpGaugeMaxBar.SetActive(protectorSkillExpGaugePercentage == 1);

      // 計算
      protectorSkillExpGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(protectorSkillExpGaugePercentage * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);

      // Text側に値を反映させる
      if (isChangeText)
      {
        SetProtectorSkillExpPercentGaugeText(expPercentage);
      }

    }


    /// <summary>
    /// プロテクタースキルサンプルExpパーセントゲージテキストの作成
    /// </summary>
    /// <param name="expPercentage">現在のExpパーセント値</param>
    public void SetProtectorSkillExpPercentGaugeText(int expPercentage)
    {
      if (expPercentage < 0)
      {
        Debug.LogError("値が存在いない", this);
        return;
      }

      // パーセント計算
      float protectorSkillExpGaugePercentage = expPercentage / 100.0f;

      // At 100 the normal label is hidden but still receives the "100%" text written below.
      protectorSkillNextLevelExpPersentageValueText.SetActive(protectorSkillExpGaugePercentage != 1);
      protectorSkillNextLevelExpPersentageMaxValueText.SetActive(protectorSkillExpGaugePercentage == 1);


      // テキストに反映
      protectorSkillNextLevelExpPersentageValueText.GetComponent<Text>().text = expPercentage.ToString() + "%";

    }
  }
}
