/*
 * Stamina recovery button that remembers whether the user has enough coins. On click it passes
 * that flag and its enclosing PopupView to the handler.
 */
using Alice.Config;
using Alice.EventHandler.QuestOutBattle;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using Boomlagoon.JSON;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class StaminaRecoverButton : BaseButton<IStaminaRecoverEventHandler>
    {
        private bool isEnoughCoin;
        
        private PopupView popupView;

        private void Awake()
        {
            // Looked up once in Awake. GetComponentInParent also checks this object itself.
            popupView = GetComponentInParent<PopupView>();
        }
        
        public void SetData(bool isEnoughCoin)
        {
            this.isEnoughCoin = isEnoughCoin;
        }
        
        public override void Execute(IStaminaRecoverEventHandler controller)
        {
            controller.OnClickStaminaRecoverButton(isEnoughCoin, popupView);
        }
    }
}
