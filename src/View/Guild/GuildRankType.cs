/*
 * Shows the one image in guildRankList that matches a guild rank number.
 */
using UnityEngine;

namespace Alice.View.Guild
{
    public class GuildRankType : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] guildRankList;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(int guildRank)
        {
            SetGuildRankView(guildRank);
        }

        /// <summary>
        /// ギルドランク画像
        /// </summary>
        private void SetGuildRankView(int guildRankNum)
        {
            for (int i = 0; i < guildRankList.Length; i++)
            {
                // The rank is a zero-based index: rank 2 shows only the third image, and a rank
                // outside the list hides them all.
                guildRankList[i].SetActive(i == guildRankNum);
            }
        }
    }
}
