/*
 * Button that asks the controller to move to the scene named in the serialized sceneName field,
 * and does nothing while its Button is not interactable.
 */
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Gvg
{
    public class GvgBattleHomeButtonView : BaseButton<IGvgBattleUiEventHandler>
    {
        #region プロパティ

        /// <summary>
        /// 移動するシーン名(abセットのプレハブの名前)
        /// </summary>
        [SerializeField]
        protected string sceneName;

        #endregion

        #region メソッド

        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            if (!this.GetComponent<UnityEngine.UI.Button>().interactable) return;
            controller.OnTransitionScene(sceneName);
        }

        #endregion
    }
}
