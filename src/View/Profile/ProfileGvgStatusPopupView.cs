/*
 * Shows deck power figures next to job bonus values. Show requires a
 * ProfileGvgStatusPopupViewData, fills the three texts through SetView, and then lets the base
 * class display the popup. SetView reads the attack and defence bonuses and adds them for the
 * total line. Each deck figure is written with its bonus in parentheses after it.
 */
using Alice.EventHandler.Profile;
using Alice.Model.Deck;
using Alice.Model.Job;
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
  /// ProfileGvgStatusPopupView
  /// </summary>
  public class ProfileGvgStatusPopupView : PopupView {
    #region Public Function

    /// <summary>
    /// Show
    /// </summary>
    /// <param name="container"></param>
    /// <param name="data"></param>
    /// <param name="action"></param>
    public override void Show<T>(Transform container, T data, Action action = null) {
      // A data object of any other type turns the as cast into null, and the next line then throws
      // a NullReferenceException.
      var popupViewData = (object)data as ProfileGvgStatusPopupViewData;
      // The texts are filled before the base Show, so the popup never appears with stale values.
      SetView(popupViewData.userDataModel, popupViewData.deckDataModel, popupViewData.jobBonusModel);
      base.Show(container, data, action);
    }

    #endregion

    #region Private Function

    /// <summary>
    /// ステータスを更新する
    /// </summary>
    /// <param name="userDataModel">ユーザーデータ</param>
    /// <param name="deckDataModel">デッキデータ</param>
    private void SetView(UserModel userDataModel, DeckDataModel deckDataModel, JobBonusModel jobBonusModel) {
      // The deck and job bonus models and their records must be non-null, or the first read here
      // throws.
      int attackBonus = jobBonusModel.jobBonusRecord.attackBonus;
      int defenceBonus = jobBonusModel.jobBonusRecord.defenceBonus;
      // The total bonus is the sum of both bonuses; for example, attack 1200 and defence 800 give
      // 2000.
      int gvgBonus = attackBonus + defenceBonus;
      // Format "#,0" adds group separators and no decimals. With power 123456 and bonus 2000 the
      // text reads "123,456 ( 2,000 )" under a culture that groups with commas.
      gvgTotalStatusText.text = deckDataModel.deckDataRecord.totalPower.ToString("#,0") + " ( " + gvgBonus.ToString("#,0") + " )";
      // The attack and defence figures use plain ToString without grouping, while their bonuses
      // use "#,0".
      gvgAttackStatusText.text = deckDataModel.deckDataRecord.totalAttack.ToString() + " ( " + attackBonus.ToString("#,0") + " )";
      gvgDefenceStatusText.text = deckDataModel.deckDataRecord.totalDefence.ToString() + " ( " + defenceBonus.ToString("#,0") + " )";
    }

    #endregion

    #region Private Member

    /// <summary>
    /// トータルステータス表記
    /// </summary>
    [SerializeField]
    private Text gvgTotalStatusText;

    /// <summary>
    /// 攻撃時のステータス表記
    /// </summary>
    [SerializeField]
    private Text gvgAttackStatusText;

    /// <summary>
    /// 防御時のステータス表記
    /// </summary>
    [SerializeField]
    private Text gvgDefenceStatusText;

    #endregion
  }
}
