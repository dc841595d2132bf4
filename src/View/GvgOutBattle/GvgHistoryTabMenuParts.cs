/*
 * Highlights one history tab: at each tab index the on button shows only for the chosen type and
 * the off button shows for every other index.
 */
using Alice.Model.GvgOutBattle;
using UnityEngine;

namespace Alice.View.GvgOutBattle
{
    public class GvgHistoryTabMenuParts : MonoBehaviour
    {
        [SerializeField] GameObject[] gvgHistoryMenuOnButtonList;

        [SerializeField] GameObject[] gvgHistoryMenuOffButtonList;

        public void SwitchGvgHistoryTab(GvgBattleHistoryType gvgBattleHistoryType)
        {
            // The loop length comes from the off array, so the on array must be at least as long;
            // the enum's int value is the index that counts as selected.
            for (var i = 0; i < gvgHistoryMenuOffButtonList.Length; ++i)
            {
                gvgHistoryMenuOffButtonList[i].SetActive(i != (int)gvgBattleHistoryType);
                gvgHistoryMenuOnButtonList[i].SetActive(i == (int)gvgBattleHistoryType);
            }
        }
    }
}
