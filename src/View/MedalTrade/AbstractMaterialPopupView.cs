/*
 * Base component for the medal trade material popups. In Start it fills protected fields from the
 * singleton master-data repositories: the trade group, series and trade lists and the card master
 * list. Subclasses read these fields. They are null before Start runs, so nothing may use them
 * from Awake or before the first frame.
 */
using UnityEngine;
using Alice.Model.Card;
using Alice.Model.MedalTrade;
using System.Collections.Generic;
using Aries.Common;

namespace Alice.View.MedalTrade
{
    /// <summary>
    /// メダル交換所の素材ポップアップ
    /// </summary>
    public class AbstractMaterialPopupView : MonoBehaviour {

        protected IEnumerable<MedalTradeSeriesMstModel> medalTradeSeriesMstList;
        protected IEnumerable<MedalTradeMstModel> medalTradeMstList;
        protected IEnumerable<MedalTradeGroupMstModel> medalTradeGroupMstRecordList;
        protected List<CardMstModel> cardMstRecordList;
        protected List<GameObject> attribute;

        // Use this for initialization
        void Start()
        {
            medalTradeGroupMstRecordList = AriesSingleton<MedalTradeGroupMstModelRepository>.Instance.GetAll();
            medalTradeSeriesMstList = AriesSingleton<MedalTradeSeriesMstModelRepository>.Instance.GetMedalTradeSeriesMstModelList();
            medalTradeMstList = AriesSingleton<MedalTradeMstModelRepository>.Instance.GetMedalTradeMstModelList();
            cardMstRecordList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
        }
    }
}
