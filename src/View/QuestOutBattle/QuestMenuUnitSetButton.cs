/*
 * Shows or hides the badge image on the co-op unit button.
 */
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestMenuUnitSetButton : MonoBehaviour
    {
        [Header("共闘バッチ")]
        [SerializeField]
        private GameObject questBatchImage;

        /// <summary>
        /// The badge starts hidden and appears only after a later call with true, such as from
        /// QuestMenuView.SetQuestMenuView.
        /// </summary>
        private void Start()
        {
            SetQuestMenuUnitSetButtonView(false);
        }

        /// <summary>
        /// 共闘部分勢ぞろいかどうか
        /// </summary>
        /// <param name="isUnitSet"></param>
        public void SetQuestMenuUnitSetButtonView(bool isUnitSet)
        {
            questBatchImage.SetActive(isUnitSet);
        }
    }
}
