/*
 * Hides the one "off" button whose array index equals the given rank and shows all the others.
 */
using UnityEngine;

namespace Alice.View.GvgResult
{
    public class GvgRankTabMenuParts : MonoBehaviour
    {
        [SerializeField] private GameObject[] gvgRankMenuOffButtonList = null;

        public void SwitchRankTab(int selfGuildRank)
        {
            for (var i = 0; i < this.gvgRankMenuOffButtonList.Length; i++)
            {
                // A rank outside the array's range, such as -1 or Length, leaves every button
                // active.
                this.gvgRankMenuOffButtonList[i].SetActive(i != selfGuildRank);
            }
        }
    }
}
