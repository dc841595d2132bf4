/*
 * Lists card trades for the selected group. After the base class has stored the held items,
 * getNextMst loads the card master; if that list is null or empty, it goes to the Login scene
 * instead of building rows. Otherwise setButtons creates one CardParts button per trade whose
 * objectType equals presentType and whose series id equals the static medalTradeGroupMstId, then
 * shows the scroll view.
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
  public class MedalTradeCardController : MedalTradeBaseController
    {
        protected List<CardMstModel> cardMstRecordList;

        private int presentType = 12;

        protected override void getNextMst()
        {
            /** カードモデル取得 */
            this.cardMstRecordList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();

            if (this.cardMstRecordList == null || this.cardMstRecordList.Count == 0)
            {
                OnTransitionSceneStart("Login", true);
                return;
            }

            setButtons();
        }

        protected override void setButtons()
        {
            // For example, with three trade entries of which two match both conditions, two
            // buttons are created and two icon coroutines start.
            medalTradeMstList.Where(elem => elem.medalTradeMstRecord.objectType == presentType && elem.medalTradeMstRecord.medalTradeSeriesMstId == medalTradeGroupMstId).ToList().ForEach(elem =>
            {
                int medalCount = 0;

                if (this.itemDataRecordList.Count > 0)
                {
                    // The held count comes from the first held item whose itemMstId is 3; with no
                    // held items, or no such item, 0 is shown.
                    var medalData = this.itemDataRecordList.Where(elem2 => elem2.itemDataRecord.itemMstId == 3).FirstOrDefault();
                    if (medalData != null)
                    {
                        medalCount = medalData.itemDataRecord.num;
                    }
                }




                GameObject newButton = Instantiate(buttonPrefab);
                newButton.transform.SetParent(mainButtonList.transform, false);
                Debug.Log(elem.medalTradeMstRecord.name + " " + elem.medalTradeMstRecord.medalTradeSeriesMstId);
                // The arguments are name, maximum trade count, held count and medal cost, all as
                // strings; the fifth is passed as null.
                newButton.GetComponent<CardParts>().SetUI(
                    elem.medalTradeMstRecord.name,
                    elem.medalTradeMstRecord.maxTradeCount.ToString(),
                    medalCount.ToString(),
                    elem.medalTradeMstRecord.medalNum.ToString(),
                    null
                    );
                newButton.GetComponent<CardParts>().SetItemMstId(elem.medalTradeMstRecord.medalTradeMstId);

                StartCoroutine(setIconSequence());
            });

            mainButtonScrollViewObj.SetActive(true);
        }
  }
}
