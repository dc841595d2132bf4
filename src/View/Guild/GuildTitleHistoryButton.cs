/*
 * Reports a title history button click to the guild top handler, with no data.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildTitleHistoryButton : BaseButton<IGuildTopEventHandler>
    {
        public override void Execute(IGuildTopEventHandler controller)
        {
            controller.OnClickGuildTitleHistoryButton();
        }
    }
}
