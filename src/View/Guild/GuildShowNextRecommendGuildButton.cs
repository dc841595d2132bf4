/*
 * Asks the handler for players outside a guild to show the next recommended guild; it carries no
 * data.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
    public class GuildShowNextRecommendGuildButton : BaseButton<INotAffiliationGuildEventHandler>
    {
        public override void Execute(INotAffiliationGuildEventHandler controller)
        {
            controller.OnClickShowNextRecommendGuildButton();
        }
    }
}
