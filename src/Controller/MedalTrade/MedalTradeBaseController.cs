/*
 * Shared base for the medal-trade screens. Start calls getItemData, whose item-list callback
 * stores the held item records and then calls getNextMst; by default getNextMst goes straight to
 * setButtons. Subclasses override getNextMst to load their own master data and override setButtons
 * to build the trade rows. setIconSequence is an empty coroutine that subclasses can replace.
 * Initialize stores the group id from InitialData in a static field that subclass filters read.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using RenvaNix.Core.Common;
using Alice.EventHandler.MedalTrade;
using Alice.View.MedalTrade;
using Alice.Net.Http.Item;
using Alice.Model.MedalTrade;
using Alice.Net.Http.Card;
using Alice.Net.Http.MyPage;
using Alice.View.Common;
using Aries.Common;
using Aries.Http;
using Alice.Model.Gacha;
using Alice.Config;
using Alice.Net;
using Alice.Net.Http.MedalTrade;
using Alice.Controller.Common;
using Alice.Util;
using Alice.Model.Item;
using Alice.Model.Card;

namespace Alice.Controller.MedalTrade
{
  public class MedalTradeBaseController :
    BaseController,
    IMedalTradeEventHandler,
    ITransitionInitialize
  {
    [SerializeField] protected GameObject mainButtonList;
    [SerializeField] protected GameObject mainButtonScrollViewObj;
    [SerializeField] protected GameObject subButtonList;
    [SerializeField] protected GameObject subButtonScrollViewObj;
    /// <summary>
    /// Prefab that subclasses create once per trade row; it must carry the parts component that
    /// subclass looks up.
    /// </summary>
    [SerializeField] protected GameObject buttonPrefab;

    protected List<MedalTradeGroupMstModel> medalTradeGroupMstList;
    protected List<MedalTradeSeriesMstModel> medalTradeSeriesMstList;
    protected List<MedalTradeMstModel> medalTradeMstList;

    /// <summary>
    /// Filled only inside the item-list callback, so it stays null until that request succeeds.
    /// </summary>
    protected List<ItemDataModel> itemDataRecordList;

    /// <summary>
    /// Static, so the chosen group id stays set after the scene changes. It remains -1 until
    /// Initialize receives an InitialData.
    /// </summary>
    public static int medalTradeGroupMstId = -1;
    public override void Initialize(BaseInitialData data)
    {
        InitialData dataP = data as InitialData;
        // Any other initial-data type, or null, only logs an error and leaves the previous static
        // id unchanged.
        if (dataP != null)
        {
            medalTradeGroupMstId = dataP.id;
        }
        else
        {
            Debug.LogError("No such params");
        }
    }

    protected virtual void Start()
    {
        getItemData();
    }

    protected virtual void getItemData()
    {
      /** アイテム一覧を取得するAPI実行 */
      ItemApi.GetItemDataList((res) =>
      {
        /** アイテムモデル取得 */
        this.itemDataRecordList = AriesSingleton<ItemDataModelRepository>.Instance.GetAll();
        // Called inside the callback so the subclass step runs only after the held items are
        // stored.
        getNextMst();
      }, OnShowErrorPopup);
    }
    protected virtual void getNextMst()
    {
        setButtons();
    }

    protected virtual void setButtons()
    {

    }

    protected virtual IEnumerator setIconSequence()
    {
        yield break;
    }

    public virtual void OnShowPopup(string pagePopupName, ItemParts itemParts)
    {
      // 各ポップアップイテレートして、パラメータで指定したポップアップ名を見つける
      if (this.popupMap.ContainsKey(pagePopupName))
      {
        // 表示！
        this.popupList.Show(this.popupMap[pagePopupName], null);
        // Passes the clicked row's parts to the ItemParts component on the popup just shown, so
        // the popup can fill its UI from it.
        this.popupList.Popup.GetComponent<ItemParts>().SetPopUpUI(itemParts);

      }
      else
      {
        Debug.LogWarning("ポップアップは見つかりませんでした：" + pagePopupName, this.popupList.transform);
      }
    }
  
    public class InitialData : BaseInitialData
    {
        public int id;
        public InitialData(int id)
        {
            this.id = id;
        }
    }

    
  }
}
