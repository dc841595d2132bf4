/*
 * Sends the GvG push call comment from the enclosing configuration popup, plus the popup, to the
 * configuration handler.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;

namespace Alice.View.Guild
{
 public class GuildSetGvgPushCallButton : BaseButton<IGuildConfigurationEventHandler>
 {
  private GvgPushCallConfigurationPopupParts popupView;
  
  /// <summary>
  /// Looked up once at Awake; the button must be a descendant of the popup.
  /// </summary>
  private void Awake()
  {
   popupView = GetComponentInParent<GvgPushCallConfigurationPopupParts>();
  }
  public override void Execute(IGuildConfigurationEventHandler controller)
  {
   controller.OnClickSetGvgPushCallComment(popupView.GvgPushCallComment,
    popupView);
  }
 }
}
