/*
 * Sends a dismissal click to the guild role handler, with the member model and selected role id
 * from the enclosing GuildRoleMemberList.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildDismissalButton : BaseButton<IGuildRoleEventHandler>
 {
  private GuildRoleMemberList guildRoleMemberList;
  
  /// <summary>
  /// Found once at Awake among this object and its parents.
  /// </summary>
  private void Awake()
  {
   guildRoleMemberList = GetComponentInParent<GuildRoleMemberList>();
  }
  public override void Execute(IGuildRoleEventHandler controller)
  {
   controller.OnClickDismissalButton(guildRoleMemberList.GuildUserModel,guildRoleMemberList.SelectedGuildRoleMstId);
  }
 }
}
