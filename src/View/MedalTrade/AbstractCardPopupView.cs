/*
 * Base component for the medal trade card popups. In Unity's Start it loads the series, trade,
 * group and card master lists from their singleton repositories into protected fields for
 * subclasses. These fields stay null until Start has run, so subclass code must not read them
 * earlier, for example in Awake.
 */
using UnityEngine;
using Alice.Model.Card;
using Alice.Model.MedalTrade;
using System.Collections.Generic;
using Aries.Common;

namespace Alice.View.MedalTrade
{
    /// <summary>
    /// メダル交換所のカードポップアップ
    /// </summary>
    public class AbstractCardPopupView : MonoBehaviour {

        protected IEnumerable<MedalTradeSeriesMstModel> medalTradeSeriesMstList;
        protected IEnumerable<MedalTradeMstModel> medalTradeMstList;
        protected IEnumerable<MedalTradeGroupMstModel> medalTradeGroupMstRecordList;
        protected List<CardMstModel> cardMstRecordList;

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
