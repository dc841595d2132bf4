/*
 * Sizes a quest-skill experience bar from a current value over a total, both floats. When the
 * ratio is exactly 1, the bar and percentage label switch to their full variants. Unlike the
 * integer gauges, a single method sets bars and labels together, and the ratio is kept in a field.
 * A negative value or total is logged and ignored.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
  public class QuestSkillExpGauge : MonoBehaviour
  {
    // メーター初期化
    private float skillExpPercentGaugePercentage = 0;

    [SerializeField]
    private GameObject questSkillNextLevelExpPersentageValueText;
    [SerializeField]
    private GameObject questSkillNextLevelExpPersentageMaxValueText;

    [SerializeField]
    private GameObject questSkillExpGaugeNormalBar;
    [SerializeField]
    private GameObject questSkillExpGaugeMaxBar;

    // 実験スキルレベル%バーの最大長さ
    private float skillExpPercentGaugeBarMaxSize = 103;

    // 実験スキルレベル%バーの高さ
    private float skillExpPercentGaugeBarHeightSize = 16;

    /// <summary>
    /// クエストスキルExpパーセントゲージバーの作成
    /// </summary>
    /// <param name="questSkillExpPercentValue">現在のExpパーセント値</param>
    /// <param name="questSkillExpPercentTotalValue">Expパーセント最大値</param>
    public void SetQuestSkillExpPercentGaugeBar(float questSkillExpPercentValue, float questSkillExpPercentTotalValue)
    {

      if (questSkillExpPercentValue < 0 || questSkillExpPercentTotalValue < 0)
      {
        Debug.LogError("値が存在いない", this);
        return;
      }

      // パーセント計算
      skillExpPercentGaugePercentage = questSkillExpPercentValue / questSkillExpPercentTotalValue;

      // 一定以下（パーセントが１）であれば非表示
      questSkillExpGaugeNormalBar.SetActive(skillExpPercentGaugePercentage != 1);
      // Example: 30 of 60 gives 0.5, so the normal bar and label are shown and the bar becomes 0.5
      // × 103 = 51.5 wide and 16 high.
      questSkillNextLevelExpPersentageValueText.SetActive(skillExpPercentGaugePercentage != 1);
      questSkillNextLevelExpPersentageMaxValueText.SetActive(skillExpPercentGaugePercentage == 1);
      // The label written afterwards shows the raw current value with a percent sign, not the
      // ratio, so 30 of 60 reads "30%".
      questSkillExpGaugeMaxBar.SetActive(skillExpPercentGaugePercentage == 1);



      // 計算
      questSkillExpGaugeNormalBar.GetComponent<RectTransform>().sizeDelta = new Vector2(skillExpPercentGaugePercentage * skillExpPercentGaugeBarMaxSize, skillExpPercentGaugeBarHeightSize);
      // 画像の切り替わるためテキスト生成
      questSkillNextLevelExpPersentageValueText.GetComponent<Text>().text = questSkillExpPercentValue.ToString() + "%";
    }
  }
}
