/*
 * Holds a list of GuildInvitedToGuildModel entries together with the guild config, and lets
 * entries be dropped by guild id.
 */
using System.Collections.Generic;
using Alice.Data.Item;
using Alice.Model.Config;


namespace Alice.Model.Guild
{
    public class InvitationRequestModel
    {
        public InvitationRequestModel(List<GuildInvitedToGuildModel> guildInvitedToGuildList, GuildConfigModel guildConfigModel)
        {
            GuildInvitedToGuildList = guildInvitedToGuildList;
            GuildConfigModel = guildConfigModel;

        }
        public List<GuildInvitedToGuildModel> GuildInvitedToGuildList { get; private set; }
        public GuildConfigModel GuildConfigModel { get; private set; }

        public void RemoveRequestModelByGuildDataId(int guildDataId)
        {
            // Removes every entry for that guild by changing the list object passed to the
            // constructor in place. An unknown id removes nothing.
            GuildInvitedToGuildList.RemoveAll(model => model.GuildInvitedToGuildDataModel.GuildDataId == guildDataId);
        }
    }
}
