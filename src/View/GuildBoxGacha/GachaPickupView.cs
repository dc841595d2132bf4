/*
 * Holds the three pickup detail views, the timer, the indicator icons and the swipe surface, and
 * keeps the index of the pickup on show. Init resets the index to 0, limits the last index to 0..7
 * and builds one indicator icon per index. GetNextPickupIndex and GetPreviousPickupIndex step the
 * index with wrap-around and return it. The transition view calls them on each flick and moves the
 * icons the same way.
 */
using Alice.Data.GuildBoxGacha;
using Alice.Manager.GuildBoxGacha;
using Alice.Manager.Common;
using UnityEngine;

namespace Alice.View.GuildBoxGacha
{
    public class GachaPickupView : MonoBehaviour
    {
        #region enum

        /// <summary>
        /// The transition view maps Weapon, SpecialWeapon and Nightmare to their own animator
        /// triggers; None and any other value only log a warning.
        /// </summary>
        public enum GachaPickupType
        {
            Weapon,
            SpecialWeapon,
            Nightmare,
            None
        }

        #endregion enum

        #region const

        private const int minPickupIndex = 0;
        private const int maxPickupIndex = 7;

        #endregion const
        
        [SerializeField] private GachaPickupWeaponView gachaPickupWeaponView;
        [SerializeField] private GachaPickupSpecialWeaponView gachaPickupSpecialWeaponView;
        [SerializeField] private GachaPickupNightmareView gachaPickupNightmareView;

        [SerializeField] private GachaPickupTimerManager gachaPickupTimerManager;
        
        [SerializeField] private GachaPickupTransitionIconsView gachaPickupTransitionIconsView;

        private int currentPickupIndex;
        [SerializeField] protected SwipeSurfaceManager boardSwipeSurfaceManager;
        private int lastPickupIndex;

        public void Init( GuildBoxGachaPickupDataRecord[] pickupDataRecord )
        {
            currentPickupIndex = 0;
            // At most 8 pickups cycle: 3 records give a last index of 2, 12 records give 7, and an
            // empty array gives 0.
            lastPickupIndex = Mathf.Clamp(pickupDataRecord.Length - 1, minPickupIndex, maxPickupIndex);
            
            gachaPickupTransitionIconsView.Init( lastPickupIndex );
        }

        #region 内部制御

        /// <summary>
        /// ガチャピックアップ番号を　一つUPする
        /// </summary>
        public int GetNextPickupIndex()
        {
            // The outer assignment overwrites the inner one, so with a last index of 2, index 2
            // becomes 0 and any other index goes up by 1.
            currentPickupIndex =
                (currentPickupIndex + 1 > lastPickupIndex) ? (currentPickupIndex = 0) : (++currentPickupIndex);
            
            return Mathf.Clamp(currentPickupIndex, 0, lastPickupIndex);
        }

        /// <summary>
        /// 現在のインデックス取得
        /// </summary>
        public int GetCurrentIndex()
        {
            return currentPickupIndex;
        }

        /// <summary>
        /// ガチャピックアップ番号を　一つDOWNする
        /// </summary>
        public int GetPreviousPickupIndex()
        {
            currentPickupIndex =
                (currentPickupIndex - 1 < 0) ? (currentPickupIndex = lastPickupIndex) : (--currentPickupIndex);
            
            return Mathf.Clamp(currentPickupIndex, 0, lastPickupIndex );
        }

        #endregion 内部制御
        
        #region プロパティ

        public GachaPickupWeaponView GachaPickupWeaponView => gachaPickupWeaponView;
        public GachaPickupSpecialWeaponView GachaPickupSpecialWeaponView => gachaPickupSpecialWeaponView;
        public GachaPickupNightmareView GachaPickupNightmareView => gachaPickupNightmareView;
        public GachaPickupTimerManager GachaPickupTimerManager => gachaPickupTimerManager;
        public GachaPickupTransitionIconsView GachaPickupTransitionIconsView => gachaPickupTransitionIconsView;
        public SwipeSurfaceManager BoardSwipeSurfaceManager => boardSwipeSurfaceManager;

        #endregion プロパティ
    }
}
