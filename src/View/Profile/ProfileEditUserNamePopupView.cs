/*
 * Provides the popup for editing the player's name. Show expects a
 * ProfileEditUserNamePopupViewData and passes its user model to Initialize before the base display
 * runs, so the fields are filled before the popup appears. Initialize seeds the placeholder, the
 * display text and the input field with the current name, then caps input at USER_NAME_LENGTH
 * characters. Initialize is public, so it can also refill an open popup without going through
 * Show.
 */
using Alice.EventHandler.Profile;
using Alice.Model.Job;
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config;
using Alice.Manager;
using Alice.Model.Card;
using Alice.Model.Deck;
using Alice.Model.Guild;
using Alice.Model.User;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

namespace Alice.View.Profile {
  /// <summary>
  /// ProfileEditUserNamePopupView
  /// </summary>
  public class ProfileEditUserNamePopupView : PopupView {
    #region Constant Field

    /// <summary>
    /// ユーザー名入力文字数制限
    /// </summary>
    private const int USER_NAME_LENGTH = 8;

    #endregion
    #region Public Function

    public override void Show<T>(Transform container, T data, Action action = null) {
      // Data must be a ProfileEditUserNamePopupViewData. With any other type the as cast gives
      // null, and reading UserDataModel on the next line throws a NullReferenceException.
      var popupViewData = (object)data as ProfileEditUserNamePopupViewData;
      Initialize(popupViewData.UserDataModel);
      base.Show(container, data, action);
    }

    /// <summary>
    /// PopupViewの初期化を行う
    /// </summary>
    /// <param name="userDataModel">ユーザーデータモデル</param>
    public void Initialize(UserModel userDataModel) {
      // The model is stored before its record is read; a null model or record throws on the first
      // name assignment below.
      this.userDataModel = userDataModel;
      profileEditUserNamePlaceholder.text = this.userDataModel.userDataRecord.name;
      profileEditUserNameText.text = this.userDataModel.userDataRecord.name;
      profileEditUserNameInputField.text = this.userDataModel.userDataRecord.name;

      // 文字入力制限を指定する
      profileEditUserNameInputField.characterLimit = USER_NAME_LENGTH;
    }

    #endregion

    #region Private Member

    /// <summary>
    /// 編集ユーザー名
    /// </summary>
    [SerializeField]
    private InputField profileEditUserNameInputField;

    /// <summary>
    /// ユーザー名入力プレースホルダー
    /// </summary>
    [SerializeField]
    private Text profileEditUserNamePlaceholder;

    /// <summary>
    /// ユーザー名入力テキスト
    /// </summary>
    [SerializeField]
    private Text profileEditUserNameText;

    /// <summary>
    /// ユーザーデータモデル
    /// </summary>
    private UserModel userDataModel;

    #endregion
  }
}
