/*
 * Forwards pointer down and pointer up on this GameObject to its GvgBattleUltimateBuffButtonView
 * as DirectExecuteStart and DirectExecuteEnd, so pressing and releasing drives the view's hold
 * behaviour. Pointer exit does nothing here. All three handlers are virtual so a subclass can add
 * its own long-press handling.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Alice.View.GvgBattle;

namespace Alice.View.Common
{
    /// <summary>
    /// 必殺技ボタンに追加して使用するコンポーネント  
    /// 独自に長押し時の拡張処理を追加できる
    /// </summary>
    public class UltimateButtonPressTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        /// <summary>
        /// 必殺ブーストボタンのView
        /// </summary>
        private GvgBattleUltimateBuffButtonView targetButtonView;

        private void Start()
        {
            // ボタンを取得しておく
            targetButtonView = transform.GetComponent<GvgBattleUltimateBuffButtonView>();
        }

        /// <summary>
        /// 長押し開始
        /// </summary>
        /// <param name="eventData"></param>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            // The view must be on the same GameObject and Start must have run; otherwise
            // targetButtonView is null.
            targetButtonView.DirectExecuteStart();
        }

        /// <summary>
        /// 長押し終了
        /// </summary>
        /// <param name="eventData"></param>
        public virtual void OnPointerUp(PointerEventData eventData)
        {
            // The EventSystem sends pointer up to the object that received pointer down, even
            // after the pointer has left it, so the end call still pairs with the start.
            targetButtonView.DirectExecuteEnd();
        }

        /// <summary>
        /// ボタンをズラした時
        /// </summary>
        /// <param name="eventData"></param>
        public virtual void OnPointerExit(PointerEventData eventData)
        {
        }
    }
}
