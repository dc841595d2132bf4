/*
 * Forwards a tap to the name-edit handler by calling OnEditUserNameView with the PopupView found
 * above this button. Awake looks that PopupView up once, and every later Execute passes the cached
 * reference. The reference is null when neither this object nor any ancestor has one.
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
  /// ProfileEditMenuNameChangeButton
  /// </summary>
  public class ProfileEditMenuNameChangeButton : BaseButton<IProfileEditUserNameViewEventHandler> {
    #region Function

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake() {
      // GetComponentInParent checks this GameObject first and then walks up its ancestors,
      // stopping at the first PopupView.
      popupView = GetComponentInParent<PopupView>();
    }

    #endregion

    #region Public Function

    /// <summary>
    /// Execute
    /// </summary>
    /// <param name="controller"></param>
    public override void Execute(IProfileEditUserNameViewEventHandler controller) {
      controller.OnEditUserNameView(popupView);
    }

    #endregion

    #region Private Member

    /// <summary>
    /// ProfileEditMenuNameChangeButtonの生成を行ったPopupView
    /// </summary>
    private PopupView popupView;

    #endregion
  }
}
