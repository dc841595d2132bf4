/*
 * Turns drag gestures on this object into swipe events for the controller. OnBeginDrag marks the
 * start point and time, and OnDrag measures distance and speed from that point; when both clear
 * their thresholds, it sends the direction to handlers on the BaseController instance's object.
 * After each swipe, and on enable, ResetSwipe locks detection for 0.75 seconds through a delayed
 * SetCanSwipe call. The start point then moves to the swipe's end, so one drag can give several
 * swipes.
 */
using System;
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.Manager.Common
{
    public class SwipeSurfaceManager : MonoBehaviour
        , IBeginDragHandler
        , IEndDragHandler
        , IDragHandler
    {
        public enum SwipeDirection
        {
            None = -1, Up, Left, Down, Right
        }

        // スワイプが判定される最小距離
        [Range(0f, 250f)]
        public float minSwipeDistance = 25f;
        // スワイプが判定される最低速度
        [Range(0f, 250f)]
        public float minSwipeSpeed = 150f;

        private Vector2 swipeStartPosition;
        private Vector2 swipeEndPosition;

        private float swipeStartTime;
        private float swipeEndTime;

        private const float inactiveTimeBetweenSwipe = 0.75f;
        /// <summary>
        /// Only SetCanSwipe sets this to true; it stays false from ResetSwipe until that delayed
        /// call runs.
        /// </summary>
        private bool canSwipe;

        public void OnEnable()
        {
            ResetSwipe();
        }

        public void OnDisable()
        {
            canSwipe = false;
            // Cancelling the pending call keeps it from reopening swipes while disabled; OnEnable
            // schedules a fresh one.
            CancelInvoke(nameof(SetCanSwipe));
        }

        #region Events

        public void OnBeginDrag(PointerEventData eventData)
        {
            swipeStartPosition = eventData.position;
            // Start position and time are stored even while locked, so distance and speed are
            // always measured from the start of the current drag, or from its last swipe.
            swipeStartTime = Time.time;
        }

        public void OnDrag(PointerEventData eventData)
        {
            // While locked, the end point is not updated and the start time stays at the last
            // swipe, so the lock counts toward speed: a swipe at t=1.0 unlocks at 1.75, and 100
            // pixels by t=2.0 gives 100 px/s, under the default 150.
            if (!canSwipe)
            {
                return;
            }

            swipeEndPosition = eventData.position;
            swipeEndTime = Time.time;

            if (IsSwipe())
            {
                ResetSwipe();

                // Execute calls the callback at once, so GetSwipeDirection still sees this swipe's
                // start and end before they are moved below; the event data is null and this
                // object is passed as the source.
                ExecuteEvents.Execute<ISwipeSurfaceEventHandler>(BaseController.Instance.gameObject, null, 
                    (controller, data) =>
                        {
                            controller.OnSwipe(GetSwipeDirection(), gameObject);
                        });

                swipeStartPosition = swipeEndPosition;
                swipeStartTime = swipeEndTime;
            }
        }

        private void SetCanSwipe()
        {
            canSwipe = true;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
        }

        #endregion

        public void ResetSwipe()
        {
            canSwipe = false;
            CancelInvoke(nameof(SetCanSwipe));
            // Cancelling first keeps only one pending unlock, so repeated calls restart the
            // 0.75-second wait instead of stacking.
            Invoke(nameof(SetCanSwipe), inactiveTimeBetweenSwipe);
        }

        private bool IsSwipe()
        {
            // Positions are screen pixels and times are seconds: 50 pixels in 0.25 s passes both
            // defaults (50 ≥ 25, 200 px/s ≥ 150).
            var swipeDistance = swipeEndPosition - swipeStartPosition;
            var swipeSpeed = GetSwipeSpeed(swipeDistance);

            // 移動距離チェック
            if (swipeDistance.magnitude < minSwipeDistance)
            {
                return false;
            }

            // 移動速度チェック
            if (swipeSpeed < minSwipeSpeed)
            {
                return false;
            }
            return true;
        }

        private float GetSwipeSpeed(Vector2 swipeDistance)
        {
            // 移動時間取得
            var time = swipeEndTime - swipeStartTime;
            // Zero elapsed time reports speed 0, which fails the speed check unless minSwipeSpeed
            // is 0.
            if (time == 0)
            {
                return 0;
            }

            var speed = swipeDistance.magnitude / time;
            return speed;
        }

        private SwipeDirection GetSwipeDirection()
        {
            // 終了位置から開始位置の差分
            var swipeDistance = swipeEndPosition - swipeStartPosition;
            // X軸方向、Y軸方向の成分を角度にする
            var swipeDirection = ComputeSwipeDirection(swipeDistance.x, swipeDistance.y);
            return swipeDirection;
        }

        // スワイプ方向算出
        private SwipeDirection ComputeSwipeDirection(float x, float y)
        {
            //スワイプ無し
            if (y == 0 && x == 0)
            {
                return SwipeDirection.None;
            }

            //上方向
            if (y >= Mathf.Abs(x))
            {
                return SwipeDirection.Up;
            }

            //下方向
            if (y <= -Mathf.Abs(x))
            {
                return SwipeDirection.Down;
            }

            //左方向
            if (x < -Mathf.Abs(y))
            {
                return SwipeDirection.Left;
            }

            //右方向
            if (x > Mathf.Abs(y))
            {
                return SwipeDirection.Right;
            }

            return SwipeDirection.None;
        }
    }
}
