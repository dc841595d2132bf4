/*
 * Turns ranking records into GuildGvgEventRankingGuildModel objects. Each record is first wrapped
 * by the data model factory. The master's character model is then fetched from the character
 * repository using ids read from that wrapper. Both are combined with the viewer's guild id.
 * CreateList applies this to each record in input order.
 */
using System.Collections.Generic;
using Alice.Data.GvgEvent;
using Alice.Model.Character;
using Alice.Net.Http.Guild;
using Aries.Common;
using RenvaNix.Util;

namespace Alice.Model.Guild
{
    /// <summary>
    /// ギルドランキング用ギルドモデルFactory
    /// </summary>
    public class GuildGvgEventRankingGuildModelFactory : AriesSingleton<GuildGvgEventRankingGuildModelFactory>
    {
        public GuildGvgEventRankingGuildModelFactory() { }
        
        public GuildGvgEventRankingGuildModel Create(GvgEventRankingDataListRecord gvgEventRankingDataListRecord,int guildDataId)
        {
            var guildGvgEventRankingGuildDataModel = AriesSingleton<GuildGvgEventRankingGuildDataModelFactory>.Instance.Create(gvgEventRankingDataListRecord);
            // The lookup uses the master's user id and GvG character master id, with 0 as the
            // third argument. It runs once per record, so a list of 20 entries makes 20 repository
            // lookups.
            var characterModel = AriesSingleton<CharacterModelRepository>.Instance.GetByCharacterMstId(guildGvgEventRankingGuildDataModel.GuildMasterUserId, guildGvgEventRankingGuildDataModel.GuildMasterCharacterMstId, 0);
            return new GuildGvgEventRankingGuildModel(guildGvgEventRankingGuildDataModel, characterModel, guildDataId);
        }

        public List<GuildGvgEventRankingGuildModel> CreateList(GvgEventRankingDataListRecord[] gvgEventRankingDataListRecord, int guildDataId)
        {
            var list = new List<GuildGvgEventRankingGuildModel>();
            // When CollectionUtil.IsNullOrEmpty reports the array as null or empty, an empty list
            // is returned rather than null.
            if(CollectionUtil.IsNullOrEmpty(gvgEventRankingDataListRecord)) return list;

            foreach (var record in gvgEventRankingDataListRecord)
            {
                // Every entry gets the same viewer guild id, so each can work out IsOwnGuild for
                // itself.
                list.Add(Create(record, guildDataId));
            }
            return list;
        }
    }
}
