/*
 * Forwards a block request by calling OnFriendBlock with the PopupView that Awake found on this
 * object or an ancestor. The lookup runs once per instance, and the same cached reference,
 * possibly null, is passed on every tap.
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
  /// ProfileFriendBlockButton
  /// </summary>
  public class ProfileFriendBlockButton : BaseButton<IProfileFriendBlockEventHandler> {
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
    public override void Execute(IProfileFriendBlockEventHandler controller) {
      controller.OnFriendBlock(popupView);
    }

    #endregion

    #region Private Member

    /// <summary>
    /// ProfileFriendBlockButtonの生成を行ったPopupView
    /// </summary>
    private PopupView popupView;

    #endregion
  }
}
