/*
 * Holds the list of username change log entries for the profile edit popup. The constructor stores
 * the given list reference as it is. Later changes to that list are therefore visible through the
 * property, and a null argument stays null.
 */
using System.Collections.Generic;
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config.Battle;
using Alice.Manager;
using Alice.Model.User;
using UnityEngine;

namespace Alice.View.Profile {
  /// <summary>
  /// ProfileEditPopupViewData
  /// </summary>
  public class ProfileEditPopupViewData {
    #region Constructor

    /// <summary>
    /// ProfileEditPopupViewDataのコンストラクタ
    /// </summary>
    /// <param name="userNameChangeLogModelList">ユーザー名の変更ログリスト</param>
    public ProfileEditPopupViewData(
        List<UserNameChangeLogModel> userNameChangeLogModelList) {
      this.userNameChangeLogModelList = userNameChangeLogModelList;
    }

    #endregion

    #region Public Member

    /// <summary>
    /// ユーザー名の変更ログリスト
    /// </summary>
    public List<UserNameChangeLogModel> userNameChangeLogModelList { get; set; }

    #endregion
  }
}
