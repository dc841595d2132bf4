/*
 * Carries the username change log list into ProfileNameChangeLogPopupView.Show, which copies the
 * reference and fills its parts from it. The constructor keeps the list reference as given. A null
 * or empty list is accepted, because SetView returns early in both cases.
 */
using System.Collections.Generic;
using UnityEngine;
using RenvaNix.Util;
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config;
using Alice.Manager;
using Alice.Model.Art;
using Alice.Model.Card;
using Alice.Model.Deck;
using Alice.Model.Job;
using Alice.Model.QuestBattle;
using Alice.Util;
using Alice.View.Common;
using Alice.Model.User;
using RenvaNix;

namespace Alice.View.Profile {
  public class ProfileNameChangeLogPopupViewData {
    #region Constructor

    /// <summary>
    /// ProfileNameChangeLogPopupViewDataのコンストラクタ
    /// </summary>
    /// <param name="userNameChangeLogModelList">ユーザー名の変更ログリスト</param>
    public ProfileNameChangeLogPopupViewData(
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
