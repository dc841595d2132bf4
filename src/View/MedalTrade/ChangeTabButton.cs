/*
 * A tab-switching button for the medal trade top screen, linked to IMedalTradeTopEventHandler
 * through BaseButton. It keeps a tab index that is set in the Inspector.
 */
using Alice.View.Common;
using Alice.Controller.MedalTrade;
using Alice.EventHandler.MedalTrade;
using Alice.Model.MedalTrade;
using Aries.Common;
using UnityEngine;

namespace Alice.View.MedalTrade
{
    /// <summary>
    /// タブ切り替えボタン用のクラス
    /// </summary>
    public class ChangeTabButton : BaseButton<IMedalTradeTopEventHandler>
    {
        [SerializeField]
        private int tab;

        public override void Execute(IMedalTradeTopEventHandler controller)
        {
        }
    }
}
