/*
 * Stores a title master id and sends it to the title select handler to open a confirmation popup.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildSelectTitleConfirmPopupButton : BaseButton<IGuildTitleSelectEventHandler>
    {
        /// <summary>
        /// Starts at 0; GuildTitleSelectView.SetUI fills it with the title's master id.
        /// </summary>
        private int guildTitlMstId = 0;

        public void Set(int guildTitlMstId)
        {
            this.guildTitlMstId = guildTitlMstId;
        }
        
        public override void Execute(IGuildTitleSelectEventHandler controller)
        {
            controller.OnClickGuildSelectTitleConfirmPopupButton(guildTitlMstId);
        }
    }
}
