/*
 * On tap, calls OnGvgStatusView on the handler with no arguments; nothing is cached or looked up.
 */
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config;
using Alice.EventHandler.Profile;
using Alice.Manager;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Profile {
  /// <summary>
  /// ProfileGvgStatusViewButton
  /// </summary>
  public class ProfileGvgStatusViewButton : BaseButton<IProfileGvgStatusViewEventHandler> {
    public override void Execute(IProfileGvgStatusViewEventHandler controller) {
      controller.OnGvgStatusView();
    }
  }
}
