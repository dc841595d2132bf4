/*
 * Rebuilds the guild ranking list from a list of models: Clear destroys the rows from the last
 * build, then each non-null model gets a row instantiated from the prefab and set up with a
 * zero-based ranking. Rows are kept in guildRankingList so the next Initialize can remove them.
 */
using System.Collections.Generic;
using Alice.Model.Guild;
using UnityEngine;

namespace Alice.View.GuildRanking
{
    public class GuildRankingListScrollView : MonoBehaviour
    {
        [SerializeField]
        GameObject guildRankingViewList;
        [SerializeField]
        private List<GameObject> guildRankingList;
        [SerializeField]
        private GameObject guildRankingListPrefab;

        public void Initialize(List<GuildRankingGuildModel> guildRankingGuildModelList)
        {
            Clear();
            var ranking = 0;
            GuildRankingGuildModel beforeData = null;
            foreach (var guildRankingGuildModel in guildRankingGuildModelList)
            {
                if (guildRankingGuildModel == null) continue;
                // A model whose points equal the previous row's keeps the previous ranking, so
                // tied guilds show the same place; for example, Ranking 3 and 4 with 500 points
                // each both get 2. The ranking != 0 check means a tie is not carried over from
                // ranking 0.
                if (ranking != 0 && beforeData != null && beforeData.GuildRankingGuildDataModel.GuildPoint == guildRankingGuildModel.GuildRankingGuildDataModel.GuildPoint)
                {
                    beforeData = guildRankingGuildModel;
                }else
                {
                    // Otherwise the ranking comes from the model's own Ranking, made zero-based.
                    ranking = guildRankingGuildModel.Ranking - 1;
                }

                if (guildRankingGuildModel == null) continue;
                AddListItem(guildRankingGuildModel, ranking);
                beforeData = guildRankingGuildModel;
            }
        }

        private void Clear()
        {
            // DestroyImmediate removes the rows at once rather than at the end of the frame,
            // before any new rows are added.
            guildRankingList.ForEach((prefab) => { DestroyImmediate(prefab); });
            guildRankingList.Clear();
        }

        private void AddListItem(GuildRankingGuildModel guildRankingGuildModel, int ranking)
        {
            var prefabInstance = Instantiate(guildRankingListPrefab, Vector3.zero, Quaternion.identity);
            prefabInstance.transform.SetParent(guildRankingViewList.transform,false);

            guildRankingList.Add(prefabInstance);
            var guildRankingGuild = guildRankingGuildModel.GuildRankingGuildDataModel;
            prefabInstance.GetComponent<GuildRankingList>().Initialize(guildRankingGuildModel);
            prefabInstance.GetComponent<GuildRankingList>().SetGuildRankingListView(guildRankingGuildModel.IsOwnGuild,ranking, guildRankingGuild.GuildName , guildRankingGuild.GuildLevel , guildRankingGuild.MemberNum , guildRankingGuild.GuildMasterName, guildRankingGuild.GuildPoint);
            
        }
    }
}
