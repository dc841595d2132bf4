/*
 * When executed, sends the guild name and comment typed into the enclosing creation popup, plus
 * the popup, to the handler for players who are not in a guild.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildCreateButton : BaseButton<INotAffiliationGuildEventHandler>
    {
        private GuildCreatingPopupParts popupView;
        
        /// <summary>
        /// The button must be placed under a GuildCreatingPopupParts for this lookup to succeed.
        /// </summary>
        private void Awake()
        {
            popupView = GetComponentInParent<GuildCreatingPopupParts>();
        }
        public override void Execute(INotAffiliationGuildEventHandler controller)
        {
            controller.OnClickGuildCreateButton(popupView.guildName,popupView.guildComment,popupView);
        }
    }
}
