/*
 * Initialize must run first. It fixes how many chests are used, sets each with its drop's treasure
 * box type, and hides the rest. SetOpenDropRewardPartsList and the animation then touch only those
 * chests. The animation starts a coroutine that plays one chest at a time, waiting waitTime
 * seconds after each.
 */
using System.Collections;
using Alice.Model.QuestOutBattle;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Treasure chests of the result screen, one per enemy drop: Initialize colours them, the open
    /// step shows them closed, and the animation opens them one by one.
    /// </summary>
    public class QuestResultDropRewardList : MonoBehaviour
    {
        [SerializeField, Header("ドロップ報酬リスト")]
        private QuestResultDropRewardParts[] questResultDropRewardPartsList;

        // 演出用待機時間
        [SerializeField]
        private float waitTime = 0.2f;

        private int dropRewardCount;

        public void Initialize(QuestResultModel questResultModel)
        {
            var enemyRewardModelList = questResultModel.EnemyRewardModelList;
            // The count is capped by the chest slots: 5 drops with 3 slots use 3 chests and ignore
            // the last 2 drops. A null drop list hides every chest.
            dropRewardCount = enemyRewardModelList == null ? 0 : Mathf.Min(enemyRewardModelList.Count, questResultDropRewardPartsList.Length);
            for (var index = 0; index < questResultDropRewardPartsList.Length; index++)
            {
                var parts = questResultDropRewardPartsList[index];
                if (index >= dropRewardCount)
                {
                    parts.gameObject.SetActive(false);
                    continue;
                }
                parts.gameObject.SetActive(true);
                parts.Initialize(enemyRewardModelList[index].TreasureBoxType);
            }
        }

        /// <summary>
        /// 開封アイコン表示
        /// </summary>
        public void SetOpenDropRewardPartsList()
        {
            for (var index = 0; index < dropRewardCount; index++)
            {
                questResultDropRewardPartsList[index].SetQuestResultDropRewardView();
            }
        }

        /// <summary>
        /// ドロップ報酬リスト演出
        /// </summary>
        public void SetStartOpenDropRewardPartsListAnimation()
        {
            StartCoroutine(OpenDropRewardPartsList());
        }

        private IEnumerator OpenDropRewardPartsList()
        {
            for (var index = 0; index < dropRewardCount; index++)
            {
                questResultDropRewardPartsList[index].SetQuestResultDropRewardAnimationView();
                // The wait follows every chest, including the last. So 3 chests take about 0.6
                // seconds with the default 0.2.
                yield return new WaitForSeconds(waitTime);
            }
        }
    }
}
