/*
 * Sends an appoint click to the guild role handler, with the member model and selected role id
 * from the enclosing GuildRoleMemberList.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildAppointButton : BaseButton<IGuildRoleEventHandler>
 {
  private GuildRoleMemberList guildRoleMemberList;
  
  /// <summary>
  /// Looked up once at Awake, so the button must already sit under a GuildRoleMemberList.
  /// </summary>
  private void Awake()
  {
   guildRoleMemberList = GetComponentInParent<GuildRoleMemberList>();
  }
  public override void Execute(IGuildRoleEventHandler controller)
  {
   controller.OnClickAppointButton(guildRoleMemberList.GuildUserModel,guildRoleMemberList.SelectedGuildRoleMstId);
  }
 }
}
