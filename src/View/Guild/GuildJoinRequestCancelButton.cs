/*
 * Withdraws a join request by sending the stored guild's data id and name to the join request
 * handler.
 */
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildJoinRequestCancelButton : BaseButton<IGuildJoinRequestEventHandler>
 {
  private GuildModel guildModel;
  
  /// <summary>
  /// Needs SetGuildModel to have been called first, since it reads GuildDataModel.
  /// </summary>
  public override void Execute(IGuildJoinRequestEventHandler controller)
  {
   controller.OnClickJoinRequestCancelButton(guildModel.GuildDataModel.GuildDataId,guildModel.GuildDataModel.GuildName);
  }
  
  public void SetGuildModel(GuildModel guildModel)
  {
   this.guildModel = guildModel;
  }
 }
}
