/*
 * Writes three skill level numbers (story, arena and arena support) into text fields. The private
 * setter is called only by Initialize, which Start always runs with the fixed value 55 for all
 * three.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
    /// <summary>
    /// スキルレベル
    /// </summary>
    public class SkillLevelValue : MonoBehaviour
    {
        /// <summary>モノガタリ心の経験値レベルテキスト</summary>
        [SerializeField] private Text questSkillLevelValueText = null;
        /// <summary>コロシアム心の経験値レベルテキスト</summary>
        [SerializeField] private Text gvgSkillLevelValueText = null;
        /// <summary>コロシアム補助スキルのレベルテキスト</summary>
        [SerializeField] private Text gvgSupportSkillLevelValueText = null;

        private void Start()
        {
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary> 
        public void Initialize()
        {
            SetSkillLevelValueView(55, 55, 55);
        }

        /// <summary>
        /// スキルレベルの更新
        /// </summary>
        private void SetSkillLevelValueView(int questSkillLevelValueNum, int gvgSkillLevelValueNum, int gvgSupportSkillLevelValueNum)
        {
            // One negative number rejects the whole call, so none of the texts changes.
            if (questSkillLevelValueNum < 0 || gvgSkillLevelValueNum < 0 || gvgSupportSkillLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // "#,0" prints a whole number with group separators, for example 1234 as "1,234"; the
            // separator character follows the current culture.
            questSkillLevelValueText.text = questSkillLevelValueNum.ToString("#,0");
            gvgSkillLevelValueText.text = gvgSkillLevelValueNum.ToString("#,0");
            gvgSupportSkillLevelValueText.text = gvgSupportSkillLevelValueNum.ToString("#,0");
        }
    }
}
