/*
 * Writes the gold, silver and bronze reward counts as plain numbers into three text labels, in
 * that order.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    public class QuestBattleRewardListView : MonoBehaviour
    {
        [SerializeField] private Text reward1Text;
        [SerializeField] private Text reward2Text;
        [SerializeField] private Text reward3Text;
        
        void Start()
        {
        }

        /// <summary>
        /// Each call overwrites all three labels at once.
        /// </summary>
        public void updateRewardCount(int gold, int silver, int bronze)
        {
            reward1Text.text = gold.ToString();
            reward2Text.text = silver.ToString();
            reward3Text.text = bronze.ToString();
        }
    }
}
