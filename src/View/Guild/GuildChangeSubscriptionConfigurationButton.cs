/*
 * When executed, collects auto-accept, recruit, action list, power, join and style types and the
 * subscription comment from the enclosing subscription popup, and passes them with the popup to
 * the configuration handler.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildChangeSubscriptionConfigurationButton : BaseButton<IGuildConfigurationEventHandler>
 {
  private SubScriptionConfigurationPopupParts popupView;
  
  /// <summary>
  /// The popup is found once at Awake; its values are read at click time.
  /// </summary>
  private void Awake()
  {
   popupView = GetComponentInParent<SubScriptionConfigurationPopupParts>();
  }
  public override void Execute(IGuildConfigurationEventHandler controller)
  {
   controller.OnClickChangeSubscriptionConfigurationButton(popupView.IsAutoAccept,
    popupView.IsRecruit,
    popupView.ActionList,
    popupView.PowerType,
    popupView.JoinType,
    popupView.StyleType,
    popupView.SubscriptionComment,
     popupView);
  }
 }
}
