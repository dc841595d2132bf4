/*
 * Requests to join a guild, sending its data id, name and auto-accept flag, read from the stored
 * GuildModel.
 */
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildJoinRequestButton : BaseButton<IGuildJoinRequestEventHandler>
 {
  private GuildModel guildModel;
  
  /// <summary>
  /// Dereferences guildModel.GuildDataModel, so SetGuildModel must run before the first click.
  /// </summary>
  public override void Execute(IGuildJoinRequestEventHandler controller)
  {
   controller.OnClickJoinRequestButton(guildModel.GuildDataModel.GuildDataId,guildModel.GuildDataModel.GuildName,guildModel.GuildDataModel.IsAutoAccept);
  }
  
  public void SetGuildModel(GuildModel guildModel)
  {
   this.guildModel = guildModel;
  }
 }
}
