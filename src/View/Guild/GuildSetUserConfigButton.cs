/*
 * Collects the enclosing user configuration popup's rear guard, invitation search, GvG join, guild
 * rank, action type and front row settings, and passes them with the popup to the user config
 * handler.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildSetUserConfigButton : BaseButton<IGuildUserConfigEventHandler>
 {
  private BaseGuildUserConfigurationPopupParts popupView;
  
  /// <summary>
  /// Searching for the base type matches any popup that derives from
  /// BaseGuildUserConfigurationPopupParts.
  /// </summary>
  private void Awake()
  {
   popupView = GetComponentInParent<BaseGuildUserConfigurationPopupParts>();
  }
  public override void Execute(IGuildUserConfigEventHandler controller)
  {
   
   
   
   controller.OnClickSetGuildUserConfigButton(popupView.IsRearguardHope,
    popupView.IsInvitationSearch,
    popupView.InvitationGvgJoinType,
    popupView.InvitationGuildRankType,
    popupView.InvitationActionTypeArray,
    popupView.IsFrontRowChange,
    popupView);
  }
 }
}
