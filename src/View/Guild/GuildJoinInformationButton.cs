/*
 * Reports a join information button click to the guild top handler, with no data.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildJoinInformationButton : BaseButton<IGuildTopEventHandler>
 {
  public override void Execute(IGuildTopEventHandler controller)
  {
   controller.OnClickJoinInformationButton();
  }
 }
}
