/*
 * Controls the avatar rank up display on the quest result: Start hides both the avatar object and
 * its rank up effect, and each public method turns one of them on.
 */
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestResultAvatorView : MonoBehaviour
    {
        /// <summary>
        /// ランクアップ演出
        /// </summary>
        [Header("RankUP演出")]
        [SerializeField]
        private GameObject questResultAvator;

        [SerializeField]
        private GameObject effectQuestResultRankUp01;

        private void Start()
        {
            questResultAvator.SetActive(false);
            effectQuestResultRankUp01.SetActive(false);
        }

        public void SetOpenAvatorTransitionInView()
        {
            questResultAvator.SetActive(true);
        }

        public void SetOpenAvatorRankUpEffectView()
        {
            effectQuestResultRankUp01.SetActive(true);
        }
    }
}
