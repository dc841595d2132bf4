/*
 * Forwards a delete request by calling OnFriendDelete with the PopupView that Awake cached from
 * this object or its ancestors. Execute does no checks of its own, so any confirmation or
 * validation rests with the handler that receives the popup.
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
  /// ProfileFriendDeleteButton
  /// </summary>
  public class ProfileFriendDeleteButton : BaseButton<IProfileFriendDeleteEventHandler> {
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
    public override void Execute(IProfileFriendDeleteEventHandler controller) {
      controller.OnFriendDelete(popupView);
    }

    #endregion

    #region Private Member

    /// <summary>
    /// ProfileFriendDeleteButtonの生成を行ったPopupView
    /// </summary>
    private PopupView popupView;

    #endregion
  }
}
