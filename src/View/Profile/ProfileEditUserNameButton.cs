/*
 * Submits a username edit. On tap it reads the current text of the serialized Text field and
 * passes it to the edit handler, together with the PopupView cached at Awake from this object or
 * an ancestor. No trimming or length check happens here, so the handler receives the text exactly
 * as displayed.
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
  /// ProfileEditUserNameButton
  /// </summary>
  public class ProfileEditUserNameButton : BaseButton<IProfileEditUserNameEventHandler> {
    #region Function

    /// <summary>
    /// Awake
    /// </summary>
    private void Awake() {
      popupView = GetComponentInParent<PopupView>();
    }

    #endregion

    #region Public Function

    /// <summary>
    /// Execute
    /// </summary>
    /// <param name="controller"></param>
    public override void Execute(IProfileEditUserNameEventHandler controller) {
      // The text is read at tap time, not at Awake, so it holds whatever the Text component shows
      // at that moment.
      controller.OnEditUserName(profileNameChangeText.text, popupView);
    }

    #endregion

    #region Private Member

    /// <summary>
    /// プロフィール名入力文字列
    /// </summary>
    [SerializeField]
    private Text profileNameChangeText;

    /// <summary>
    /// ProfileEditUserNameButtonの生成を行ったPopupView
    /// </summary>
    private PopupView popupView;

    #endregion
  }
}
