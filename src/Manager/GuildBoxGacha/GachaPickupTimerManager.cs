/*
 * Same pickup-transition countdown as the Gacha version, except InitTimer is public and leaves the
 * component enabled, so Update calls the timer's Update from the start; ResetTimer and StopTimer
 * switch the component on and off.
 */
using UnityEngine;
using RenvaNix.Core.Timer;
using RenvaNix.Core.Delegate;

namespace Alice.Manager.GuildBoxGacha
{
    public class GachaPickupTimerManager : MonoBehaviour
    {
        [SerializeField]
        private float pickupTransitionAutomaticTime;

        private Timer timer;

        public AppDelegate.VoidDelegate FireDelegate
        {
            set
            {
                timer.FireDelegate = value;
            }
        }

        public void Initialize(AppDelegate.VoidDelegate vd)
        {
            Debug.Log("GachaPickupTimerManager");
            InitTimer();
            // The timer must exist before this setter runs, so InitTimer goes first.
            FireDelegate = vd;
        }

        // タイマー初期化
        public void InitTimer()
        {
            timer = new Timer();

            // パターンの切り替え自動化
            timer.IsEnable = false;
            timer.LimitTime = pickupTransitionAutomaticTime;
        }

        // タイマーリセット
        public void ResetTimer()
        {
            this.enabled = true;
            timer.IsEnable = false;
            timer.reset();
        }

        // タイマー停止
        public void StopTimer()
        {

            timer.IsEnable = false;
            this.enabled = false;
        }

        private void Update()
        {
            // The null check covers frames before Initialize has created the timer.
            if (timer != null)
            {
                if (timer.Update())
                {
                }
            }
        }
    }
}
