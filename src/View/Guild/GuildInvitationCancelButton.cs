/*
 * Cancels an invitation by handing the stored member model to the invitation handler when
 * executed.
 */
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildInvitationCancelButton : BaseButton<IGuildInvitationEventHandler>
 {
  /// <summary>
  /// Null until SetGuildInvitationMemberModel is called; Execute passes the stored reference.
  /// </summary>
  private GuildInvitationMemberModel guildInvitationMemberModel;
  
  public override void Execute(IGuildInvitationEventHandler controller)
  {
   controller.OnClickInvitationCancelButton(guildInvitationMemberModel);
  }
  
  public void SetGuildInvitationMemberModel(GuildInvitationMemberModel guildInvitationMemberModel)
  {
   this.guildInvitationMemberModel = guildInvitationMemberModel;
  }
 }
}
