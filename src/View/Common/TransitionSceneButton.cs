/*
 * Button that moves to sceneName and updates the footer for it just before the transition.
 * Transitions to the AGShop scene are gated: the transition is handed to
 * AGCurrencyCheck.CheckCurrency as a callback instead of running right away.
 */
using Alice.EventHandler.Common;
using UnityEngine;
using System;
using RenvaNix.Core.Common;
using Alice.View.Common.Footer;

namespace Alice.View.Common
{
    /// <summary>
    /// シーン遷移ボタン
    /// </summary>
    public class TransitionSceneButton : BaseButton<ITransitionSceneStartEventHandler>
    {
        [SerializeField]
        protected string sceneName;

        [SerializeField]
        private bool isAdditive = true;

        public override void Execute(ITransitionSceneStartEventHandler controller)
        {
            // The rewrite is stored in the field, so later presses go straight to AGShop.
            if (this.sceneName == "ItemShopCrystal")
            {
                this.sceneName = "AGShop";
            }

            var isAGCurrency = sceneName == "AGShop";
            Action onSuccess = () =>
            {
                // The lambda reads sceneName when it runs, so it sees the name after any rewrite
                // above.
                SingletonMonoBehaviour<FooterCanvas>.Instance.UpdateFooter(sceneName);
                controller.OnTransitionSceneStart(sceneName, isAdditive);
            };

            if (isAGCurrency)
            {
                // For AGShop, the transition is left to CheckCurrency, which receives onSuccess;
                // this method does not run it itself.
                AGCurrencyCheck.CheckCurrency(onSuccess);
                return;
            }

            onSuccess();
        }

        public void SetSceneName(string _sceneName)
        {
            sceneName = _sceneName;
        }
    }
}
