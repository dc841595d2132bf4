/*
 * Same pattern as the level display, applied to maximum levels. Start always calls Initialize,
 * which passes 66 for the story, arena and arena support texts through the private setter, the
 * only place these texts are written.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
    /// <summary>
    /// スキルマックスレベル
    /// </summary>
    public class SkillMaxLevelValue : MonoBehaviour
    {
        /// <summary>モノガタリスキルのマックスレベルテキスト</summary>
        [SerializeField] private Text questSkillMaxLevelValueText = null;
        /// <summary>コロシアムスキルのマックスレベルテキスト</summary>
        [SerializeField] private Text gvgSkillMaxLevelValueText = null;
        /// <summary>コロシアム補助スキルのマックスレベルテキスト</summary>
        [SerializeField] private Text gvgSupportSkillMaxLevelValueText = null;

        private void Start()
        {
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            SetSkillMaxLevelValueView(66, 66, 66);
        }

        /// <summary>
        /// スキルマックスレベルの更新
        /// </summary>
        private void SetSkillMaxLevelValueView(int questSkillMaxLevelValueNum, int gvgSkillMaxLevelValueNum, int gvgSupportSkillMaxLevelValueNum)
        {
            // If any of the three numbers is negative, an error is logged and none of the texts is
            // updated.
            if (questSkillMaxLevelValueNum < 0 || gvgSkillMaxLevelValueNum < 0 || gvgSupportSkillMaxLevelValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // Formatted with group separators and no decimals, so 66 shows as "66" and 1000 as
            // "1,000".
            questSkillMaxLevelValueText.text = questSkillMaxLevelValueNum.ToString("#,0");
            gvgSkillMaxLevelValueText.text = gvgSkillMaxLevelValueNum.ToString("#,0");
            gvgSupportSkillMaxLevelValueText.text = gvgSupportSkillMaxLevelValueNum.ToString("#,0");
        }
    }
}
