/*
 * Passes a leave-guild click, with no arguments, to the member management handler.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildLeaveButton : BaseButton<IGuildMemberManagementEventHandler>
    {
        public override void Execute(IGuildMemberManagementEventHandler controller)
        {
            controller.OnClickGuildLeaveButton();
        }
    }
}
