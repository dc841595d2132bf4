/*
 * Bundles the user, deck and job bonus models that ProfileGvgStatusPopupView.Show unpacks and
 * passes to SetView. The constructor stores all three references unchanged, with no null checks.
 * SetView dereferences the deck and job bonus models, so those two must be set before the popup is
 * shown.
 */
using Alice.Model.Deck;
using Alice.Model.Job;
using Alice.Model.User;
using UnityEngine;

namespace Alice.View.Profile {
  public class ProfileGvgStatusPopupViewData {

    #region Constructor

    /// <summary>
    /// ProfileGvgStatusPopupViewDataのコンストラクタ
    /// </summary>
    /// <param name="userDataModel">ユーザーデータ</param>
    /// <param name="deckDataModel">デッキデータ</param>
    /// <param name="jobBonusModel">職業ボーナスデータ</param>
    public ProfileGvgStatusPopupViewData(
        UserModel userDataModel,
        DeckDataModel deckDataModel,
        JobBonusModel jobBonusModel) {
      // Arguments are stored in the order given; the properties stay writable, so they can be
      // replaced before Show reads them.
      this.userDataModel = userDataModel;
      this.deckDataModel = deckDataModel;
      this.jobBonusModel = jobBonusModel;
    }

    #endregion

    #region Public Member

    /// <summary>
    /// ユーザーデータ
    /// </summary>
    public UserModel userDataModel { get; set; }

    /// <summary>
    /// デッキデータ
    /// </summary>
    public DeckDataModel deckDataModel { get; set; }

    /// <summary>
    /// 職業ボーナスデータ
    /// </summary>
    public JobBonusModel jobBonusModel { get; set; }

    #endregion
  }
}
