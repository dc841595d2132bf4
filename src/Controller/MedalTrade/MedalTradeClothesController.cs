/*
 * Lists clothes trades. After the base class has stored the held items, getNextMst loads the item
 * master list and goes to the Login scene if that list is null or empty. Otherwise setButtons
 * creates one ItemParts button per trade whose objectType equals presentType, without checking the
 * selected group id, and then shows the scroll view.
 */
using UnityEngine;
using System.Collections.Generic;
using RenvaNix.Core.Common;
using Alice.EventHandler.MedalTrade;
using Alice.View.MedalTrade;
using Alice.Net.Http.Item;
using System.Linq;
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
using Alice.Util;
using Alice.Model.Item;
using Alice.Model.Card;

namespace Alice.Controller.MedalTrade
{
  public class MedalTradeClothesController : MedalTradeBaseController
    {
        protected List<ItemMstModel> itemMstRecordList;

        private int presentType = 7;

        protected override void getNextMst()
        {
            /** アイテムマスタモデル取得 */
            this.itemMstRecordList = AriesSingleton<ItemMstModelRepository>.Instance.GetItemMstModelList();

            if (this.itemMstRecordList == null || this.itemMstRecordList.Count == 0)
            {
                OnTransitionSceneStart("Login", true);
                return;
            }

            setButtons();
        }

        protected override void setButtons()
        {
            medalTradeMstList.Where(elem => elem.medalTradeMstRecord.objectType == presentType).ToList().ForEach(elem =>
            {
                int medalCount = 0;

                // The held count starts at 0 and is replaced by the num of the first held item
                // whose itemMstId is 3, if there is one.
                if (this.itemDataRecordList.Count > 0)
                {
                    var medalData = this.itemDataRecordList.Where(elem2 => elem2.itemDataRecord.itemMstId == 3).FirstOrDefault();
                    if (medalData != null)
                    {
                        medalCount = medalData.itemDataRecord.num;
                    }
                }



                GameObject newButton = Instantiate(buttonPrefab);
                newButton.transform.SetParent(mainButtonList.transform, false);
                Debug.Log(elem.medalTradeMstRecord.name);
                // Shows name, maximum trade count, held count and medal cost as strings, in that
                // order.
                newButton.GetComponent<ItemParts>().SetUI(
                    elem.medalTradeMstRecord.name,
                    elem.medalTradeMstRecord.maxTradeCount.ToString(),
                    medalCount.ToString(),
                    elem.medalTradeMstRecord.medalNum.ToString()
                    );
                // The value passed here is the entry's medalTradeMstId.
                newButton.GetComponent<ItemParts>().SetItemMstId(elem.medalTradeMstRecord.medalTradeMstId);

                // One coroutine starts per button; with the base implementation each one ends at
                // once.
                StartCoroutine(setIconSequence());
            });

            mainButtonScrollViewObj.SetActive(true);
        }
    }
}
