/*
 * Lists past username changes. Show takes the log list from a ProfileNameChangeLogPopupViewData,
 * fills the prefab's fixed set of NameChangeLogParts through SetView, then runs the base display.
 * Entries map to parts by position. The serialized text object is hidden only when the list has at
 * least one entry.
 */
using Alice.EventHandler.Profile;
using Alice.Model.User;
using Aries.Common;
using Alice.AssetBundle;
using Alice.Config;
using Alice.Manager;
using Alice.View.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Profile {
  /// <summary>
  /// ProfileNameChangeLogPopupView
  /// </summary>
  public class ProfileNameChangeLogPopupView : PopupView {
    #region Public Function

    /// <summary>
    /// Show
    /// </summary>
    /// <param name="container"></param>
    /// <param name="data"></param>
    /// <param name="action"></param>
    public override void Show<T>(Transform container, T data, Action action = null) {
      // Data of another type gives null here, and reading the list on the next line throws.
      var popupViewData = (object)data as ProfileNameChangeLogPopupViewData;
      userNameChangeLogModelList = popupViewData.userNameChangeLogModelList;
      SetView();
      base.Show(container, data, action);
    }

    #endregion

    #region Private Function

    private void SetView() {
      // A null or empty list returns before anything changes, so the text object keeps its current
      // state and no part is initialized.
      if (CollectionUtil.IsNullOrEmpty(userNameChangeLogModelList)) {return;}

      profileNameChangeLogPopupText.SetActive(false);

      // Pairs each log entry with its zero-based index so it can be matched to the part at the
      // same position.
      var indexedNameList = userNameChangeLogModelList.Select((userNameChangeLogModel, index) =>
          new { userNameChangeLogModel, index });

      foreach (var indexedName in indexedNameList) {
        // Entries beyond the number of parts are skipped: with 5 parts and 7 entries, entries 5
        // and 6 are not shown. Parts beyond the entry count keep whatever state they had.
        if (nameChangeLogPartsList.Count > indexedName.index) {
          nameChangeLogPartsList[indexedName.index].Initialize(indexedName.userNameChangeLogModel);
        }
      }
    }

    #endregion

    #region Private Member

    /// <summary>
    /// プロフィールのユーザー名の変更ログリスト
    /// </summary>
    [SerializeField]
    private List<NameChangeLogParts> nameChangeLogPartsList;

    /// <summary>
    /// プロフィールのユーザー名の変更ログのポップアップ上のテキストオブジェクト
    /// </summary>
    [SerializeField]
    private GameObject profileNameChangeLogPopupText;

    /// <summary>
    /// ユーザー名の変更ログリスト
    /// </summary>
    private List<UserNameChangeLogModel> userNameChangeLogModelList;

    #endregion
  }
}
