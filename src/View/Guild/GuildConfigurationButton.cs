/*
 * Reports a configuration button click to the guild top handler; no data is carried.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildConfigurationButton : BaseButton<IGuildTopEventHandler>
 {
  public override void Execute(IGuildTopEventHandler controller)
  {
   controller.OnClickGuildConfigurationButton();
  }
 }
}
