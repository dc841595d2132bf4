/*
 * Asks the member list handler for the guild member list; it carries no data.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildGuildMemberListButton : BaseButton<IGuildMemberListEventHandler>
 {
  public override void Execute(IGuildMemberListEventHandler controller)
  {
   controller.OnClickGetGuildMemberList();
  }
 }
}
