/*
 * Reports a click that shows the tactics posting to the tactics description handler, with no
 * arguments.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildShowTacticsPostingButton : BaseButton<IGuildTacticsDescriptionEventHandler>
    {
        public override void Execute(IGuildTacticsDescriptionEventHandler controller)
        {
            controller.OnClickShowTacticsPostingButton();
        }
    }
}
