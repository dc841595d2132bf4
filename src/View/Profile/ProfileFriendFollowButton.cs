/*
 * Forwards a follow request by calling OnFriendFollow with the PopupView that Awake cached from
 * this object or its ancestors. A tap before Awake has run would pass null, because the field is
 * only set there.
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
  /// ProfileFriendFollowButton
  /// </summary>
  public class ProfileFriendFollowButton : BaseButton<IProfileFriendFollowEventHandler> {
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
    public override void Execute(IProfileFriendFollowEventHandler controller) {
      controller.OnFriendFollow(popupView);
    }

    #endregion

    #region Private Member

    /// <summary>
    /// ProfileFriendFollowButtonの生成を行ったPopupView
    /// </summary>
    private PopupView popupView;

    #endregion
  }
}
