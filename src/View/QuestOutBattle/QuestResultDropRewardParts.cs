/*
 * Shows one dropped reward as a treasure box of the right rarity and plays its opening effect in
 * steps. Initialize picks the box color, SetQuestResultDropRewardView shows the box and the
 * opening effect with its Animator off, and SetQuestResultDropRewardAnimationView turns the
 * Animator on to start the opening.
 */
using Alice.View.Card;
using Alice.View.Common;
using Alice.View.Item;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestResultDropRewardParts : MonoBehaviour
    {
        /// <summary>
        /// Count label format; a count of 3 gives "X3".
        /// </summary>
        private const string objectCountStr = "X{0}";

        /// <summary>
        /// オブジェクトprefab
        /// </summary>
        [Header("オブジェクトprefab")]
        [SerializeField]
        private ObjectPartView objectPartView;

        [SerializeField]
        private CardView cardView;

        [SerializeField]
        private ItemView itemView;

        [SerializeField]
        private Image viewBackgroundImage;

        [SerializeField]
        private Image objectDummyImage;

        [SerializeField]
        private Text objectCount;

        [SerializeField]
        [Header("開封演出")]
        private GameObject effectQuestResultTreasureOpen;

        /// <summary>
        /// 箱
        /// </summary>
        [Header("宝箱")]
        [SerializeField]
        private GameObject treasureBox;

        [SerializeField]
        [Header("宝箱色別リスト")]
        private GameObject[] treasureBoxList; 

        [SerializeField]
        private GameObject effectTreasureOpen;

        /// <summary>
        /// 開封演出側の表示の手間アイコン
        /// </summary>
        [Header("演出側画像")]
        [SerializeField]
        private Image treasureImage;

        /// <summary>
        /// 開封アイコン表示初期化
        /// </summary>
        public void Initialize(int rareNum)
        {
            // Only the box whose index equals rareNum is active; e.g. rareNum 2 of five shows the
            // third box, and a value outside the list hides them all.
            for(int i=0; i < treasureBoxList.Length; i++)
            {
                treasureBoxList[i].SetActive(i == rareNum);
            }
        }

        /// <summary>
        /// 開封アイコン表示
        /// </summary>
        public void SetQuestResultDropRewardView()
        {
            effectQuestResultTreasureOpen.SetActive(true);
            // The Animator is disabled so the effect holds still until
            // SetQuestResultDropRewardAnimationView enables it.
            effectQuestResultTreasureOpen.GetComponent<Animator>().enabled = false;
            treasureBox.SetActive(true);
            effectTreasureOpen.SetActive(false);
        }

        public void SetQuestResultDropRewardAnimationView()
        {
            effectQuestResultTreasureOpen.GetComponent<Animator>().enabled = true;
        }
    }
}
