/*
 * Forwards an unblock request by calling OnFriendUnblock with the PopupView that Awake cached from
 * this object or its ancestors. The reference is fixed at Awake, so reparenting the button later
 * does not change which popup is passed.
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
  /// ProfileFriendUnblockButton
  /// </summary>
  public class ProfileFriendUnblockButton : BaseButton<IProfileFriendUnblockEventHandler> {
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
    public override void Execute(IProfileFriendUnblockEventHandler controller) {
      controller.OnFriendUnblock(popupView);
    }

    #endregion

    #region Private Member

    /// <summary>
    /// ProfileFriendUnblockButtonの生成を行ったPopupView
    /// </summary>
    private PopupView popupView;

    #endregion
  }
}
