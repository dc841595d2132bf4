/*
 * When executed, passes the enclosing basic configuration popup's guild name, comment and GvG type
 * array to the configuration handler, together with the popup itself.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildChangeBasicConfigurationButton : BaseButton<IGuildConfigurationEventHandler>
 {
  private BasicConfigurationPopupParts popupView;
  
  /// <summary>
  /// GetComponentInParent searches this object and its ancestors, once.
  /// </summary>
  private void Awake()
  {
   popupView = GetComponentInParent<BasicConfigurationPopupParts>();
  }
  public override void Execute(IGuildConfigurationEventHandler controller)
  {
   controller.OnClickChangeBasicConfigurationButton(popupView.guildName,
    popupView.guildComment,
    popupView.gvgTypeArray,
    popupView);
  }
 }
}
