/*
 * Reports a click that hides the tactics posting to the tactics description handler; no data is
 * passed.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildHideTacticsPostingButton : BaseButton<IGuildTacticsDescriptionEventHandler>
    {
        public override void Execute(IGuildTacticsDescriptionEventHandler controller)
        {
            controller.OnClickHideTacticsPostingButton();
        }
    }
}
