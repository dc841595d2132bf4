/*
 * Holds the three card views, the timer manager, the transition icon row and the swipe manager for
 * the pickup area, exposes them through read-only properties, and keeps the index of the pickup
 * currently shown. Init sets that index to 0, sets its upper bound from the series' pickup count,
 * and then builds the icon row to match. GetNextPickupIndex and GetPreviousPickupIndex step the
 * index with wrap-around. The icon row keeps its own counter with the same wrap rule, so the two
 * stay in step only if they are moved together.
 */
using UnityEngine;
using System.Linq;
using Alice.Manager.Common;
using Alice.Manager.Gacha;
using Alice.Model.Gacha;

namespace Alice.View.Gacha
{
    /// <summary>
    /// 各ガチャピックアップ表示領域のView
    /// </summary>
    public class GachaPickupView : MonoBehaviour
    {
        /// <summary>ガチャピックアップタイプ</summary>
        public enum GachaPickupType
        {
            /// <summary>
            /// The integer values 0 to 3 index the badge images in GachaPickupTypeView, so the
            /// member order matters.
            /// </summary>
            Weapon,
            SpecialWeapon,
            Nightmare,
            None
        }

        //ガチャピックアップ武器種カード用ビュー
        [SerializeField]
        private GachaPickupWeaponView gachaPickupWeaponView;

        //ガチャピックアップ特殊武器種カード用ビュー
        [SerializeField]
        private GachaPickupSpecialWeaponView gachaPickupSpecialWeaponView;

        //ガチャピックアップ鬼界魔人カード用ビュー
        [SerializeField]
        private GachaPickupNightmareView gachaPickupNightmareView;

        //ガチャ背景演出タイマーマネージャー
        [SerializeField]
        private GachaPickupTimerManager gachaPickupTimerManager;

        //ガチャピックアップトランジション用ビュー
        [SerializeField]
        private GachaPickupTransitionIconsView gachaPickupTransitionIconsView;

        //ガチャピックアップ領域ライトスワイプマネージャー
        [SerializeField]
        protected SwipeSurfaceManager boardSwipeSurfaceManager;

        // ピックアップの最低数
        private const int minPickupIndex = 0;

        // ピックアップの最高数
        private const int maxPickupIndex = 6;

        // 現在のピックアップインデックス
        private int currentPickupIndex;

        // 後方のピックアップインデックス
        private int lastPickupIndex;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="gachaSeriesModel">ガチャシリーズ</param>
        public void Init(GachaSeriesModel gachaSeriesModel)
        {
            this.currentPickupIndex = 0;
            // The value is the count minus one, clamped to 0..6. Five pickups give 4, ten give 6
            // so at most seven indices are reachable, and an empty list gives 0.
            this.lastPickupIndex = Mathf.Clamp(gachaSeriesModel.gachaPickupMstModelList.Count() - 1, minPickupIndex, maxPickupIndex);

            // Passing the highest index makes the icon row create lastPickupIndex + 1 icons.
            this.gachaPickupTransitionIconsView.Init(this.lastPickupIndex);
        }

        /// <summary>
        /// アイコンのビューを初期化
        /// </summary>
        public void ResetIconView()
        {
            this.gachaPickupTransitionIconsView.Reset();
        }

        /// <summary>
        /// 次のピックアップインデックス
        /// </summary>
        /// <returns>次のピックアップインデックス</returns>
        public int GetNextPickupIndex()
        {
            // With lastPickupIndex 2, the index goes 0 to 1 to 2 and then back to 0. The clamp
            // keeps the returned value within 0..lastPickupIndex.
            this.currentPickupIndex = this.currentPickupIndex + 1 > this.lastPickupIndex ? 0 : ++currentPickupIndex;
            return Mathf.Clamp(this.currentPickupIndex, minPickupIndex, this.lastPickupIndex);
        }

        /// <summary>
        /// 現在のインデックス
        /// </summary>
        /// <returns>現在のインデックス番号</returns>
        public int GetCurrentIndex()
        {
            // Unlike the two stepping methods, this does not change the index.
            return currentPickupIndex;
        }

        /// <summary>
        /// 前のピックアップインデックス
        /// </summary>
        /// <returns>前のピックアップインデックス</returns>
        public int GetPreviousPickupIndex()
        {
            // With lastPickupIndex 2, the index goes from 0 to 2, then 1, then 0.
            this.currentPickupIndex = this.currentPickupIndex - 1 < minPickupIndex ? this.lastPickupIndex : --currentPickupIndex;
            return Mathf.Clamp(this.currentPickupIndex, minPickupIndex, this.lastPickupIndex);
        }

        /// <summary>
        /// ガチャピックアップ武器種カード用ビュー
        /// </summary>
        public GachaPickupWeaponView GachaPickupWeaponView
        {
            get
            {
                return this.gachaPickupWeaponView;
            }
        }

        /// <summary>
        /// ガチャピックアップ特殊武器種カード用ビュー
        /// </summary>
        public GachaPickupSpecialWeaponView GachaPickupSpecialWeaponView
        {
            get
            {
                return this.gachaPickupSpecialWeaponView;
            }
        }

        /// <summary>
        /// ガチャピックアップ鬼界魔人カード用ビュー
        /// </summary>
        public GachaPickupNightmareView GachaPickupNightmareView
        {
            get
            {
                return this.gachaPickupNightmareView;
            }
        }

        /// <summary>
        /// ガチャ背景演出タイマーマネージャー
        /// </summary>
        public GachaPickupTimerManager GachaPickupTimerManager
        {
            get
            {
                return this.gachaPickupTimerManager;
            }
        }

        /// <summary>
        /// ガチャピックアップトランジション用ビュー
        /// </summary>
        public GachaPickupTransitionIconsView GachaPickupTransitionIconsView
        {
            get
            {
                return this.gachaPickupTransitionIconsView;
            }
        }

        /// <summary>
        /// ガチャピックアップ領域ライトスワイプマネージャー
        /// </summary>
        public SwipeSurfaceManager BoardSwipeSurfaceManager
        {
            get
            {
                return this.boardSwipeSurfaceManager;
            }
        }
    }
}
