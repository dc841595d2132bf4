/*
 * Approves a guild invitation by passing the stored invited-to-guild model to the invited handler.
 */
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildInvitationApprovalButton : BaseButton<IGuildInvitedEventHandler>
 {
  
  /// <summary>
  /// Null until SetGuildInvitedToGuildModel is called; Execute forwards the stored value unchanged.
  /// </summary>
  private GuildInvitedToGuildModel guildInvitedToGuildModel;
  
  public override void Execute(IGuildInvitedEventHandler controller)
  {
   controller.OnClickInvitationApprovalButton(guildInvitedToGuildModel);
  }
  
  public void SetGuildInvitedToGuildModel(GuildInvitedToGuildModel guildInvitedToGuildModel)
  {
   this.guildInvitedToGuildModel = guildInvitedToGuildModel;
  }
 }
}
