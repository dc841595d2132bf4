/*
 * Forwards a tap to the name-change-log handler, calling OnNameChangeLogView with the PopupView
 * that Awake found on this object or an ancestor. The lookup happens once, so moving the button to
 * another popup after Awake does not update the reference.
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
  /// ProfileEditMenuNameChangeLogButton
  /// </summary>
  public class ProfileEditMenuNameChangeLogButton : BaseButton<IProfileNameChangeLogViewEventHandler> {
    #region Function

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake() {
      // The first PopupView found walking up from this object is kept for every later tap; none
      // found leaves null.
      popupView = GetComponentInParent<PopupView>();
    }

    #endregion

    #region Public Function

    /// <summary>
    /// Execute
    /// </summary>
    /// <param name="controller"></param>
    public override void Execute(IProfileNameChangeLogViewEventHandler controller) {
      controller.OnNameChangeLogView(popupView);
    }

    #endregion

    #region Private Member

    /// <summary>
    /// ProfileEditMenuNameChangeLogButtonの生成を行ったPopupView
    /// </summary>
    private PopupView popupView;

    #endregion
  }
}
