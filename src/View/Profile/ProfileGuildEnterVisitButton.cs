/*
 * On tap, calls OnGuildEnterVisit on the guild-enter handler with no arguments. Unlike the
 * PopupView-passing profile buttons, it neither looks up nor passes a PopupView.
 */
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config;
using Alice.EventHandler.Guild;
using Alice.EventHandler.Profile;
using Alice.Manager;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Profile {
  /// <summary>
  /// ProfileGuildEnterVisitButton
  /// </summary>
  public class ProfileGuildEnterVisitButton : BaseButton<IGuildEnterEventHandler> {
    public override void Execute(IGuildEnterEventHandler controller) {
      controller.OnGuildEnterVisit();
    }
  }
}
