/*
 * Bundles a guild with its list of title models for the title history view.
 */
using System.Collections.Generic;

namespace Alice.Model.Guild
{
    public class GuildTitleHistoryModel
    {
        /// <summary>
        /// These are public fields rather than private-setter properties, so callers can reassign
        /// them after construction.
        /// </summary>
        public GuildModel GuildModel;

        public List<GuildTitleModel> GuildTitleModelList;

        public GuildTitleHistoryModel(GuildModel guildModel,
                                      List<GuildTitleModel> guildTitleModelList)
        {
            this.GuildModel = guildModel;

            this.GuildTitleModelList = guildTitleModelList;
        }

        /// <summary>
        /// ギルドタイトルリストの存在を判定する
        /// </summary>
        /// <value><c>true</c> if exists guild title model list; otherwise, <c>false</c>.</value>
        public bool ExistsGuildTitleModelList
        {
            // The list must be non-null; an empty list gives false.
            get { return GuildTitleModelList.Count > 0; }
        }
    }
}
