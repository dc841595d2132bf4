/*
 * Helpers for medal-trade controllers. GetMedalTradeMst reads the trade master list from its
 * repository and passes it through CheckMasterInfo before returning it. CheckIsMedalPeriodIsValid
 * lets an action go ahead only while the series is valid.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RenvaNix.Core.Common;
using Alice.Model.MedalTrade;
using Alice.Net.Http.Card;
using Aries.Common;
using Alice.Net.Http.MedalTrade;
using Alice.Controller.Common;
using RenvaNix.Core.Extension;
using Alice.Config;
using Alice.Model;
using Alice.Model.Item;


namespace Alice.Controller.MedalTrade
{
  public class MedalTradeCommonController : BaseController
  {
    private const string medalTradeOverPopupName = "MedalTradeOverPopup";

    // Model系
    protected IEnumerable<MedalTradeMstModel> medalTradeMstList;
    protected List<MedalTradeDataModel> medalTradeDataModelList;

    /// <summary>
    /// マスタリストを取得
    /// </summary>
    protected IEnumerable<MedalTradeMstModel> GetMedalTradeMst()
    {
      // The local variable hides the field of the same name, so the list is only returned and
      // never stored.
      var medalTradeMstList = AriesSingleton<MedalTradeMstModelRepository>.Instance.GetMedalTradeMstModelList();
      this.CheckMasterInfo(medalTradeMstList);
      return medalTradeMstList;
    }

    /// <summary>
    /// メダル交換の受付期間チェック
    /// </summary>
    protected bool CheckIsMedalPeriodIsValid(MedalTradeSeriesMstModel mstModel)
    {
      if (!mstModel.IsValid())
      {
        // An invalid period shows the over-period popup and returns false, so callers can stop the
        // trade.
        base.OnShowPopup(MedalTradeCommonController.medalTradeOverPopupName, null);
        return false;
      }
      return true;
    }

  }
}
