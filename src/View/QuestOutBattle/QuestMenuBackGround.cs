/*
 * Shows the background at index backGroundType and hides the rest; e.g. type 1 with three entries
 * shows only entry 1, while any value out of range hides them all.
 */
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestMenuBackGround : MonoBehaviour
    {
        [Header("背景リスト")]
        [SerializeField]
        private GameObject[] questMenuBackGroundList;

        public void SetQuestMenuBackGroundView(int backGroundType)
        {
            for (int i = 0; i < questMenuBackGroundList.Length; i++)
            {
                questMenuBackGroundList[i].SetActive(i == backGroundType);
            }
        }
    }
}
