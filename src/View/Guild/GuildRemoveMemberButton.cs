/*
 * Removes a guild member by sending the user id and name from the stored GuildUserModel to the
 * member management handler.
 */
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildRemoveMemberButton : BaseButton<IGuildMemberManagementEventHandler>
    {
        private GuildUserModel guildUserModel;

        /// <summary>
        /// Reads GuildUserDataModel without a check, so SetGuildUserModel must run before a click.
        /// </summary>
        public override void Execute(IGuildMemberManagementEventHandler controller)
        {
            controller.OnClickRemoveMemberButton(guildUserModel.GuildUserDataModel.UserId
                , guildUserModel.GuildUserDataModel.Name);
        }
        
        public void SetGuildUserModel(GuildUserModel guildUserModel)
        {
            this.guildUserModel = guildUserModel;
        }
    }
}
