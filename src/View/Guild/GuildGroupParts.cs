/*
 * Builds guild ranking cards by instantiating a prefab under a container object and remembering
 * each copy in a serialized list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Alice.View.Guild
{
    public class GuildGroupParts : MonoBehaviour
    {
        [SerializeField]
        private GameObject setGuildRankingGuildInstance;
        [SerializeField]
        private GameObject guildRankingGuild;
        [SerializeField]
        private List<GameObject> guildRankingGuildPartsList = new List<GameObject>();
        public void SetGuildRankingCard(int guildRankingGuildPartsListValue)
        {
            // Each call appends this many new cards and never removes earlier ones, so two calls
            // with 3 give 6 cards; zero or negative counts create nothing.
            for(int i = 0;i <  guildRankingGuildPartsListValue; i++)
            {
                var guildRankingGuildPrefabInstance = Instantiate(guildRankingGuild);
                // Passing false keeps the prefab's local layout values relative to the new parent
                // instead of preserving its world position.
                guildRankingGuildPrefabInstance.transform.SetParent(setGuildRankingGuildInstance.transform, false);
                guildRankingGuildPartsList.Add(guildRankingGuildPrefabInstance);
            }
        }


    }
}
