/*
 * Declines a received join request by handing the stored request model to the join request
 * handler.
 */
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildJoinRequestDenyButton : BaseButton<IGuildReceiveJoinRequestEventHandler>
 {
  /// <summary>
  /// Null until SetGuildJoinRequestModel is called; Execute forwards it as is.
  /// </summary>
  private GuildJoinRequestModel guildJoinRequestModel;
  
  public override void Execute(IGuildReceiveJoinRequestEventHandler controller)
  {
   controller.OnClickGuildJoinRequestDenyButton(guildJoinRequestModel);
  }
  
  public void SetGuildJoinRequestModel(GuildJoinRequestModel guildJoinRequestModel)
  {
   this.guildJoinRequestModel = guildJoinRequestModel;
  }
 }
}
