/*
 * Runs a countdown for automatic pickup transitions, with the timer's FireDelegate set by
 * Initialize. The component is disabled until ResetTimer, so Update only ticks the timer while it
 * runs, and StopTimer disables it again.
 */
using RenvaNix.Core.Timer;
using UnityEngine;
using RenvaNix.Core.Delegate;
namespace Alice.Manager.Gacha
{
    public class GachaPickupTimerManager : MonoBehaviour
    {
        [SerializeField]
        private float pickupTransitionAutomaticTime;

        private Timer timer;

        /// <summary>
        /// This property is write-only and sets the delegate on the timer, so Initialize must have
        /// created the timer before this is set.
        /// </summary>
        public AppDelegate.VoidDelegate FireDelegate
        {
            set
            {
                timer.FireDelegate = value;
            }
        }

        public void Initialize(AppDelegate.VoidDelegate vd)
        {
            InitTimer();
            FireDelegate = vd;
        }

        private void InitTimer()
        {
            timer = new Timer();

            // パターンの切り替え自動化
            timer.IsEnable = false;
            // The serialized limit is read once here, so later changes take effect only on another
            // Initialize.
            timer.LimitTime = pickupTransitionAutomaticTime;
            this.enabled = false;
        }

        // タイマーリセット
        public void ResetTimer()
        {
            this.enabled = true;
            timer.IsEnable = false;
            timer.reset();
        }

        public void StopTimer()
        {

            timer.IsEnable = false;
            this.enabled = false;
        }

        private void Update()
        {
            if (timer != null)
            {
                if (timer.Update())
                {
                }
            }
        }
    }
}
