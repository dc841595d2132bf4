/*
 * Drives a support-skill experience gauge from an integer percentage. The bar method sets the
 * normal bar's width in proportion to the value, swaps between the normal and the full bar, and by
 * default passes the same value to the text method. The text method on its own swaps between the
 * normal and full percentage labels and writes "N%" into the normal one. Only exactly 100 counts
 * as full. Negative input is logged and ignored, so the previous display and stored value stay.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Card
{
  public class GvgSupportSkillExpGauge : MonoBehaviour
  {
    // 進化可能前の%テキスト
    [SerializeField]
    private GameObject gvgSupportSkillNextLevelExpPersentageValueText;
    // 進化可能時（MAX）の%テキスト
    [SerializeField]
    private GameObject gvgSupportSkillNextLevelExpPersentageMaxValueText;


    // 通常時バー
    [SerializeField]
    private GameObject gvgSupportSkillExpGaugeNormalBar;

    // 進化可能時の（MAX）バー
    [SerializeField]
    private GameObject gvgSupportSkillExpGaugeMaxBar;

    /// <summary>
    /// Last value accepted by the bar method. The text method does not update it, and it stays 0
    /// until a bar call succeeds.
    /// </summary>
    private int percentageValue;

    public int PercentageValue
    {
      get
      {
        return percentageValue;
      }
    }

    // GVGサポートスキルレベル%バーの最大長さ
    [SerializeField]
    private float skillExpPercentGaugeBarMaxSize = 103;
    // GVGサポートスキルレベル%バーの高さ
    private float skillExpPercentGaugeBarHeightSize = 16;

    /// <summary>
    /// GVGサポートスキルExpパーセントゲージバーの作成
    /// </summary>
    /// <param name="expPercentage">現在のExpパーセント値</param>
    /// <param name="isChangeText">Text側に値を反映させるか</param>
    public void SetGvgSupportSkillExpPercentGaugeBar(int expPercentage, bool isChangeText = true)
    {

      if (expPercentage < 0)
      {
        Debug.LogError("値が存在いない", this);
        return;
      }

      percentageValue = expPercentage;

      // パーセント計算
      float gvgSupportSkillExpGaugePercentage = expPercentage / 100.0f;

      // 一定以下（パーセントが１）であれば非表示
      gvgSupportSkillExpGaugeNormalBar.SetActive(gvgSupportSkillExpGaugePercentage != 1);
      // Example: 50 gives 0.5, so the normal bar stays visible with width 0.5 × 103 = 51.5 and
      // height 16. Only 100 gives exactly 1 and switches to the max bar.
      gvgSupportSkillExpGaugeMaxBar.SetActive(gvgSupportSkillExpGaugePercentage == 1);

      // 計算
      gvgSupportSkillExpGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(gvgSupportSkillExpGaugePercentage * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);

      // Text側に値を反映させる
      if (isChangeText)
      {
        SetGvgSupportSkillExpPercentGaugeText(expPercentage);
      }

    }


    /// <summary>
    /// GVGサポートスキルサンプルExpパーセントゲージテキストの作成
    /// </summary>
    /// <param name="expPercentage">現在のExpパーセント値</param>
    public void SetGvgSupportSkillExpPercentGaugeText(int expPercentage)
    {
      if (expPercentage < 0)
      {
        Debug.LogError("値が存在いない", this);
        return;
      }

      // パーセント計算
      float gvgSupportSkillExpGaugePercentage = expPercentage / 100.0f;

      // The normal label still gets the text below while it is hidden at 100.
      gvgSupportSkillNextLevelExpPersentageValueText.SetActive(gvgSupportSkillExpGaugePercentage != 1);
      gvgSupportSkillNextLevelExpPersentageMaxValueText.SetActive(gvgSupportSkillExpGaugePercentage == 1);


      // テキストに反映
      gvgSupportSkillNextLevelExpPersentageValueText.GetComponent<Text>().text = expPercentage.ToString() + "%";

    }
  }
}
