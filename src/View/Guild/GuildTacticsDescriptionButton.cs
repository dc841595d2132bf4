/*
 * Reports a tactics description button click to the guild top handler; no data is passed.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildTacticsDescriptionButton : BaseButton<IGuildTopEventHandler>
    {
        public override void Execute(IGuildTopEventHandler controller)
        {
            controller.OnClickGuildTacticsDescriptionButton();
        }
    }
}
