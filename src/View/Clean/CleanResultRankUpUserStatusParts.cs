/*
 * For each of six user stats, shows a before-and-after pair once cleaning ends, but only for stats
 * whose value changed. Initialize reads the old values from the user model and the new ones from
 * the cleaning result, then gives each pair to its setter. Every setter follows one rule: a
 * negative value logs an error and changes nothing, an equal pair leaves the row as it was, and a
 * differing pair activates the row's GameObject and writes both numbers with digit grouping. No
 * setter ever hides a row.
 */
using Alice.Data.Clean;
using Alice.Model.User;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Clean
{
    /// <summary>
    /// クリーンリザルトで動作するユーザーステータスView クラス
    /// </summary>
    public class CleanResultRankUpUserStatusParts : MonoBehaviour
    {
        #region ランク
        /// <summary>
        /// ユーザーランク
        /// </summary>
        [Header("Rank")]
        [SerializeField]
        private GameObject userRank;
        /// <summary>
        /// ランクの値
        /// </summary>
        [SerializeField]
        private Text rankValueText;
        /// <summary>
        /// 変更後のランクの値
        /// </summary>
        [SerializeField]
        private Text afterRankValueText;
        #endregion

        #region メイン武器枠
        /// <summary>
        /// メイン武器枠
        /// </summary>
        [Header("メイン武器枠")]
        [SerializeField]
        private GameObject mainWeapon;
        /// <summary>
        /// メイン武器枠の値
        /// </summary>
        [SerializeField]
        private Text mainWeaponValueText;
        /// <summary>
        /// 変更後のメイン武器枠の値
        /// </summary>
        [SerializeField]
        private Text afterMainWeaponValueText;
        #endregion

        #region 武器コスト上限
        /// <summary>
        /// 武器コスト上限
        /// </summary>
        [Header("武器コスト上限")]
        [SerializeField]
        private GameObject weaponCost;
        /// <summary>
        /// 武器コスト上限の値
        /// </summary>
        [SerializeField]
        private Text weaponCostValueText;
        /// <summary>
        /// 変更後の武器コスト上限の値
        /// </summary>
        [SerializeField]
        private Text afterWeaponCostValueText;
        #endregion

        #region 補助武器枠
        /// <summary>
        /// 補助武器枠
        /// </summary>
        [Header("補助武器枠")]
        [SerializeField]
        private GameObject subWeapon;
        /// <summary>
        /// 補助武器枠の値
        /// </summary>
        [SerializeField]
        private Text subWeaponValueText;
        /// <summary>
        /// 変更後の補助武器枠の値
        /// </summary>
        [SerializeField]
        private Text afterSubWeaponValueText;
        #endregion

        #region 補助防具枠
        /// <summary>
        /// 補助防具枠
        /// </summary>
        [Header("補助防具枠")]
        [SerializeField]
        private GameObject subProtector;
        /// <summary>
        /// 補助防具枠の値
        /// </summary>
        [SerializeField]
        private Text subProtectorValueText;
        /// <summary>
        /// 変更後の補助防具枠の値
        /// </summary>
        [SerializeField]
        private Text afterSubProtectorValueText;
        #endregion

        #region 補助ナイトメア枠
        /// <summary>
        /// 補助ナイトメア枠
        /// </summary>
        [Header("補助ナイトメア枠")]
        [SerializeField]
        private GameObject subArt;
        /// <summary>
        /// 補助ナイトメア枠の値
        /// </summary>
        [SerializeField]
        private Text subArtValueText;
        /// <summary>
        /// 変更後の補助ナイトメア枠の値
        /// </summary>
        [SerializeField]
        private Text afterSubArtValueText;
        #endregion

        /// <summary>
        /// クリア時の値の初期化
        /// </summary>
        /// <param name="beforeUserModel">クリーン前のユーザーデータ</param>
        /// <param name="cleaningResultData">クリーン後のデータ</param>
        public void Initialize(UserModel beforeUserModel, CleaningResultData cleaningResultData)
        {
            // If either input is missing, no setter runs, so every row keeps its current active
            // state and text.
            if (beforeUserModel == null || cleaningResultData == null)
            {
                return;
            }
            // Each stat is compared on its own. For example, level 12 before and 13 after shows
            // the rank row with 12 and 13, while unchanged stats stay as they were.
            this.SetUserRankView(beforeUserModel.Level, cleaningResultData.afterLevel);
            this.SetMainWeaponView(beforeUserModel.MaxDeckCardNum, cleaningResultData.afterDeckCardNum);
            this.SetWeaponCostView(beforeUserModel.DeckCost, cleaningResultData.afterDeckCost);
            this.SetSubWeaponView(beforeUserModel.MaxSubDeckCardNum, cleaningResultData.afterSubDeckCardNum);
            this.SetSubProtectorView(beforeUserModel.MaxSubDeckCardNum, cleaningResultData.afterSubDeckCardNum);
            this.SetSubArtView(beforeUserModel.MaxSubDeckCardNum, cleaningResultData.afterSubDeckCardNum);
        }

        /// <summary>
        /// ランク値設定
        /// </summary>
        /// <param name="rankValueNum">ユーザーランク値</param>
        /// <param name="afterRankValueNum">クリア後のランク値</param>
        public void SetUserRankView(int rankValueNum, int afterRankValueNum)
        {
            // Negative numbers count as missing data: an error is logged with this component as
            // context, and the row is left untouched.
            if (rankValueNum < 0 || afterRankValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // With no change there is nothing to show, so the row is not activated here and keeps
            // whatever state it had.
            if (rankValueNum == afterRankValueNum)
            {
                return;
            }

            // Rows are only switched on, never off, so a row shown by an earlier call stays
            // visible.
            this.userRank.SetActive(true);

            // The format #,0 writes an integer with group separators and no decimals, so 1234
            // becomes 1,234 in cultures that use a comma.
            this.rankValueText.text = rankValueNum.ToString("#,0");

            // The after value uses the same format so the two numbers match in style.
            this.afterRankValueText.text = afterRankValueNum.ToString("#,0");
        }

        /// <summary>
        /// メイン武器枠値設定
        /// </summary>
        /// <param name="mainWeaponValueNum">メイン武器枠値</param>
        /// <param name="afterMainWeaponValueNum">クリア後のメイン武器枠値</param>
        public void SetMainWeaponView(int mainWeaponValueNum, int afterMainWeaponValueNum)
        {
            // As with the rank row, a negative count logs an error and leaves the main weapon row
            // alone.
            if (mainWeaponValueNum < 0 || afterMainWeaponValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // For example, 5 slots before and 5 after returns here, while 5 to 6 goes on to show
            // both numbers.
            if (mainWeaponValueNum == afterMainWeaponValueNum)
            {
                return;
            }

            // Activation only happens once the values differ.
            this.mainWeapon.SetActive(true);

            this.mainWeaponValueText.text = mainWeaponValueNum.ToString("#,0");

            this.afterMainWeaponValueText.text = afterMainWeaponValueNum.ToString("#,0");
        }

        /// <summary>
        /// 武器コスト上限値設定
        /// </summary>
        /// <param name="weaponCostValueNum">武器コスト上限値</param>
        /// <param name="afterWeaponCostValueNum">クリア後の武器コスト上限値</param>
        public void SetWeaponCostView(int weaponCostValueNum, int afterWeaponCostValueNum)
        {
            // A negative cost limit on either side logs an error and returns before the row is
            // touched.
            if (weaponCostValueNum < 0 || afterWeaponCostValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // A cost limit of 30 before and 30 after stops here, while 30 to 35 goes on to show 30
            // and 35.
            if (weaponCostValueNum == afterWeaponCostValueNum)
            {
                return;
            }

            this.weaponCost.SetActive(true);

            // Large cost limits get grouping, so 12000 shows as 12,000 under a comma culture.
            this.weaponCostValueText.text = weaponCostValueNum.ToString("#,0");

            this.afterWeaponCostValueText.text = afterWeaponCostValueNum.ToString("#,0");
        }

        /// <summary>
        /// 補助武器枠値設定
        /// </summary>
        /// <param name="subWeaponValueNum">補助武器枠値</param>
        /// <param name="afterSubWeaponValueNum">クリア後の補助武器枠値</param>
        public void SetSubWeaponView(int subWeaponValueNum, int afterSubWeaponValueNum)
        {
            // The same negative check applies to the sub weapon slot counts.
            if (subWeaponValueNum < 0 || afterSubWeaponValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // An unchanged sub weapon count leaves its row in its prior state.
            if (subWeaponValueNum == afterSubWeaponValueNum)
            {
                return;
            }

            // The sub weapon row becomes visible only here.
            this.subWeapon.SetActive(true);

            this.subWeaponValueText.text = subWeaponValueNum.ToString("#,0");

            this.afterSubWeaponValueText.text = afterSubWeaponValueNum.ToString("#,0");
        }

        /// <summary>
        /// 補助防具枠値設定
        /// </summary>
        /// <param name="subProtectorValueNum">補助防具枠値</param>
        /// <param name="afterSubProtectorValueNum">クリア後の補助防具枠値</param>
        public void SetSubProtectorView(int subProtectorValueNum, int afterSubProtectorValueNum)
        {
            // The same negative check applies to the sub protector counts.
            if (subProtectorValueNum < 0 || afterSubProtectorValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // An unchanged count returns without activating the sub protector row.
            if (subProtectorValueNum == afterSubProtectorValueNum)
            {
                return;
            }

            // The sub protector row becomes visible only when its values differ.
            this.subProtector.SetActive(true);

            this.subProtectorValueText.text = subProtectorValueNum.ToString("#,0");

            this.afterSubProtectorValueText.text = afterSubProtectorValueNum.ToString("#,0");
        }

        /// <summary>
        /// 補助ナイトメア枠値設定
        /// </summary>
        /// <param name="subArtValueNum">補助ナイトメア枠値</param>
        /// <param name="afterSubArtValueNum">クリア後の補助ナイトメア枠値</param>
        public void SetSubArtView(int subArtValueNum, int afterSubArtValueNum)
        {
            // The same negative check applies to the sub art counts.
            if (subArtValueNum < 0 || afterSubArtValueNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // An unchanged count returns without activating the sub art row.
            if (subArtValueNum == afterSubArtValueNum)
            {
                return;
            }

            // The sub art row becomes visible only when its values differ.
            this.subArt.SetActive(true);

            this.subArtValueText.text = subArtValueNum.ToString("#,0");

            this.afterSubArtValueText.text = afterSubArtValueNum.ToString("#,0");
        }
    }
}
