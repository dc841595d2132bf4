/*
 * Carries the user model into ProfileEditUserNamePopupView.Show, which passes UserDataModel to
 * Initialize to fill its name fields. The constructor stores the reference unchanged, and a null
 * model makes Initialize throw when it reads the record's name.
 */
using Alice.Model.User;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RenvaNix.Util;
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config;
using Alice.Manager;
using Alice.Data.QuestBattle;
using Alice.View.Common;
using Alice.View.QuestBattle;

namespace Alice.View.Profile {
  public class ProfileEditUserNamePopupViewData {
    #region Constructor

    /// <summary>
    /// ProfileEditUserNamePopupViewDataのコンストラクタ
    /// </summary>
    /// <param name="UserDataModel">ユーザーデータモデル</param>
    public ProfileEditUserNamePopupViewData(
        UserModel UserDataModel) {
      this.UserDataModel = UserDataModel;
    }

    #endregion

    #region Public Member

    /// <summary>
    /// UserDataModelプロパティ
    /// </summary>
    public UserModel UserDataModel { get; set; }

    #endregion
  }
}
