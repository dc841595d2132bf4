/*
 * Sends the stored title master id and popup to the set-title handler when executed.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildSetTitleButton : BaseButton<IGuildSetTitleEventHandler>
    {
        private int guildTitlMstId = 0;
        private PopupView popupView;

        /// <summary>
        /// GuildTitleSelectConfirmPopupView.SetUI calls this with either the title's own id or its
        /// reset id, and with itself as the popup.
        /// </summary>
        public void Set(int guildTitlMstId,PopupView popupView)
        {
            this.guildTitlMstId = guildTitlMstId;
            this.popupView = popupView;
        }
        
        public override void Execute(IGuildSetTitleEventHandler controller)
        {
            controller.OnClickGuildSetTitleButton(guildTitlMstId,popupView);
        }
    }
}
