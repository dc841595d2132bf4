/*
 * Forwards a guild invite by calling OnGuildInvite with the PopupView that Awake cached from this
 * object or its ancestors. The lookup happens once per instance, and each tap passes that same
 * reference, which is null when no PopupView was found.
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
  /// ProfileGuildInviteButton
  /// </summary>
  public class ProfileGuildInviteButton : BaseButton<IProfileGuildInviteEventHandler> {
    #region Function

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake() {
      // Takes the nearest PopupView walking up from this object; if none exists, Execute passes
      // null to the handler.
      popupView = GetComponentInParent<PopupView>();
    }

    #endregion

    #region Public Function

    /// <summary>
    /// Execute
    /// </summary>
    /// <param name="controller"></param>
    public override void Execute(IProfileGuildInviteEventHandler controller) {
      controller.OnGuildInvite(popupView);
    }

    #endregion

    #region Private Member

    /// <summary>
    /// ProfileGuildInviteButtonの生成を行ったPopupView
    /// </summary>
    private PopupView popupView;

    #endregion
  }
}
