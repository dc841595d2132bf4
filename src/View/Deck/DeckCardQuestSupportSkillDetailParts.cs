/*
 * Fills the support skill section of a deck-list card detail in a single call, handing each of
 * four values to its own view component and keeping no state of its own.
 */
using Alice.View.Card;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace Alice.View.Deck
{
    /// <summary>
    /// デッキ一覧カード詳細のモノガタリ補助スキル情報のパーツ
    /// </summary>
    public class DeckCardQuestSupportSkillDetailParts : MonoBehaviour
    {
        
        [SerializeField] [Header("モノガタリ補助スキル")]
        private QuestSupportSkillNameValue questSupportSkillNameValue;

        [SerializeField] 
        private QuestSupportSkillLevelValue questSupportSkillLevelValue;

        [SerializeField] 
        private QuestSupportSkillMaxLevelValue questSupportSkillMaxLevelValue;

        [SerializeField] 
        private QuestSupportSkillDetailValue questSupportSkillDetailValue;

        /// <summary>
        /// モノガタリ補助スキルのビューセット
        /// </summary>
        public void SetDeckCardQuestSupportSkillView(string skillNameValueString,
                                                     int skillLevelValueNum,
                                                     int skillMaxLevelValueNum,
                                                     string skillDetailValueString)
        {
            // No checks happen here and nothing is returned, so how null, empty or zero values
            // appear is decided inside each component's setter; the call order has no effect on
            // the result shown.
            questSupportSkillNameValue.SetQuestSupportSkillNameValueView(skillNameValueString);
            questSupportSkillLevelValue.SetQuestSupportSkillLevelValueView(skillLevelValueNum);
            questSupportSkillMaxLevelValue.SetQuestSupportSkillMaxLevelValueView(skillMaxLevelValueNum);
            questSupportSkillDetailValue.SetQuestSupportSkillDetailValueView(skillDetailValueString);
        }
    }
}
