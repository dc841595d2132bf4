/*
 * On click, sends this button's Inspector-set userId as a party sequence change request to the
 * IGvgBattleUiEventHandler components on the BaseController's GameObject.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.EventHandler.GvgBattle;

using UnityEngine;
using UnityEngine.EventSystems;

namespace Venus.View.GvgBattle
{
    /// <summary>
    /// 協力者戦のパーティ交換ボタンスクリプト
    /// </summary>
    public class GvgPartySequenceChangeButton : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private int userId;

        public void OnPointerClick(PointerEventData eventData)
        {
            // ExecuteEvents.Execute calls the lambda on each handler component found on that
            // object; with none, the click does nothing.
            ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null, 
                (controller, data) => 
                controller.OnPartySequenceChange(this.userId)
                );
        }
    }
}
