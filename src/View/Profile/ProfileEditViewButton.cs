/*
 * On tap, calls OnEditViewProfile on the handler with no arguments. Unlike most profile buttons,
 * it looks up and passes no PopupView, so it has no Awake.
 */
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config;
using Alice.EventHandler.Profile;
using Alice.Manager;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Profile {
  /// <summary>
  /// ProfileEditViewButton
  /// </summary>
  public class ProfileEditViewButton : BaseButton<IProfileEditViewEventHandler> {
    #region Public Function

    /// <summary>
    /// Execute
    /// </summary>
    /// <param name="controller"></param>
    public override void Execute(IProfileEditViewEventHandler controller) {
      controller.OnEditViewProfile();
    }

    #endregion
  }
}
