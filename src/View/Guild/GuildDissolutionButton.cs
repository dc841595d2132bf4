/*
 * Passes a guild dissolution click, with no arguments, to the member management handler.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildDissolutionButton : BaseButton<IGuildMemberManagementEventHandler>
    {
        public override void Execute(IGuildMemberManagementEventHandler controller)
        {
            controller.OnClickGuildDissolutionButton();
        }
    }
}
