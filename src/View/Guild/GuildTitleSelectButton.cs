using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildTitleSelectButton : BaseButton<IGuildConfigurationEventHandler>
    {
        public override void Execute(IGuildConfigurationEventHandler controller)
        {
            controller.OnClickGuildTitleSelectButton();
        }
    }
}
