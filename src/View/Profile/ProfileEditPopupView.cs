/*
 * Defines a profile edit popup whose Show adds nothing to the base PopupView. Container, data and
 * callback go straight to the base class. The serialized Image field is set in the Inspector, and
 * no code in this class reads it.
 */
using Alice.EventHandler.Profile;
using Alice.Model.User;
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config;
using Alice.Manager;
using Alice.View.Common;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Profile {
  /// <summary>
  /// ProfileEditPopupView
  /// </summary>
  public class ProfileEditPopupView : PopupView {
    #region Public Function

    /// <summary>
    /// Show
    /// </summary>
    /// <param name="container"></param>
    /// <param name="data"></param>
    /// <param name="action"></param>
    public override void Show<T>(Transform container, T data, Action action = null) {
      // The data is not inspected here, so any type T is accepted and handled only by the base
      // class.
      base.Show(container, data, action);
    }

    #endregion

    #region Private Member

    /// <summary>
    /// ユーザー名変更ボタン
    /// </summary>
    [SerializeField]
    private Image ProfileEditMenuNameChangeLotButton;

    #endregion
  }
}
