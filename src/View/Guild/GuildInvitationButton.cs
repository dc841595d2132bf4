/*
 * Sends an invitation for the stored member model to the invitation handler when executed.
 */
using Alice.EventHandler.Guild;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildInvitationButton : BaseButton<IGuildInvitationEventHandler>
 {
  /// <summary>
  /// Set by SetGuildInvitationMemberModel; until then it is null, and Execute forwards it as is.
  /// </summary>
  private GuildInvitationMemberModel guildInvitationMemberModel;
  
  public override void Execute(IGuildInvitationEventHandler controller)
  {
   controller.OnClickInvitationButton(guildInvitationMemberModel);
  }
  
  public void SetGuildInvitationMemberModel(GuildInvitationMemberModel guildInvitationMemberModel)
  {
   this.guildInvitationMemberModel = guildInvitationMemberModel;
  }
 }
}
